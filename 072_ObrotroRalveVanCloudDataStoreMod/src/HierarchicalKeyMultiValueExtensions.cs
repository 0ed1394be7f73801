/*
 * Turns a hierarchical key-value record into a typed object. Parse deserializes the record's
 * Values JSON into T, then copies Self, Created, LastModified and Version onto whichever
 * properties of T carry the matching Hkmv marker attributes. AddAttributesToDict finds those
 * marked properties by reflection, and the result is cached per type in a shared thread-safe
 * dictionary, so later calls for the same T skip the scan.
 */
using System;
using System.Collections.Concurrent;
using System.Linq;
using System.Reflection;
using Newtonsoft.Json;

namespace Obrotro.RalveVan.Cloud.DataStore.Models
{
    public static class HierarchicalKeyMultiValueExtensions
    {
        /// <summary>
        /// Maps each target type to its table of marker attribute to property. Entries are never
        /// removed, so the cache grows by one entry for each distinct T parsed.
        /// </summary>
        private static readonly ConcurrentDictionary<Type, ConcurrentDictionary<Type, PropertyInfo>> AttributesDictionary 
            = new ConcurrentDictionary<Type, ConcurrentDictionary<Type, PropertyInfo>>();

        /// <summary>
        /// Parses a Hierarchical Key Multi Value object
        /// Note that the type T is typically a CLR type that inherits from CloudResource
        /// We cannot constrain the type. Doing so would bubble up the constraint to Models
        /// </summary>
        /// <param name="hkmv"></param>
        /// <typeparam name="T"></typeparam>
        /// <returns></returns>
        public static T Parse<T>(this HierarchicalKeyMultiValue hkmv)
        {
            // A null record, or a record with null Values, yields default(T): null for reference
            // types.
            if (hkmv?.Values == null) { return default(T); }
            T t = hkmv.Values.ToObject<T>();
            // ToObject can give null, for example when Values is a JSON null, and then no metadata
            // is copied.
            if (t == null)
            {
                return t;
            }

            Type key = typeof(T);
            ConcurrentDictionary<Type, PropertyInfo> attributes
                = AttributesDictionary.GetOrAdd(key, k => AddAttributesToDict<T>());

            PropertyInfo value;
            if (attributes.TryGetValue(typeof(HkmvSelfAttribute), out value))
            {
                // For an enum property, Self is parsed by name ignoring case, so Self "service" on
                // an AclType property gives AclType.Service. A null or unknown name makes
                // Enum.Parse throw.
                value.SetValue(t, value.PropertyType.IsEnum ? Enum.Parse(value.PropertyType, hkmv.Self, true) : (object) hkmv.Self);
            }

            if (attributes.TryGetValue(typeof(HkmvCreatedAttribute), out value))
            {
                // Created and LastModified are read through the base getters, so the values copied
                // here are already converted to UTC.
                value.SetValue(t, (object) hkmv.Created);
            }

            if (attributes.TryGetValue(typeof(HkmvLastModifiedAttribute), out value))
            {
                value.SetValue(t, (object) hkmv.LastModified);
            }

            if (attributes.TryGetValue(typeof(HkmvVersionAttribute), out value))
            {
                value.SetValue(t, (object) hkmv.Version);
            }
     
            return t;
        }

        /// <summary>
        /// Keeps only the first public property found for each attribute, and inherited attributes
        /// count. An attribute with no marked property gets no entry, and Parse then copies nothing
        /// for it.
        /// </summary>
        private static ConcurrentDictionary<Type, PropertyInfo> AddAttributesToDict<T>()
        {
            ConcurrentDictionary<Type, PropertyInfo> dict = new ConcurrentDictionary<Type, PropertyInfo>();

            PropertyInfo[] properties = typeof(T).GetProperties();

            PropertyInfo selfProperty = properties
                .FirstOrDefault(x => x.GetCustomAttributes(typeof(HkmvSelfAttribute), true).Length != 0);
            if (selfProperty != null)
            {
                dict[typeof(HkmvSelfAttribute)] = selfProperty;
            }

            PropertyInfo lastModifiedProperty = properties
                .FirstOrDefault(x => x.GetCustomAttributes(typeof(HkmvLastModifiedAttribute), true).Length != 0);
            if (lastModifiedProperty != null)
            {
                dict[typeof(HkmvLastModifiedAttribute)] = lastModifiedProperty;
            }

            PropertyInfo versionProperty = properties.FirstOrDefault(x
                => x.GetCustomAttributes(typeof(HkmvVersionAttribute), true).Length != 0);
            if (versionProperty != null)
            {
                dict[typeof(HkmvVersionAttribute)] = versionProperty;
            }

            PropertyInfo createdProperty = properties
                .FirstOrDefault(x => x.GetCustomAttributes(typeof(HkmvCreatedAttribute), true).Length != 0);
            if (createdProperty != null)
            {
                dict[typeof(HkmvCreatedAttribute)] = createdProperty;
            }

            return dict;
        }
    }
}
