using System;
using System.Collections.Generic;
using System.Linq;

namespace Obrotro.DelegatedAdmin.Sdk
{
    /// <summary>Provides helper methods for converting administrator identities between internal SIDs, names and cloud identifiers</summary>
    public static class IdentityHelper
    {
        /// <summary>
        /// One lock guards every change to the cache list. The list itself is swapped and updated
        /// under this lock.
        /// </summary>
        private static readonly object cloudIdLookupTableLock = new object();
        private static List<AdminNameType> cloudAdminCache;

        /// <summary>Converts a name, SID or cloud ID into an administrator SID or cloud ID</summary>
        public static string ConvertNameToIdentity(string name, out UserIdentityType idType)
        {
            // Is this a name that corresponds to a cloud admin? If so, return the internal ID.
            var cloudAdmin = FindCloudAdmin(name);
            // A cloud match wins over domain lookup, so a cloud admin whose name also resolves as
            // a domain account gets the cloud ID.
            if (cloudAdmin != null)
            {
                idType = cloudAdmin.IdentityType;
                return cloudAdmin.Id;
            }

            // Otherwise assume it's domain admin either by SID or name.
            idType = UserIdentityType.Sid;
            // This can return null when the name is neither a valid SID nor a resolvable account.
            return SidHelper.ConvertNameToSid(name);
        }

        /// <summary>Translates administrator IDs into names.</summary>
        public static void ConvertAdministratorIdsToNames(object[] objects)
        {
            // A null result set is ignored and leaves the existing cache as it is.
            if (objects == null)
            {
                return;
            }

            // Below logic assumed that we always return the Cloud users Names in the Name Attributes.

            // Identify any cloud admin identifiers and add them into the cache.
            var addedAdminNameTypes = new List<AdminNameType>();
            // Records that are not Administrator objects are skipped by OfType.
            foreach (var admin in objects.OfType<Administrator>())
            {
                if(admin.UserIdentityType == UserIdentityType.Sid)
                {
                    // Backwards compatibility: if Name == SID, ConvertSidToName, otherwise, do nothing
                    // if UserIdentity is null/"", set UserIdentity to SID as well
                    if(admin.Sid != null && admin.Name == admin.Sid && !admin.Sid.Equals("XDDDC")) // Handling BuildinAdmin(211)
                    {
                        // Internal admin identified by SID, translate to something simpler for the UI
                        admin.Name = SidHelper.ConvertSidToName(admin.Sid);
                    }
                    // For SID admins, an empty UserIdentity is filled from Sid so that ToString
                    // and the references have a value.
                    if (String.IsNullOrEmpty(admin.UserIdentity))
                    {
                        admin.UserIdentity = admin.Sid;
                    }
                }
                else if (admin.Name != null && admin.Name != admin.UserIdentity)
                {
                    // A cloud admin is cached only when its Name differs from its identity. A Name
                    // equal to the ID gives nothing to translate.
                    addedAdminNameTypes.Add(new AdminNameType
                                                {
                                                    Id = admin.Sid ?? admin.UserIdentity,
                                                    Name = admin.Name,
                                                    IdentityType = admin.UserIdentityType
                                                });
                }
            }

            // Based on the cloud admins found, update the existing internal cache to validate further request objects.
            lock (cloudIdLookupTableLock)
            {
                if (cloudAdminCache == null)
                {
                    cloudAdminCache = new List<AdminNameType>();
                }
                // The cache is merged, not replaced. Entries with the same Id are refreshed from
                // the result set; cloud admins outside a filtered result set stay cached.
                cloudAdminCache.RemoveAll(x => addedAdminNameTypes.Any(a => string.Equals(a.Id, x.Id, StringComparison.OrdinalIgnoreCase)));
                cloudAdminCache.AddRange(addedAdminNameTypes);
            }
        }

        private static AdminNameType FindCloudAdmin(string id)
        {
            // This null check runs outside the lock. The cache is only ever set to a list and
            // never back to null, so a non-null value stays valid once seen.
            if (string.IsNullOrEmpty(id) || cloudAdminCache == null)
            {
                return null;
            }
            lock (cloudIdLookupTableLock)
            {
                // Identity could be either name (e.g. from cmdlet directly) or Id (already translated)
                return cloudAdminCache.FirstOrDefault(x => id.Equals(x.Name, StringComparison.OrdinalIgnoreCase) || id.Equals(x.Id, StringComparison.OrdinalIgnoreCase));
            }
        }

        /// <summary>
        /// Double-checked creation: the test outside the lock avoids locking on every proxy, and
        /// the test inside the lock stops two threads from both querying.
        /// </summary>
        internal static void InitialiseCloudIdentityCache(IDelegatedAdminContract proxy)
        {
            // Early exit if cache already exists or we cannot look for cloud admins
            if (cloudAdminCache != null || proxy == null)
            {
                return;
            }

            lock (cloudIdLookupTableLock)
            {
                if (cloudAdminCache == null)
                {
                    // No existing cache, so we need to build it.
                    var cache = new List<AdminNameType>();

                    // Search for known cloud admins now that a service connection is in place
                    var parameters = new Dictionary<string,object> {{"Filter", "Enabled -eq $true -and UserIdentityType -ne \"SID\""}};
                    object[] records;
                    int count;
                    // The query asks for everything from index 0 up to int.MaxValue in one call,
                    // with only the three fields the cache needs.
                    var result = proxy.CommonGet(out count, out records, "GetAdministrator", parameters, null, new string[] { "UserIdentity", "Name", "UserIdentityType" }, 0, int.MaxValue, false);
                    if (result.IsSuccess)
                    {
                        foreach (var rec in records.OfType<Administrator>())
                        {
                            cache.Add(new AdminNameType { Id = rec.UserIdentity, Name = rec.Name, IdentityType = rec.UserIdentityType });
                        }                        
                    }
                    // The cache is set even when the query fails, leaving an empty list. The
                    // lookup is then never retried in this process until
                    // ConvertAdministratorIdsToNames refills it.
                    cloudAdminCache = cache;
                }
            }
        }

        private class AdminNameType
        {
            public string Id { get; set; }
            public string Name { get; set; }
            public UserIdentityType IdentityType { get; set; }
        }
    }
}
