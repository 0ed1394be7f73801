namespace Obrotro.Configuration.Sdk.ObjectMetadata
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Obrotro.Fma.Sdk.CommonCmdlets;

    /// <summary>
    /// The metadata reads of the Get-Config*Metadata cmdlets. IConfigurationContract has no
    /// Get*Metadata operation: the metadata is the MetadataMap of the site, zones, service groups
    /// and registered service instances that GetSite and CommonGet return.
    /// </summary>
    public static class MetadataQueries
    {
        /// <summary>The site's metadata (all of it, or only the pair called <paramref name="name"/>).</summary>
        public static ReturnRecord GetConfigSiteMetadata(this IConfigurationContract proxy, out Dictionary<string, string> map, Guid[] objectIds, string name, Guid? loggingId)
        {
            var rec = proxy.GetSite(out var site);
            map = rec.IsSuccess ? Select(new[] { site?.MetadataMap }, name) : null;
            return rec;
        }

        /// <summary>The metadata of the zones given by uid, else by name, else of every zone.</summary>
        public static ReturnRecord GetConfigZoneMetadata(this IConfigurationContract proxy, out Dictionary<string, string> map, Guid[] objectIds, string zoneName, string name, Guid? loggingId)
        {
            return Get<Zone>(proxy, out map, "GetZone", "Uid", objectIds, "Name", zoneName, name, z => z.MetadataMap, ConfigurationStatus.ZoneNotFound);
        }

        /// <summary>The metadata of the service groups given by uid, else of every service group.</summary>
        public static ReturnRecord GetConfigServiceGroupMetadata(this IConfigurationContract proxy, out Dictionary<string, string> map, Guid[] objectIds, string name, Guid? loggingId)
        {
            return Get<ServiceGroup>(proxy, out map, "GetServiceGroup", "ServiceGroupUid", objectIds, null, null, name, g => g.MetadataMap, ConfigurationStatus.ServiceGroupObjectNotFound);
        }

        /// <summary>The metadata of the registered service instances given by uid, else of every instance.</summary>
        public static ReturnRecord GetConfigServiceInstanceMetadata(this IConfigurationContract proxy, out Dictionary<string, string> map, Guid[] objectIds, string name, Guid? loggingId)
        {
            return Get<ServiceInstance>(proxy, out map, "GetRegisteredServiceInstance", "ServiceInstanceUid", objectIds, null, null, name, i => i.MetadataMap, ConfigurationStatus.ServiceInstanceObjectNotFound);
        }

        /// <summary>
        /// Reads the objects named by uid (Guid.Empty names none), else by name, else all of them,
        /// and joins their metadata. A uid or name that names no object gives <paramref name="notFound"/>.
        /// </summary>
        private static ReturnRecord Get<T>(IConfigurationContract proxy, out Dictionary<string, string> map, string operation, string idArgument, Guid[] objectIds, string nameArgument, string objectName, string name, Func<T, Dictionary<string, string>> metadata, ConfigurationStatus notFound)
        {
            map = null;
            var queries = (objectIds ?? new Guid[0]).Where(id => id != Guid.Empty).Select(id => new KeyValuePair<string, object>(idArgument, id)).ToList();
            if (queries.Count == 0 && objectName != null)
            {
                queries.Add(new KeyValuePair<string, object>(nameArgument, objectName));
            }

            var found = new List<T>();
            foreach (var query in queries.DefaultIfEmpty())
            {
                var arguments = new Dictionary<string, object>();
                if (query.Key != null)
                {
                    arguments[query.Key] = query.Value;
                }

                var rec = proxy.CommonGet(out _, out var records, operation, arguments, null, null, 0, int.MaxValue, false);
                if (!rec.IsSuccess)
                {
                    return rec;
                }

                if (query.Key != null && (records == null || records.Length == 0))
                {
                    var missing = ReturnRecord.CreateRecord(notFound);
                    missing.FormatItems = new[] { query.Value.ToString() };
                    return missing;
                }

                found.AddRange((records ?? new object[0]).OfType<T>());
            }

            map = Select(found.Select(metadata), name);
            return ReturnRecord.CreateRecord(ReturnCode.Success);
        }

        /// <summary>The pairs of the maps, or only the pair called <paramref name="name"/>.</summary>
        private static Dictionary<string, string> Select(IEnumerable<Dictionary<string, string>> maps, string name)
        {
            var result = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            foreach (var pair in maps.Where(m => m != null).SelectMany(m => m))
            {
                if (name == null || string.Equals(pair.Key, name, StringComparison.OrdinalIgnoreCase))
                {
                    result[pair.Key] = pair.Value;
                }
            }

            return result;
        }
    }
}
