/*
 * Looks up Active Directory users, groups, computers, containers and domains, and creates,
 * enables, disables, re-passwords and removes computer accounts. Public entry points first settle
 * the attribute list to load. They resolve forest and domain names or SIDs through the DomainInfo
 * cache. They then query a chain of directory servers: a hinted global catalog, the default global
 * catalog, a hinted domain controller and the default domain controller. Raw results are turned
 * into detail objects by generic converters that read either a DirectoryEntry's PropertyCollection
 * or a search result's ResultPropertyCollection. Bulk SID lookups treat null dictionary values as
 * "not yet found". They batch SIDs into OR filters per forest, retry the leftovers per domain, and
 * mark SIDs whose servers could not be queried with PossibleLookupFailure placeholders. DomainInfo
 * receives its settings through Initialize.
 */
using System;
using System.Collections.Generic;
using System.DirectoryServices;
using System.DirectoryServices.ActiveDirectory;
using System.Globalization;
using System.Linq;
using System.Security;
using System.Security.Principal;
using System.Text;
using Obrotro.Fma.Sdk.ActiveDirectory.Interfaces;
using Obrotro.Fma.Sdk.Utilities;
using Obrotro.Fma.Sdk.Utilities.Logging;
using Obrotro.Xaxd.Utils.Strings;

namespace Obrotro.Fma.Sdk.ActiveDirectory
{
    /// <summary>
    /// Every member is static and the class keeps no mutable state of its own. Forest and domain
    /// discovery all goes through DomainInfo. The optional adminUserName and adminPassword pair is
    /// handed on to each DirectoryEntry or searcher that the methods bind.
    /// </summary>
    public static class CloudObjectDetailsProvider
    {
        /// <summary>
        /// Quick-test set for EscapeSpecialCharacters. Any character added here also needs a
        /// matching case in its switch. Without one, the fast path sends the string to the slow
        /// loop, which then copies that character unescaped.
        /// </summary>
        private static readonly char[] SpecialCharacters = new[] { '*', '(', ')', '\\', '\x0000', '/' };

        /// <summary>
        /// Default attribute list for user and group lookups, and the allowed list passed to
        /// CheckForValidProperties. It includes objectSid, which PopulateUserDetails reads from
        /// every search result.
        /// </summary>
        private static readonly string[] UserProperties = new[]
                                                              {
                                                                  CN, CanonicalName, City, Country, CountryShort, DistinguishedName, HomePhone, Mail, Mobile, Name,
                                                                  ObjectClass, ObjectGuid, ObjectSid, PwdLastSet, SamAccountName, State, StreetAddress,
                                                                  TelephoneNumber, Upn, UserAccountControl
                                                              };

        /// <summary>
        /// Default attribute list for computer lookups. CreateMachine also uses it to reload the
        /// new entry before converting it.
        /// </summary>
        private static readonly string[] MachineProperties = new[]
                                                                 {
                                                                     CanonicalName, DistinguishedName, Dns, ObjectGuid, ObjectSid, SamAccountName, ServicePrincipalName,
                                                                     UserAccountControl
                                                                 };

        /// <summary>
        /// Default and allowed attribute list for generic object lookups. objectSid is left out
        /// because AdObjectBasicDetailsFromResult never reads it.
        /// </summary>
        private static readonly string[] BasicObjectProperties = new[]
                                                                     {
                                                                         CanonicalName, DistinguishedName, Name, ObjectClass, ObjectGuid
                                                                     };

        /// <summary>
        /// Largest number of SIDs OR-ed into one filter by BuildSidQueries. For example, 120 SIDs
        /// in one scope give three queries holding 50, 50 and 20 SIDs.
        /// </summary>
        private const int BatchSize = 50;
        /// <summary>
        /// Page size for pattern searches in LookupObjects. Setting it turns on paged searching, so
        /// the result set is fetched in pages of up to 1000 entries.
        /// </summary>
        private const int PageSize = 1000;
        /// <summary>
        /// userAccountControl bits as plain ints. CreateMachine first writes 0x1000 | 0x20 | 0x02 =
        /// 0x1022 (4130), and later overwrites that with 0x1000 (4096) alone. DisableMachine and
        /// EnableMachine flip only the 0x02 bit.
        /// </summary>
        private const int UfWorkstationTrustAccount = 0x1000;
        private const int UfAccountDisable = 0x02;
        private const int UfPasswdNotreqd = 0x20;
        /// <summary>
        /// LDAP attribute names shared by the property lists, the filters and the converters. Some
        /// directory attributes have short names, such as "l" for City, "st" for State, "c" for
        /// CountryShort and "co" for Country.
        /// </summary>
        private const string ObjectSid = "objectSid";
        private const string ObjectGuid = "objectGUID";
        private const string ObjectClass = "objectClass";
        private const string SamAccountName = "sAMAccountName";
        private const string Name = "name";
        private const string Dns = "dNSHostName";
        private const string Upn = "userPrincipalName";
        private const string CN = "cn";
        private const string CanonicalName = "canonicalName";
        private const string DistinguishedName = "distinguishedName";
        private const string ServicePrincipalName = "servicePrincipalName";
        private const string DisplayName = "displayName";
        private const string UserAccountControl = "userAccountControl";
        private const string StreetAddress = "streetAddress";
        private const string City = "l";
        private const string State = "st";
        private const string Country = "co";
        private const string CountryShort = "c";
        private const string Mail = "mail";
        private const string TelephoneNumber = "telephoneNumber";
        private const string HomePhone = "homePhone";
        private const string Mobile = "mobile";
        private const string PwdLastSet = "pwdLastSet";
        /// <summary>
        /// Filter openers for SID batches. Each opens "(&amp;" plus a category test and leaves it
        /// unclosed; BuildSidQuery appends the SID terms and the final ')'.
        /// </summary>
        private const string ComputerQueryPrefix = "(&(objectCategory=Computer)";
        private const string UserQueryPrefix = "(&(|(objectCategory=Person)(objectCategory=Group))";
        /// <summary>
        /// Complete one-object filter. {0} is the attribute name and {1} is the value, already
        /// escaped by EscapeSpecialCharacters. Example:
        /// "(&amp;(|(objectCategory=Person)(objectCategory=Group))(sAMAccountName=user1))".
        /// </summary>
        private const string OneUserQuery = "(&(|(objectCategory=Person)(objectCategory=Group))({0}={1}))";

        /// <summary>
        /// Converter shape shared by AdObjectBasicDetailsFromResult, UserDetailsFromResult and
        /// MachineDetailsFromResult. TC is the property collection type they read.
        /// propertiesFetched returns the attribute names that were actually present and copied.
        /// </summary>
        private delegate T ObjectFromResult<in TC, out T>(Forest forest, DomainInfo domainInfo,
            string directoryServerBeingUsed, TC properties, string[] propertiesToLoad,
            out string[] propertiesFetched);

        /// <summary>
        /// Shape of PopulateUserDetails and PopulateMachineDetails. They take every result
        /// collection from one scope and write the converted details into the caller's SID-keyed
        /// dictionary.
        /// </summary>
        private delegate void PopulateDetailsFromResult<T>(IEnumerable<SearchResultCollection> resultsList,
            IDictionary<SecurityIdentifier, DomainInfo> domainInfoBySid, IDictionary<SecurityIdentifier, T> userDetailsBySid,
            string[] propertiesToFetch, string directoryServerBeingUsed);

        /// <summary>
        /// Hands the settings to DomainInfo. Every lookup below depends on DomainInfo's name, SID
        /// and forest resolution.
        /// </summary>
        public static void Initialize(IDomainInfoSettings settings)
        {
            DomainInfo.MaintainDomainInfo(settings);
        }

        /// <summary>
        /// Bulk lookup across all known forests. The caller supplies the SIDs as keys; on return a
        /// value is either filled, a placeholder flagged PossibleLookupFailure, or still null when
        /// no query covered that SID and no server failure was recorded for it.
        /// </summary>
        public static void GetUserDetails(IDictionary<SecurityIdentifier, UserDetails> userDetailsBySid,
            string[] propertiesToFetch = null, string adminUserName = null, SecureString adminPassword = null,
            string domainControllerHint = null)
        {
            if (propertiesToFetch == null)
            {
                propertiesToFetch = UserProperties;
            }
            else
            {
                // objectSid is forced into a caller-supplied list because PopulateUserDetails keys
                // every result by its objectSid. Without it, the cast of the missing value would
                // fail on the first result.
                propertiesToFetch = propertiesToFetch.AddRequiredProperty(ObjectSid);
                propertiesToFetch.CheckForValidProperties(UserProperties);
            }

            HashSet<SecurityIdentifier> possibleLookupFailures;

            // restrictedLookup is false with no forest or domain, so GetDetailsForSIDs searches
            // every forest that contains one of the SIDs and skips FilterDomainInfo.
            GetDetailsForSIDs(false, null, null, "user/group", userDetailsBySid, UserQueryPrefix, propertiesToFetch,
                PopulateUserDetails, adminUserName, adminPassword, domainControllerHint, out possibleLookupFailures);
		
			//Initializing UserDetails in case of lookup failure in Primary and FallBack Lookup. If initializing in LookupPropertiesInAD method then Lookup will happen again
            foreach (SecurityIdentifier sid in possibleLookupFailures.Where(sid => userDetailsBySid[sid] == null))
            {
                // Only SIDs that are still null and were in the failure set get a placeholder.
                // PopulateUserDetails overwrites flagged entries, so passing the same dictionary
                // again retries them.
                userDetailsBySid[sid] = new UserDetails()
                {
                    PossibleLookupFailure = true,
                    Sid = sid
                };
            }
        }

        /// <summary>
        /// Restricted form of the bulk lookup. forest must be non-empty or GetDetailsForSIDs throws
        /// ArgumentNullException. A non-empty domain skips the forest-wide global catalog pass and
        /// goes straight to per-domain queries.
        /// </summary>
        public static void GetUserDetails(string forest, string domain,
            IDictionary<SecurityIdentifier, UserDetails> userDetailsBySid, string[] propertiesToFetch = null,
            string adminUserName = null, SecureString adminPassword = null, string domainControllerHint = null)
        {
            if (propertiesToFetch == null)
            {
                propertiesToFetch = UserProperties;
            }
            else
            {
                propertiesToFetch = propertiesToFetch.AddRequiredProperty(ObjectSid);
                propertiesToFetch.CheckForValidProperties(UserProperties);
            }

            HashSet<SecurityIdentifier> possibleLookupFailures;
            // restrictedLookup is true, so FilterDomainInfo drops SIDs whose domain or forest does
            // not match forest and domain before any query is built.
            GetDetailsForSIDs(true, forest, domain, "user/group", userDetailsBySid, UserQueryPrefix, propertiesToFetch,
                PopulateUserDetails, adminUserName, adminPassword, domainControllerHint, out possibleLookupFailures);
		
			// Initializing UserDetails in case of lookup failure in Primary and FallBack Lookup. If initializing in LookupPropertiesInAD method then Lookup will happen again
            foreach (SecurityIdentifier sid in possibleLookupFailures.Where(sid => userDetailsBySid[sid] == null))
            {
                userDetailsBySid[sid] = new UserDetails()
                {
                    PossibleLookupFailure = true,
                    Sid = sid
                };
            }
        }

        /// <summary>
        /// Shortcut with no forest or domain scope and the default attribute list. The domain is
        /// taken from a "DOMAIN\" prefix, an '@', or the default domain.
        /// </summary>
        public static bool GetUserDetails(string name, out SecurityIdentifier sid, out UserDetails userDetails, 
            string adminUserName = null, SecureString adminPassword = null, string domainControllerHint = null)
        {
            return GetUserDetails(null, null, name, out sid, out userDetails, null, adminUserName, adminPassword, domainControllerHint);
        }

        public static bool GetUserDetails(string name, out SecurityIdentifier sid, out UserDetails userDetails,
            string[] propertiesToFetch, string adminUserName = null, SecureString adminPassword = null,
            string domainControllerHint = null)
        {
            return GetUserDetails(null, null, name, out sid, out userDetails, propertiesToFetch, adminUserName, adminPassword,
                domainControllerHint);
        }

        /// <summary>
        /// Single-name lookup. The first matching branch decides the scope: a backslash prefix
        /// first, then an '@' UPN, then the explicit forest and domain arguments, then the
        /// defaults. Returns true only when details were found; any exception is logged and turns
        /// into false.
        /// </summary>
        public static bool GetUserDetails(string lookupForestName, string lookupDomainName, string name,
            out SecurityIdentifier sid, out UserDetails userDetails,
            string[] propertiesToFetch,
            string adminUserName = null, SecureString adminPassword = null, string domainControllerHint = null)
        {
            StaticLogHelper<StaticFmaLogBuilder>.TraceMsg("GetUserDetails({0}): on demand lookup", name);

            sid = null;
            userDetails = null;

            try
            {
                if (propertiesToFetch == null)
                {
                    propertiesToFetch = UserProperties;
                }
                else
                {
                    propertiesToFetch = propertiesToFetch.AddRequiredProperty(ObjectSid);
                    propertiesToFetch.CheckForValidProperties(UserProperties);
                }

                // wipe name of backslash prefix (for the user domain)
                string requestedDomain = null;
                int Index = name.IndexOf('\\');
                if (Index >= 0)
                {
                    // backslash - need to wipe prefix off the name
                    requestedDomain = name.Substring(0, Index);
                    string newName = name.Substring(Index + 1);

                    // get the domain information
                    DomainInfo domainInfo = DomainInfo.GetByNetBiosName(requestedDomain) ??
                                            DomainInfo.GetByDomainName(requestedDomain);

                    // An unknown prefix leaves sid and userDetails null, so the method ends with
                    // the "no details found" trace and returns false.
                    if (domainInfo != null)
                    {
                        using (VirtualDomain domain = domainInfo.GetDomain())
                        {
                            // The search matches sAMAccountName, and GetUser keeps only an object
                            // whose account domain SID equals this domain's SID. A same-named
                            // account from another domain is rejected even when the global catalog
                            // returns it.
                            LookupUserByName(domainInfo.Forest, domain, domainInfo.DomainSid, SamAccountName, newName,
                                propertiesToFetch, out sid, out userDetails, adminUserName, adminPassword, domainControllerHint);
                        }
                    }
                }
                else if (name.IndexOf('@') >= 0)
                {
                    // @ - search for the user across all domains and forests we have discovered
                    // if we don't find it there, try external all domains too
                    foreach (Forest forest in DomainInfo.GetAllForests())
                    {
                        // A forest with no domain passed in means only the global catalog steps of
                        // LookupUserByName run. The loop stops at the first forest that yields a
                        // SID.
                        LookupUserByName(forest, null, null, Upn, name, propertiesToFetch, out sid, out userDetails, adminUserName, adminPassword,
                            domainControllerHint);
                        if (sid != null)
                        {
                            break;
                        }
                    }
                    if (sid == null)
                    {
                        // External domains are searched through their domain controllers only,
                        // because the forest argument is null. The domain SID is also null, so any
                        // single unambiguous match is accepted.
                        foreach (DomainInfo domainInfo in DomainInfo.GetAllExternalDomainInfo())
                        {
                            using (VirtualDomain domain = domainInfo.GetDomain())
                            {
                                LookupUserByName(null, domain, null, Upn, name, propertiesToFetch, out sid, out userDetails, adminUserName, adminPassword,
                                    domainControllerHint);
                            }
                            if (sid != null)
                            {
                                break;
                            }
                        }
                    }
                }
                else if (!string.IsNullOrEmpty(lookupForestName) && !string.IsNullOrEmpty(lookupDomainName))
                {
                    //lookup based on forest name and domain name provided, user will not be part of discovered forests/domains
                    //Cross Forest search only supported with this method

                    Forest lookupForest = DomainInfo.GetForest(lookupForestName);
                    // The domain is resolved by NetBIOS name first and then by DNS name. If
                    // neither matches, nothing is searched and the method returns false.
                    DomainInfo lookupDomain = DomainInfo.GetByNetBiosName(lookupDomainName) ??
                        DomainInfo.GetByDomainName(lookupDomainName);
                    if (lookupDomain != null)
                    {
                        // The domain must belong to the named forest, compared case-insensitively.
                        // Passing a null forest to LookupUserByName below keeps the search on this
                        // domain's controllers.
                        if (lookupDomain.ForestName.Equals(lookupForest.Name, StringComparison.OrdinalIgnoreCase))
                        {
                            using (VirtualDomain domain = lookupDomain.GetDomain())
                            {
                                LookupUserByName(null, domain, lookupDomain.DomainSid, SamAccountName, name,
                                    propertiesToFetch, out sid, out userDetails, adminUserName, adminPassword, domainControllerHint);
                            }
                        }
                        else
                        {
                            StaticLogHelper<StaticFmaLogBuilder>.TraceErr("GetUserDetails({0}): Domain '{1}' is not in specified forest '{2}'", name, lookupDomainName, DomainInfo.GetDefaultForest().Name);
                        }
                    }
                }
                else if (!string.IsNullOrEmpty(lookupForestName))
                {
                    Forest lookupForest = DomainInfo.GetForest(lookupForestName);
                    // Searches the named forest's global catalog by sAMAccountName with no domain
                    // SID. GetUser therefore succeeds only when exactly one distinct SID matches.
                    if (lookupForest != null)
                    {
                        //wild-cards do not work on cross domain forest lookup happening through GC://<server>
                        LookupUserByName(lookupForest, null, null, SamAccountName, name, propertiesToFetch, out sid, out userDetails,
                            adminUserName, adminPassword, domainControllerHint);
                    }
                    else
                    {
                        StaticLogHelper<StaticFmaLogBuilder>.TraceErr("GetUserDetails({0}): Forest '{1}' cannot be located.", name, lookupForestName);
                    }
                }
                else if (!string.IsNullOrEmpty(lookupDomainName))
                {
                    DomainInfo lookupDomain = DomainInfo.GetByNetBiosName(lookupDomainName) ??
                        DomainInfo.GetByDomainName(lookupDomainName);
                    if (lookupDomain != null)
                    {
                        using (VirtualDomain domain = lookupDomain.GetDomain())
                        {
                            // Domain-only scope searches that domain's controllers, restricted to
                            // its SID, so a match from another domain is rejected.
                            LookupUserByName(null, domain, lookupDomain.DomainSid, SamAccountName, name, propertiesToFetch,
                                              out sid, out userDetails, adminUserName, adminPassword, domainControllerHint);
                        }
                    }
                }
                else
                {
                    // Default scope: the default forest's global catalog is tried first without a
                    // domain SID. The default domain's controllers are tried next.
                    DomainInfo defaultDomainInfo = DomainInfo.GetDefaultDomainInfo();
                    using (VirtualDomain domain = defaultDomainInfo.GetDomain())
                    {
                        LookupUserByName(DomainInfo.GetDefaultForest(), domain, null, SamAccountName, name, propertiesToFetch,
                                          out sid, out userDetails, adminUserName, adminPassword, domainControllerHint);
                    }
                }

                // now figure out the DN, forest and SAM name
                if (userDetails != null)
                {
                    // ensure the domain and forest - might be missing for external lookups
                    if (string.IsNullOrEmpty(userDetails.DomainName) || string.IsNullOrEmpty(userDetails.ForestName) ||
                        string.IsNullOrEmpty(requestedDomain))
                    {
                        // Runs whenever the name had no prefix, even if both names are set,
                        // because requestedDomain is still needed to qualify SamName. sid is
                        // non-null here because LookupUserByName sets sid and userDetails
                        // together.
                        DomainInfo domainInfo = DomainInfo.GetBySid(sid);
                        if (domainInfo != null)
                        {
                            if (string.IsNullOrEmpty(userDetails.DomainName))
                            {
                                userDetails.DomainName = domainInfo.DomainName;
                            }
                            if (string.IsNullOrEmpty(userDetails.ForestName))
                            {
                                userDetails.ForestName = domainInfo.ForestName;
                            }
                            if (string.IsNullOrEmpty(requestedDomain))
                            {
                                // The NetBIOS name becomes the prefix used to qualify SamName
                                // below.
                                requestedDomain = domainInfo.NetBiosName;
                            }
                        }
                    }

                    // domain qualify the samname if not done already
                    if (userDetails.SamName != null && userDetails.SamName.IndexOf('\\') == -1)
                    {
                        if (requestedDomain != null)
                        {
                            userDetails.SamName = requestedDomain.ToUpperInvariant() + "\\" + userDetails.SamName;
                        }
                        else
                        {
                            // With no domain known, a bare SamName is cleared so callers never see
                            // an unqualified account name in SamName. SamAccountName keeps the
                            // bare value.
                            userDetails.SamName = null;
                        }
                    }

                    return true;
                }

                StaticLogHelper<StaticFmaLogBuilder>.TraceMsg("GetUserDetails({0}): no details found in AD", name);
            }
            catch (Exception x)
            {
                // Only the message is logged. sid and userDetails may already hold values from a
                // partial run, but the method still returns false.
                StaticLogHelper<StaticFmaLogBuilder>.TraceErr("ERROR: GetUserDetails({0}) failed: {1}", name, x.Message);
            }

            return false;
        }

        /// <summary>
        /// Pattern search over users, groups or both, depending on userTypes. The same pattern is
        /// applied to sAMAccountName, userPrincipalName and cn, joined by OR. Sorting is by
        /// sAMAccountName. Exceptions are logged and rethrown, unlike the name lookup above.
        /// </summary>
        public static IEnumerable<UserDetails> GetUserDetails(string forest, string domain, Guid parentContainerObjectGuid, string namePattern,
            SortDirection sortDirection, AdObjectTypes userTypes, bool recursive, int skip, int limit, string[] propertiesToFetch = null,
            string adminUserName = null, SecureString adminPassword = null, string domainControllerHint = null)
        {
            StaticLogHelper<StaticFmaLogBuilder>.TraceMsg("GetUserDetails({0}, {1}, {2}, {3}): on demand lookup pattern", forest, domain,
                parentContainerObjectGuid, namePattern);
            try
            {
                if (propertiesToFetch == null)
                {
                    propertiesToFetch = UserProperties;
                }
                else
                {
                    // objectSid is not forced here because pattern results are returned as a list,
                    // not keyed by SID.
                    propertiesToFetch.CheckForValidProperties(UserProperties);
                }

                // sAMAccountName must be one of the criteria keys; LookupObjects throws
                // ArgumentException when the sort attribute is not among them.
                return
                    GetAdObjectDetails(forest, domain, parentContainerObjectGuid,
                        new List<KeyValuePair<string, string>>
                            {
                                new KeyValuePair<string, string>(SamAccountName, namePattern),
                                new KeyValuePair<string, string>(Upn, namePattern),
                                new KeyValuePair<string, string>(CN, namePattern),
                            },
                        SamAccountName,
                        sortDirection,
                        userTypes,
                        recursive, skip, limit,
                        propertiesToFetch,
                        UserDetailsFromResult,
                        adminUserName, adminPassword, domainControllerHint);
            }
            catch (Exception exp)
            {
                StaticLogHelper<StaticFmaLogBuilder>.TraceErr("ObjectDetailsProvider.GetUserDetails({0}): Failed with exception: {1}", namePattern, exp.Message);
                throw;
            }
        }

        /// <summary>
        /// Computer counterpart of the bulk user lookup. It uses the computer category filter and
        /// PopulateMachineDetails, with the same placeholder handling for SIDs left null after a
        /// server failure.
        /// </summary>
        public static void GetMachineDetails(IDictionary<SecurityIdentifier, MachineDetails> machineDetailsBySid,
            string[] propertiesToFetch = null, string adminUserName = null, SecureString adminPassword = null,
            string domainControllerHint = null)
        {
            if (propertiesToFetch == null)
            {
                propertiesToFetch = MachineProperties;
            }
            else
            {
                // Forced for the same reason as in the user overloads: PopulateMachineDetails
                // reads objectSid from every result.
                propertiesToFetch = propertiesToFetch.AddRequiredProperty(ObjectSid);
                propertiesToFetch.CheckForValidProperties(MachineProperties);
            }
          
            HashSet<SecurityIdentifier> possibleLookupFailures;
            // Unrestricted, so every forest containing one of the SIDs is searched through its
            // global catalog before the per-domain fallback.
            GetDetailsForSIDs(false, null, null, "machine", machineDetailsBySid, ComputerQueryPrefix,
                propertiesToFetch, PopulateMachineDetails, adminUserName, adminPassword, domainControllerHint, out possibleLookupFailures);
          
			foreach (SecurityIdentifier sid in possibleLookupFailures.Where(sid => machineDetailsBySid[sid] == null))
            {
                machineDetailsBySid[sid] = new MachineDetails()
                {
                    PossibleLookupFailure = true,
                    Sid = sid
                };
            }
        }

        /// <summary>
        /// Restricted computer lookup. forest is mandatory, and a non-empty domain skips the
        /// forest-wide pass.
        /// </summary>
        public static void GetMachineDetails(string forest, string domain,
            IDictionary<SecurityIdentifier, MachineDetails> machineDetailsBySid,
            string[] propertiesToFetch = null,
            string adminUserName = null, SecureString adminPassword = null, string domainControllerHint = null)
        {
            if (propertiesToFetch == null)
            {
                propertiesToFetch = MachineProperties;
            }
            else
            {
                propertiesToFetch = propertiesToFetch.AddRequiredProperty(ObjectSid);
                propertiesToFetch.CheckForValidProperties(MachineProperties);
            }
  
            HashSet<SecurityIdentifier> possibleLookupFailures;
            GetDetailsForSIDs(true, forest, domain, "machine", machineDetailsBySid, ComputerQueryPrefix,
                propertiesToFetch, PopulateMachineDetails, adminUserName, adminPassword, domainControllerHint, out possibleLookupFailures);
          
			foreach (SecurityIdentifier sid in possibleLookupFailures.Where(sid => machineDetailsBySid[sid] == null))
            {
                machineDetailsBySid[sid] = new MachineDetails()
                {
                    PossibleLookupFailure = true,
                    Sid = sid
                };
            }
        }

        /// <summary>
        /// Pattern search for computers only. The pattern is matched against sAMAccountName, name
        /// and cn. Computer sAMAccountNames normally end in '$', so a pattern such as "PC*" can
        /// still match through any of the three.
        /// </summary>
        public static IEnumerable<MachineDetails> GetMachineDetails(string forest, string domain, Guid parentContainerObjectGuid,
              string namePattern, SortDirection sortDirection, bool recursive, int skip, int limit, string[] propertiesToFetch = null,
            string adminUserName = null, SecureString adminPassword = null, string domainControllerHint = null)
        {
            try
            {
                if (propertiesToFetch == null)
                {
                    propertiesToFetch = MachineProperties;
                }
                else
                {
                    propertiesToFetch.CheckForValidProperties(MachineProperties);
                }

                // AdObjectTypes.Computer is fixed, so the filter built by LookupObjects holds the
                // single "(objectCategory=computer)" category.
                return
                    GetAdObjectDetails(forest, domain, parentContainerObjectGuid,
                        new List<KeyValuePair<string, string>>
                            {
                                new KeyValuePair<string, string>(SamAccountName, namePattern),
                                new KeyValuePair<string, string>(Name, namePattern),
                                new KeyValuePair<string, string>(CN, namePattern),
                            },
                        SamAccountName,
                        sortDirection,
                        AdObjectTypes.Computer,
                        recursive, skip, limit,
                        propertiesToFetch,
                        MachineDetailsFromResult,
                        adminUserName, adminPassword, domainControllerHint);
            }
            catch (Exception exp)
            {
                StaticLogHelper<StaticFmaLogBuilder>.TraceErr("ObjectDetailsProvider.GetMachineDetails({0}): Failed with exception: {1}", namePattern, exp.Message);
                throw;
            }
        }

        /// <summary>
        /// Creates a computer account in two commits. The first commit creates the object disabled.
        /// SPNs, DNS name, display name and password are then set, and the second commit enables
        /// it. Returns the reloaded details, and puts the domain controller that was written to in
        /// domainControllerHint so later calls can target the same server.
        /// </summary>
        public static MachineDetails CreateMachine(string domainName, string parentOu, string computerName,
            SecureString password, out string domainControllerHint, string adminUserName = null, SecureString adminPassword = null)
        {
            domainControllerHint = null;
            try
            {
                // remove dollar as we don't want it
                computerName = computerName.TrimEnd('$');
                // Example: "PC01$$" is trimmed to "PC01", giving cn "CN=PC01" and sAMAccountName
                // "PC01$". Input with or without the trailing '$' ends in the same account.
                string samAccountName = computerName + "$";

                DomainInfo domainInfo;
                if (!string.IsNullOrEmpty(domainName))
                {
                    domainInfo = DomainInfo.GetByNetBiosName(domainName) ?? DomainInfo.GetByDomainName(domainName);
                }
                else
                {
                    domainInfo = DomainInfo.GetDefaultDomainInfo();
                    // The default domain info is looked up again by its DNS name. If that fails,
                    // the default entry itself is used.
                    domainInfo = DomainInfo.GetByDomainName(domainInfo.DomainName) ?? domainInfo;
                }

                if (domainInfo != null)
                {
                    // locate the computers container
                    if (string.IsNullOrEmpty(parentOu))
                    {
                        // With no OU given, the domain's well-known Computers container supplies
                        // the parent DN.
                        AdObjectBasicDetails computersContainer =
                            GetWellKnownAdObjectBasicDetails(domainInfo.DomainName, ObjectsWellKnownType.Computers);
                        if (computersContainer != null)
                        {
                            parentOu = computersContainer.DistinguishedName;
                        }
                    }

                    // The bind goes to the domain's default controller. That is the same server
                    // returned in domainControllerHint, so creation and later edits see the same
                    // copy of the object.
                    using (DirectoryEntry computersEntry =
                        new DirectoryEntry(
                            string.Format(CultureInfo.InvariantCulture, "{0}{1}/{2}", "LDAP://",
                                domainInfo.DefaultDomainController, parentOu), adminUserName, adminPassword.ToManagedString(), AuthenticationTypes.Secure))
                    {
                        // Children.Add only stages the object; nothing reaches the directory until
                        // CommitChanges.
                        using (DirectoryEntry machineEntry = computersEntry.Children.Add("CN=" + computerName, "computer"))
                        {
                            machineEntry.Properties[SamAccountName].Add(samAccountName);
                            // 4130 = workstation trust + password-not-required + disabled. The
                            // account can be created without a password and stays unusable until
                            // the final step below.
                            machineEntry.Properties[UserAccountControl].Value = UfWorkstationTrustAccount | UfPasswdNotreqd | UfAccountDisable; // disabled workstation trust
                            // The first commit creates the object. RefreshCache then reloads it
                            // from the server so the later SPN and attribute edits apply to the
                            // stored object.
                            machineEntry.CommitChanges();
                            machineEntry.RefreshCache();

                            // put the right spns
                            machineEntry.Properties[ServicePrincipalName].Add("host/" + computerName);
                            // Four SPNs are added, short and fully qualified, for each of the two
                            // service classes. For PC01 they are host/PC01, host/PC01.<domain>,
                            // RestrictedKrbHost/PC01 and RestrictedKrbHost/PC01.<domain>.
                            machineEntry.Properties[ServicePrincipalName].Add("host/" + computerName + "." + domainInfo.DomainName);
                            machineEntry.Properties[ServicePrincipalName].Add("RestrictedKrbHost/" + computerName);
                            machineEntry.Properties[ServicePrincipalName].Add("RestrictedKrbHost/" + computerName + "." + domainInfo.DomainName);

                            // and dns
                            machineEntry.Properties[Dns].Value = computerName + "." + domainInfo.DomainName;
                            // and display name
                            machineEntry.Properties[DisplayName].Value = samAccountName;

                            // and password
                            SetMachinePassword(machineEntry, null, password);

                            // finally turn on the object
                            machineEntry.Properties[UserAccountControl].Value = UfWorkstationTrustAccount;
                            // Writes 4096, workstation trust only. This clears both the disabled
                            // and the password-not-required bits in the same commit that saves the
                            // SPNs, DNS name and display name.
                            machineEntry.CommitChanges();

                            // Reloads only the MachineProperties attributes, so the converter
                            // reads values as stored on the server.
                            machineEntry.RefreshCache(MachineProperties);

                            string[] propertiesFetched;
                            // A PropertyCollection is converted with no forest and the domain info
                            // in hand, so DomainName and ForestName come from domainInfo.
                            var machine = MachineDetailsFromResult(null, domainInfo, domainInfo.DefaultDomainController, machineEntry.Properties, MachineProperties, out propertiesFetched);
                            domainControllerHint = domainInfo.DefaultDomainController;
                            return machine;
                        }
                    }
                }

                throw new ADDomainNotFoundException(domainName);
            }
            catch (DirectoryServicesCOMException directoryEx)
            {
                StaticLogHelper<StaticFmaLogBuilder>.TraceErr("ObjectDetailsProvider.CreateMachine({0}): Failed with exception, Extended Error: {1}, Exception: {2}", computerName, directoryEx.ExtendedError,
                    directoryEx.Message);

                // When the extended error code equals the value tested here, the failure is
                // rethrown as ADObjectExistsException with the original as its inner exception.
                // Other COM errors are rethrown unchanged.
                if (directoryEx.ExtendedError == 1316)
                {
                    throw new ADObjectExistsException(computerName, directoryEx);
                }
                throw;

            }
            catch (Exception exp)
            {
                // Also reached by the ADDomainNotFoundException thrown above when the domain
                // cannot be resolved.
                StaticLogHelper<StaticFmaLogBuilder>.TraceErr("ObjectDetailsProvider.CreateMachine({0}): Failed with exception: {1}", computerName, exp.Message);
                throw;
            }
        }

        /// <summary>
        /// Deletes the computer object found by LocateMachine. domainControllerHint is tried first
        /// as the server to search.
        /// </summary>
        public static void RemoveMachine(string domainName, string computerName, string domainControllerHint, string adminUserName = null, SecureString adminPassword = null)
        {
            try
            {
                using (DirectoryEntry machineEntry = LocateMachine(domainName, computerName, domainControllerHint, adminUserName, adminPassword))
                {
                    // DeleteTree removes the object together with any child objects, which a plain
                    // delete of an entry with children would not do.
                    machineEntry.DeleteTree();
                    machineEntry.CommitChanges();
                }
            }
            catch (UnauthorizedAccessException unauthorizedEx)
            {
                StaticLogHelper<StaticFmaLogBuilder>.TraceErr("ObjectDetailsProvider.CreateMachine({0}): Failed with UnauthorizedAccessException: {1}", computerName, unauthorizedEx.Message);
                // Access failures are wrapped in ADUnauthorizedAccessException carrying the
                // computer name. Other exceptions pass through unchanged after logging.
                throw new ADUnauthorizedAccessException(computerName, unauthorizedEx);
            }
            catch (Exception exp)
            {
                StaticLogHelper<StaticFmaLogBuilder>.TraceErr("ObjectDetailsProvider.CreateMachine({0}): Failed with exception: {1}", computerName, exp.Message);
                throw;
            }
        }

        /// <summary>
        /// A null oldPassword makes the private overload use an administrative reset; otherwise it
        /// performs a change that needs the current password.
        /// </summary>
        public static void SetMachinePassword(string domainName, string computerName, SecureString oldPassword, SecureString newPassword, string domainControllerHint, string adminUserName = null, SecureString adminPassword = null)
        {
            try
            {
                using (DirectoryEntry machineEntry = LocateMachine(domainName, computerName, domainControllerHint, adminUserName, adminPassword))
                {
                    SetMachinePassword(machineEntry, oldPassword, newPassword);
                }
            }
            catch (UnauthorizedAccessException unauthorizedEx)
            {
                StaticLogHelper<StaticFmaLogBuilder>.TraceErr("ObjectDetailsProvider.SetMachinePassword({0}): Failed with UnauthorizedAccessException: {1}", computerName, unauthorizedEx.Message);
                throw new ADUnauthorizedAccessException(computerName, unauthorizedEx);
            }
            catch (Exception exp)
            {
                StaticLogHelper<StaticFmaLogBuilder>.TraceErr("ObjectDetailsProvider.SetMachinePassword({0}): Failed with exception: {1}", computerName, exp.Message);
                throw;
            }
        }

        public static void DisableMachine(string domainName, string computerName, string domainControllerHint, string adminUserName = null, SecureString adminPassword = null)
        {
            try
            {
                using (DirectoryEntry machineEntry = LocateMachine(domainName, computerName, domainControllerHint, adminUserName, adminPassword))
                {
                    // The stored value is unboxed as an int. Example: 4096 | 2 = 4098. An account
                    // that is already disabled keeps its value.
                    int uac = (int)machineEntry.Properties[UserAccountControl].Value;
                    machineEntry.Properties[UserAccountControl].Value = uac | UfAccountDisable;
                    machineEntry.CommitChanges();
                }
            }
            catch (UnauthorizedAccessException unauthorizedEx)
            {
                StaticLogHelper<StaticFmaLogBuilder>.TraceErr("ObjectDetailsProvider.DisableMachine({0}): Failed with UnauthorizedAccessException: {1}", computerName, unauthorizedEx.Message);
                throw new ADUnauthorizedAccessException(computerName, unauthorizedEx);
            }
            catch (Exception exp)
            {
                StaticLogHelper<StaticFmaLogBuilder>.TraceErr("ObjectDetailsProvider.DisableMachine({0}): Failed with exception: {1}", computerName, exp.Message);
                throw;
            }
        }

        public static void EnableMachine(string domainName, string computerName, string domainControllerHint, string adminUserName = null, SecureString adminPassword = null)
        {
            try
            {
                using (DirectoryEntry machineEntry = LocateMachine(domainName, computerName, domainControllerHint, adminUserName, adminPassword))
                {
                    int uac = (int)machineEntry.Properties[UserAccountControl].Value;
                    // Clears only bit 0x02. Example: 4098 & ~2 = 4096, and other flags are kept.
                    machineEntry.Properties[UserAccountControl].Value = uac & ~UfAccountDisable;
                    machineEntry.CommitChanges();
                }
            }
            catch (UnauthorizedAccessException unauthorizedEx)
            {
                StaticLogHelper<StaticFmaLogBuilder>.TraceErr("ObjectDetailsProvider.EnableMachine({0}): Failed with UnauthorizedAccessException: {1}", computerName, unauthorizedEx.Message);
                throw new ADUnauthorizedAccessException(computerName, unauthorizedEx);
            }
            catch (Exception exp)
            {
                StaticLogHelper<StaticFmaLogBuilder>.TraceErr("ObjectDetailsProvider.EnableMachine({0}): Failed with exception: {1}", computerName, exp.Message);
                throw;
            }
        }

        /// <summary>
        /// Finds a computer by sAMAccountName. The hinted server is tried first, then the domain by
        /// DNS name. Returns an open DirectoryEntry that the caller must dispose. Throws
        /// ADDomainNotFoundException or ADObjectNotFoundException when nothing is found.
        /// </summary>
        private static DirectoryEntry LocateMachine(string domainName, string computerName, string domainControllerHint, string adminUserName = null, SecureString adminPassword = null)
        {
            try
            {
                // Normalizes to exactly one trailing '$': "PC01", "PC01$" and "PC01$$" all become
                // "PC01$".
                string samAccountName = computerName.TrimEnd('$') + "$";

                // locate ADs host domain
                DomainInfo domainInfo;
                if (!string.IsNullOrEmpty(domainName))
                {
                    domainInfo = DomainInfo.GetByNetBiosName(domainName) ?? DomainInfo.GetByDomainName(domainName);
                }
                else
                {
                    domainInfo = DomainInfo.GetDefaultDomainInfo();
                    domainInfo = DomainInfo.GetByDomainName(domainInfo.DomainName) ?? domainInfo;
                }

                if (domainInfo != null)
                {
                    var paths = new List<string>();
                    // Index 0 is the hinted server. Index 1 binds by the domain's DNS name, so the
                    // directory services layer picks a controller.
                    paths.Add(string.Format(CultureInfo.InvariantCulture, "{0}{1}/{2}", "LDAP://", domainControllerHint, domainInfo.DistinguishedName));
                    paths.Add(string.Format(CultureInfo.InvariantCulture, "{0}{1}/{2}", "LDAP://", domainInfo.DomainName, domainInfo.DistinguishedName));

                    int pathIndex = 0;
                    foreach (string path in paths)
                    {
                        try
                        {
                            using (DirectoryEntry domainEntry = new DirectoryEntry(path, adminUserName, adminPassword.ToManagedString(), AuthenticationTypes.Secure))
                            {
                                // Computer objects carry user among their objectClass values, so
                                // filtering on objectClass=user still finds them. The name is
                                // escaped so characters such as '(' cannot change the filter.
                                string searchFilter = "(&(objectClass=user)(samAccountName=" + EscapeSpecialCharacters(samAccountName) + "))";
                                using (DirectorySearcher searcher = new DirectorySearcher(domainEntry, searchFilter))
                                {
                                    SearchResult searchResult = searcher.FindOne();
                                    if (searchResult != null)
                                    {
                                        return searchResult.GetDirectoryEntry();
                                    }
                                }
                            }
                        }
                        catch (Exception)
                        {
                            // An error on the hinted path is ignored so the DNS-name path can
                            // still be tried. An error on the last path is rethrown and logged by
                            // the outer catch.
                            if (pathIndex != 0)
                            {
                                throw;
                            }
                        }
                        pathIndex++;
                    }
                }
                else
                {
                    throw new ADDomainNotFoundException(domainName);
                }
            }
            catch (Exception exp)
            {
                StaticLogHelper<StaticFmaLogBuilder>.TraceErr("ObjectDetailsProvider.LocateMachine({0}): Failed with exception: {1}", computerName, exp.Message);
                throw;
            }

            // Reached when both searches ran without error but found nothing. This throw sits
            // outside the try, so it is not logged.
            throw new ADObjectNotFoundException(computerName);
        }

        /// <summary>
        /// Calls the ADSI password methods on the entry's native object. "SetPassword" resets
        /// without the old password; "ChangePassword" needs it. The full exception, not just its
        /// message, is logged before rethrowing.
        /// </summary>
        private static void SetMachinePassword(DirectoryEntry de, SecureString oldPassword, SecureString newPassword)
        {
            try
            {
                if (oldPassword == null)
                {
                    de.Invoke("SetPassword", newPassword.ToManagedString());
                }
                else
                {
                    de.Invoke("ChangePassword", oldPassword.ToManagedString(), newPassword.ToManagedString());
                }
            }
            catch (Exception ex)
            {
                StaticLogHelper<StaticFmaLogBuilder>.TraceErr("ObjectDetailsProvider.SetMachinePassword: Failed with exception: {0}", ex);
                throw;
            }
        }

        public static IEnumerable<AdObjectBasicDetails> GetAdObjectBasicDetails(string forest, string domain, Guid parentContainerObjectGuid,
            string namePattern, SortDirection sortDirection, AdObjectTypes objectTypes, bool recursive,
            int skip, int limit, string[] propertiesToFetch = null, string adminUserName = null, SecureString adminPassword = null,
            string domainControllerHint = null)
        {
            // The pattern is matched against name and cn, and results are sorted by name, which is
            // one of those criteria keys as LookupObjects requires.
            return GetAdObjectBasicDetails(forest, domain, parentContainerObjectGuid,
               new Dictionary<string, string>
                            {
                                {Name, namePattern},
                                {CN, namePattern},
                            },
                        Name,
                        sortDirection,
                        objectTypes,
                        recursive, skip, limit,
                      propertiesToFetch, adminUserName, adminPassword, domainControllerHint);
        }

        /// <summary>
        /// General pattern search. The caller chooses the attribute=pattern pairs, joined by OR,
        /// and the sort attribute, which must be one of those keys. Values are escaped by
        /// EscapeFilterPattern, which keeps '*' wildcards.
        /// </summary>
        public static IEnumerable<AdObjectBasicDetails> GetAdObjectBasicDetails(string forest, string domain, Guid parentContainerObjectGuid,
            IDictionary<string, string> searchByCriteria, string sortyByPropertyName, SortDirection sortDirection, AdObjectTypes objectTypes, bool recursive,
            int skip, int limit, string[] propertiesToFetch = null, string adminUserName = null, SecureString adminPassword = null,
            string domainControllerHint = null)
        {
            try
            {
                if (propertiesToFetch == null)
                {
                    propertiesToFetch = BasicObjectProperties;
                }
                else
                {
                    propertiesToFetch.CheckForValidProperties(BasicObjectProperties);
                }

                return
                    GetAdObjectDetails(forest, domain, parentContainerObjectGuid,
                        searchByCriteria,
                        sortyByPropertyName,
                        sortDirection,
                        objectTypes,
                        recursive, skip, limit,
                        propertiesToFetch,
                        AdObjectBasicDetailsFromResult,
                        adminUserName, adminPassword, domainControllerHint);
            }
            catch (Exception exp)
            {
                StaticLogHelper<StaticFmaLogBuilder>.TraceErr("ObjectDetailsProvider.GetAdObjectBasicDetails: Failed with exception: {0}", exp.Message);
                throw;
            }
        }

        /// <summary>
        /// Fetches one object by its objectGUID through a "&lt;GUID=...&gt;" bind rather than a
        /// search. When no server in the chain binds, the result is null.
        /// </summary>
        public static AdObjectBasicDetails GetAdObjectBasicDetails(string forest, string domain, Guid objectGuid, string[] propertiesToFetch = null,
            string adminUserName=null, SecureString adminPassword = null, string domainControllerHint = null)
        {
            try
            {
                if (propertiesToFetch == null)
                {
                    propertiesToFetch = BasicObjectProperties;
                }
                else
                {
                    propertiesToFetch.CheckForValidProperties(BasicObjectProperties);
                }

                return
                    GetAdObjectDetail(forest, domain, objectGuid,
                        propertiesToFetch,
                        AdObjectBasicDetailsFromResult,
                        adminUserName, adminPassword, domainControllerHint);
            }
            catch (Exception exp)
            {
                StaticLogHelper<StaticFmaLogBuilder>.TraceErr("ObjectDetailsProvider.GetAdObjectBasicDetails: Failed with exception: {0}", exp.Message);
                throw;
            }
        }

        /// <summary>
        /// Resolves a domain's well-known container, such as Computers, through a WKGUID bind.
        /// Returns null when the domain is unknown or every server in the chain fails.
        /// </summary>
        public static AdObjectBasicDetails GetWellKnownAdObjectBasicDetails(string searchDomain, ObjectsWellKnownType objectsWellKnownType,
            string[] propertiesToFetch = null, string adminUserName = null, SecureString adminPassword = null)
        {
            try
            {
                if (propertiesToFetch == null)
                {
                    propertiesToFetch = BasicObjectProperties;
                }
                else
                {
                    propertiesToFetch.CheckForValidProperties(BasicObjectProperties);
                }



                // get the domain information
                DomainInfo domainInfo;
                if (!string.IsNullOrEmpty(searchDomain))
                {
                    domainInfo = DomainInfo.GetByNetBiosName(searchDomain) ?? DomainInfo.GetByDomainName(searchDomain);
                }
                else
                {
                    domainInfo = DomainInfo.GetDefaultDomainInfo();
                    domainInfo = DomainInfo.GetByDomainName(domainInfo.DomainName) ?? domainInfo;
                }

                if (domainInfo != null)
                {
                    using (VirtualDomain domain = domainInfo.GetDomain())
                    {
                        // Both the forest and the domain are passed, so the global catalog is
                        // tried before the domain controller. No hint is used on this path.
                        return LookupObject(domainInfo, domainInfo.Forest, domain, domainInfo.DistinguishedName, objectsWellKnownType,
                                            propertiesToFetch,
                                            AdObjectBasicDetailsFromResult, adminUserName, adminPassword);
                    }
                }
            }
            catch (Exception exp)
            {
                StaticLogHelper<StaticFmaLogBuilder>.TraceErr("ObjectDetailsProvider.GetWellKnownAdObjectBasicDetails: Failed with exception: {0}", exp.Message);
                throw;
            }

            return null;
        }

        /// <summary>
        /// The Select is deferred: DomainInfo.GetAllDomains is read again, and new DomainDetails
        /// objects are built, each time the result is enumerated.
        /// </summary>
        public static IEnumerable<DomainDetails> GetDomains()
        {
            return DomainInfo.GetAllDomains().Select(domainInfo => new DomainDetails()
            {
                Name = domainInfo.DomainName,
                Sid = domainInfo.DomainSid,
                Guid = domainInfo.DomainGuid,
                NetBIOSName = domainInfo.NetBiosName,
                ParentDomainName = domainInfo.ParentDomainName,
                ChildDomainNames = domainInfo.ChildDomainNames,
                DistinguishedName = domainInfo.DistinguishedName,
                DomainControllers = domainInfo.DomainControllers,
                DefaultDomainController = domainInfo.DefaultDomainController,
                ForestName = domainInfo.ForestName,
                IsExternal = domainInfo.IsExternal,
                Domain = domainInfo.CachedDomain
            });
        }

        public static DomainDetails GetDomain(string name = null)
        {
            DomainInfo domainInfo;
            if (string.IsNullOrEmpty(name))
            {
                domainInfo = DomainInfo.GetDefaultDomainInfo();
            }
            else
            {
                // A string that the SecurityIdentifier constructor rejects throws, and the catch
                // then retries it as a NetBIOS name and then a DNS name. Example: "S-1-5-21-..."
                // is looked up by SID, and "DOM" by name.
                try
                {
                    // try as SID
                    domainInfo = DomainInfo.GetBySid(new SecurityIdentifier(name));
                }
                catch
                {
                    // try as NetBIOS name or domain name
                    domainInfo = DomainInfo.GetByNetBiosName(name) ?? DomainInfo.GetByDomainName(name);
                }
            }

            if (domainInfo == null)
            {
                return null;
            }
            return new DomainDetails
                                                                 {
                                                                     Name = domainInfo.DomainName,
                                                                     Sid = domainInfo.DomainSid,
                                                                     Guid = domainInfo.DomainGuid,
                                                                     NetBIOSName = domainInfo.NetBiosName,
                                                                     ParentDomainName = domainInfo.ParentDomainName,
                                                                     ChildDomainNames = domainInfo.ChildDomainNames,
                                                                     DistinguishedName = domainInfo.DistinguishedName,
                                                                     DefaultDomainController = domainInfo.DefaultDomainController,
                                                                     DomainControllers = domainInfo.DomainControllers,
                                                                     ForestName = domainInfo.ForestName,
                                                                     IsExternal = domainInfo.IsExternal,
                                                                     Domain = domainInfo.CachedDomain
                                                                 };
        }

        public static IEnumerable<Forest> GetForests()
        {
            return DomainInfo.GetAllForests();
        }

        public static Forest GetForest(string forestName)
        {
            Forest forest = null;

            if (!string.IsNullOrEmpty(forestName))
            {
                // When the string parses as a SID, that lookup's result is returned directly, even
                // if null; the name lookup runs only when parsing throws. A null or empty name
                // returns null.
                try
                {
                    // try as SID
                    return DomainInfo.GetForestFromSid(new SecurityIdentifier(forestName));
                }
                catch
                {
                }

                // try as name
                forest = DomainInfo.GetForest(forestName);
            }

            return forest;
        }

        public static Forest GetDefaultForest()
        {
            return DomainInfo.GetDefaultForest();
        }

        /// <summary>
        /// Groups the SIDs by forest name, keeping one Forest per name as first seen. SIDs that
        /// DomainInfo cannot place are left out of both maps, so the primary pass never queries
        /// them.
        /// </summary>
        private static void GetAllContainingForests(IEnumerable<SecurityIdentifier> sids,
            out IDictionary<string, Forest> forestsByName, out IDictionary<SecurityIdentifier, DomainInfo> domainInfoBySid)
        {
            forestsByName = new Dictionary<string, Forest>();
            domainInfoBySid = new Dictionary<SecurityIdentifier, DomainInfo>();
            foreach (SecurityIdentifier sid in sids)
            {
                DomainInfo domainInfo = DomainInfo.GetBySid(sid);
                if (domainInfo != null)
                {
                    if (!forestsByName.ContainsKey(domainInfo.ForestName))
                    {
                        forestsByName[domainInfo.ForestName] = domainInfo.Forest;
                    }
                    domainInfoBySid[sid] = domainInfo;
                }
            }
        }

        /// <summary>
        /// Same as GetAllContainingForests but keyed by domain DNS name. It feeds the per-domain
        /// fallback pass.
        /// </summary>
        private static void GetAllContainingDomains(IEnumerable<SecurityIdentifier> sids,
            out IDictionary<string, DomainInfo> domainInfoByName, out IDictionary<SecurityIdentifier, DomainInfo> domainInfoBySid)
        {
            domainInfoByName = new Dictionary<string, DomainInfo>();
            domainInfoBySid = new Dictionary<SecurityIdentifier, DomainInfo>();
            foreach (SecurityIdentifier sid in sids)
            {
                DomainInfo domainInfo = DomainInfo.GetBySid(sid);
                if (domainInfo != null)
                {
                    if (!domainInfoByName.ContainsKey(domainInfo.DomainName))
                    {
                        domainInfoByName[domainInfo.DomainName] = domainInfo;
                    }
                    domainInfoBySid[sid] = domainInfo;
                }
            }
        }

        /// <summary>
        /// Two passes fill detailsBySid in place. Pass one, only when domain is empty, runs batched
        /// SID queries against each containing forest's global catalog. Pass two queries each
        /// containing domain's controllers for SIDs still null. possibleLookupFailures collects
        /// SIDs whose server could not be queried.
        /// </summary>
        private static void GetDetailsForSIDs<T>(bool restrictedLookup, string forest, string domain, string sidType, IDictionary<SecurityIdentifier, T> detailsBySid,
            string queryPrefix, string[] adProperties, PopulateDetailsFromResult<T> populateDetails, string adminUserName, SecureString adminPassword, string domainControllerHint, out HashSet<SecurityIdentifier> possibleLookupFailures) where T : class
        {
            if (restrictedLookup)
            {
                // check arguments
                if (string.IsNullOrEmpty(forest))
                {
                    throw new ArgumentNullException("forest");
                }
            }

            if (detailsBySid == null)
            {
                throw new ArgumentNullException("detailsBySid");
            }

            // Assigned before the empty-dictionary check so callers can always enumerate the out
            // set.
            possibleLookupFailures = new HashSet<SecurityIdentifier>();
            if (detailsBySid.Count == 0)
            {
                return;
            }

            int total = detailsBySid.Count;
            StaticLogHelper<StaticFmaLogBuilder>.TraceMsg("GetDetailsForSIDs: looking up details for {0} {1} SIDs", total, sidType);

            // primary lookup
            IDictionary<SecurityIdentifier, DomainInfo> domainInfoBySid;
            // A named domain skips the global catalog pass, so every SID goes to the
            // domain-controller fallback below.
            if (string.IsNullOrEmpty(domain))
            {
                IDictionary<string, Forest> forestsByName;
                GetAllContainingForests(detailsBySid.Keys, out forestsByName, out domainInfoBySid);

                if (restrictedLookup)
                {
                    // Filtering only removes SIDs. forestsByName keeps every forest, so a forest
                    // whose SIDs were all filtered out yields no queries in LookupPropertiesInAD.
                    FilterDomainInfo(forest, domain, domainInfoBySid);
                }

                foreach (KeyValuePair<string, Forest> forestPair in forestsByName)
                {
                    IList<SearchResultCollection> searchResultCollections = null;
                    try
                    {
                        string directoryServerBeingUsed;
                        // forestPair.Key is matched against each SID's ForestName in
                        // BuildSidQueries, so only the SIDs belonging to this forest go into its
                        // filters.
                        searchResultCollections = LookupPropertiesInAD(forestPair.Key, forestPair.Value, queryPrefix, domainInfoBySid, adProperties,
                                             possibleLookupFailures, adminUserName, adminPassword, domainControllerHint, out directoryServerBeingUsed);
                        populateDetails(searchResultCollections, domainInfoBySid, detailsBySid, adProperties, directoryServerBeingUsed);
                    }
                    finally
                    {
                        // The result collections hold unmanaged resources. They are disposed even
                        // when populateDetails throws, and only after populateDetails has read
                        // them.
                        DisposeSearchResults(searchResultCollections);
                    }
                }
            }

            // Only null values count as missing. An entry already holding details, including a
            // placeholder flagged by an earlier call, is skipped by the fallback pass.
            if (!detailsBySid.Values.Contains(null)) // all objects discovered - job done
            {
                return;
            }

            // FallBack lookup - try to discover domains that we have not discovered yet
            IEnumerable<SecurityIdentifier> unknownSids = detailsBySid.Keys.Where(sid => detailsBySid[sid] == null);

            // unknownSids is a deferred query. Count and GetAllContainingDomains see the SIDs
            // missing before the fallback, while the Except below re-evaluates it after the
            // fallback has filled some entries.
            StaticLogHelper<StaticFmaLogBuilder>.TraceMsg("GetDetailsForSIDs: fallback to DCs for {0} of {1} {2} SIDs", unknownSids.Count(), total, sidType);

            IDictionary<string, DomainInfo> domainInfoByName;
            // domainInfoBySid is replaced here, so populateDetails in this pass can only map SIDs
            // that are still unknown.
            GetAllContainingDomains(unknownSids, out domainInfoByName, out domainInfoBySid);

            if (restrictedLookup)
            {
                FilterDomainInfo(forest, domain, domainInfoBySid);
            }

            // Kept apart from the primary failures so a SID that failed in the forest pass but was
            // reachable in its domain can be cleared below.
            HashSet<SecurityIdentifier> possibleLookupFailuresAfterFallBack = new HashSet<SecurityIdentifier>();

            // now iterate through the containing domains to try get details
            foreach (KeyValuePair<string, DomainInfo> domainPair in domainInfoByName)
            {
                IList<SearchResultCollection> searchResultCollections = null;
                try
                {
                    string directoryServerBeingUsed;
                    searchResultCollections = LookupPropertiesInAD(domainPair.Key, domainPair.Value, queryPrefix, domainInfoBySid, adProperties,
                        possibleLookupFailuresAfterFallBack, adminUserName, adminPassword, domainControllerHint, out directoryServerBeingUsed);
                    populateDetails(searchResultCollections, domainInfoBySid, detailsBySid, adProperties, directoryServerBeingUsed);
                }
                finally
                {
                    DisposeSearchResults(searchResultCollections);
                }
            }

            // Possible lookup failures are SIDs of unknown domains which are not part of possibleLookupFailuresAfterFallBack
            IEnumerable<SecurityIdentifier> possibleFallBackLookupFailures = unknownSids.Except(possibleLookupFailuresAfterFallBack);
            // Example: A and B fail in the forest pass, giving {A,B}. In the fallback, A's
            // controller throws, giving {A}, while B's search runs but finds nothing. B is removed
            // as a reached-but-absent SID, so the result is {A} ∪ {A} = {A}, and only A gets a
            // placeholder.
            possibleLookupFailures.ExceptWith(possibleFallBackLookupFailures);
            possibleLookupFailures.UnionWith(possibleLookupFailuresAfterFallBack);
        }

        /// <summary>
        /// Removes SIDs whose domain matches neither the DNS nor the NetBIOS name of domain, or
        /// whose forest name differs from forest. All comparisons ignore case. Either argument may
        /// be empty to skip that test.
        /// </summary>
        private static void FilterDomainInfo(string forest, string domain, IDictionary<SecurityIdentifier, DomainInfo> domainInfoBySid)
        {
            if (string.IsNullOrEmpty(domain) && string.IsNullOrEmpty(forest))
            {
                // no filtering to be done
                return;
            }

            if (domainInfoBySid != null)
            {
                // Keys are collected first because removing entries while enumerating the
                // dictionary would throw. A key caught by both tests is listed twice, and the
                // second Remove finds nothing.
                List<SecurityIdentifier> capturedKeys = new List<SecurityIdentifier>();
                foreach (KeyValuePair<SecurityIdentifier, DomainInfo> domainInfoBySidPair in domainInfoBySid)
                {
                    if (!string.IsNullOrEmpty(domain) &&
                        !domainInfoBySidPair.Value.DomainName.Equals(domain, StringComparison.OrdinalIgnoreCase) &&
                        !domainInfoBySidPair.Value.NetBiosName.Equals(domain, StringComparison.OrdinalIgnoreCase))
                    {
                        capturedKeys.Add(domainInfoBySidPair.Key);
                    }

                    if (!string.IsNullOrEmpty(forest) &&
                        !domainInfoBySidPair.Value.ForestName.Equals(forest, StringComparison.OrdinalIgnoreCase))
                    {
                        capturedKeys.Add(domainInfoBySidPair.Key);
                    }
                }

                foreach (SecurityIdentifier capturedKey in capturedKeys)
                {
                    StaticLogHelper<StaticFmaLogBuilder>.TraceMsg("FilterDomainInfo: Removing Domain with SID '{0}'", capturedKey);
                    domainInfoBySid.Remove(capturedKey);
                }
            }
        }

        /// <summary>
        /// scope is a Forest for the global catalog pass or a DomainInfo for the domain pass. Any
        /// failure outside the hinted attempt adds every SID of this scope to
        /// possibleLookupFailures, and the collections gathered so far are still returned.
        /// </summary>
        private static IList<SearchResultCollection> LookupPropertiesInAD(string scopeName, object scope, string queryPrefix,
            IEnumerable<KeyValuePair<SecurityIdentifier, DomainInfo>> domainInfoBySid, string[] adProperties,
            HashSet<SecurityIdentifier> possibleLookupFailures, string adminUserName, SecureString adminPassword, string domainControllerHint, out string directoryServerBeingUsed)
        {
            directoryServerBeingUsed = null;
            List<SearchResultCollection> results = new List<SearchResultCollection>();

            bool forestScope = scope is Forest;
            // Queries and SIDs are built before the try, so the catch can mark exactly this
            // scope's SIDs as failures.
            var queries = BuildSidQueries(forestScope, scopeName, queryPrefix, domainInfoBySid, out var sids);
            try
            {
                if (forestScope)
                {
                    var forest = (Forest)scope;

                    if (!string.IsNullOrEmpty(domainControllerHint))
                    {
                        StaticLogHelper<StaticFmaLogBuilder>.TraceMsg("LookupPropertiesInAD: Using GC(hint:{0})", domainControllerHint);
                        try
                        {
                            using (var gc = forest.FindGlobalCatalog())
                            using (var ds = gc.GetDirectorySearcher())
                            {
                                // Repoints the search root at the hinted server. The catch below
                                // swallows any failure on this attempt so the default server is
                                // still queried.
                                ds.SearchRoot.Path = "GC://" + domainControllerHint;
                                ds.SearchRoot.Username = adminUserName;
                                ds.SearchRoot.Password = adminPassword.ToManagedString();

                                ExecuteADQueries(ds, adProperties, queries, results);
                                directoryServerBeingUsed = domainControllerHint;
                            }
                        }
                        catch
                        {
                        }
                    }


                    // After the hinted attempt, whether it succeeded or threw, the default global
                    // catalog is queried too. Its collections join the same list, and its name
                    // replaces the hint in directoryServerBeingUsed.
                    StaticLogHelper<StaticFmaLogBuilder>.TraceMsg("LookupPropertiesInAD: Using GC(default)");
                    using (var gc = forest.FindGlobalCatalog())
                    using (var ds = gc.GetDirectorySearcher())
                    {
                        ds.SearchRoot.Username = adminUserName;
                        ds.SearchRoot.Password = adminPassword.ToManagedString();

                        ExecuteADQueries(ds, adProperties, queries, results);
                        directoryServerBeingUsed = gc.Name;
                    }

                }
                else
                {
                    var domain = (DomainInfo)scope;

                    if (!string.IsNullOrEmpty(domainControllerHint))
                    {
                        StaticLogHelper<StaticFmaLogBuilder>.TraceMsg("LookupPropertiesInAD: Using DC(hint:{0})", domainControllerHint);
                        try
                        {
                            using (VirtualDomain vDomain = domain.GetDomain())
                            using (var dc = vDomain.FindDomainController())
                            using (var ds = dc.GetDirectorySearcher())
                            {
                                ds.SearchRoot.Path = "LDAP://" + domainControllerHint;
                                ds.SearchRoot.Username = adminUserName;
                                ds.SearchRoot.Password = adminPassword.ToManagedString();

                                ExecuteADQueries(ds, adProperties, queries, results);
                                directoryServerBeingUsed = domainControllerHint;
                            }
                        }
                        catch
                        {
                        }
                    }


                    StaticLogHelper<StaticFmaLogBuilder>.TraceMsg("LookupPropertiesInAD: Using DC(default)");
                    using (VirtualDomain vDomain = domain.GetDomain())
                    using (var dc = vDomain.FindDomainController())
                    using (var ds = dc.GetDirectorySearcher())
                    {
                        ds.SearchRoot.Username = adminUserName;
                        ds.SearchRoot.Password = adminPassword.ToManagedString();

                        ExecuteADQueries(ds, adProperties, queries, results);
                        directoryServerBeingUsed = dc.Name;
                    }
                }
            }
            catch
            {
                // The catch covers the default-server searches; hinted-attempt failures never
                // reach here because their own catch swallows them.
                possibleLookupFailures.UnionWith(sids);
            }

            return results;
        }

        private static void ExecuteADQueries(DirectorySearcher ds, string[] adProperties, IEnumerable<string> queries, ICollection<SearchResultCollection> results)
        {
            StaticLogHelper<StaticFmaLogBuilder>.TraceMsg("ExecuteADQueries: => Search: {0}", ds.SearchRoot.Path);
            // Clears any attributes already set on the searcher and loads only the requested ones.
            // Each query adds its own result collection; the caller disposes them.
            ds.PropertiesToLoad.Clear();
            ds.PropertiesToLoad.AddRange(adProperties);
            foreach (string query in queries)
            {
                ds.Filter = query;
                results.Add(ds.FindAll());
            }
        }

        /// <summary>
        /// Picks the SIDs of one scope and packs them into filters of up to BatchSize. sids
        /// receives every SID that went into a query, for failure marking.
        /// </summary>
        private static IEnumerable<string> BuildSidQueries(bool forestScope, string scopeName, string queryPrefix, IEnumerable<KeyValuePair<SecurityIdentifier, DomainInfo>> domainInfoBySid, out IList<SecurityIdentifier> sids)
        {
            List<string> queries = new List<string>();
            List<string> sidOctetStrings = new List<string>();
            StringBuilder octetBuilder = new StringBuilder();
            sids = new List<SecurityIdentifier>();
            foreach (KeyValuePair<SecurityIdentifier, DomainInfo> domainInfoPair in domainInfoBySid)
            {
                string domainName = forestScope ? domainInfoPair.Value.ForestName : domainInfoPair.Value.DomainName;
                // An ordinal, case-sensitive comparison against the forest or domain name that
                // served as the key when scopeName was gathered.
                if (scopeName != domainName)
                {
                    continue;
                }
                sidOctetStrings.Add(SidToOctetString(domainInfoPair.Key, octetBuilder));
                // A full batch is flushed right away. Any remainder is flushed after the loop.
                if (sidOctetStrings.Count >= BatchSize)
                {
                    queries.Add(BuildSidQuery(queryPrefix, sidOctetStrings));
                    sidOctetStrings.Clear();
                }
                sids.Add(domainInfoPair.Key);
            }

            if (sidOctetStrings.Count > 0)
            {
                queries.Add(BuildSidQuery(queryPrefix, sidOctetStrings));
            }

            return queries;
        }

        /// <summary>
        /// Example with two SIDs: prefix +
        /// "(|(objectSID=&lt;octets&gt;)(objectSID=&lt;octets&gt;))" + ")". A single SID skips the
        /// "(|...)" wrapper. The final ')' closes the "(&amp;" that the prefix opened.
        /// </summary>
        private static string BuildSidQuery(string queryPrefix, ICollection<string> sidOctetStrings)
        {
            StringBuilder query = new StringBuilder();
            query.Append(queryPrefix);
            if (sidOctetStrings.Count > 1)
            {
                query.Append("(|");
            }
            foreach (string sidOctetString in sidOctetStrings)
            {
                query.AppendFormat(CultureInfo.InvariantCulture, "(objectSID={0})", sidOctetString);
            }
            if (sidOctetStrings.Count > 1)
            {
                query.Append(')');
            }

            query.Append(')');
            return query.ToString();
        }

        /// <summary>
        /// Writes each SID byte as a backslash plus two uppercase hex digits, the escaped binary
        /// form an LDAP filter accepts; a 28-byte SID gives 84 characters. The shared builder is
        /// reset on each call rather than reallocated.
        /// </summary>
        private static string SidToOctetString(SecurityIdentifier sid, StringBuilder octetBuilder)
        {
            byte[] sidBytes = new byte[sid.BinaryLength];
            sid.GetBinaryForm(sidBytes, 0);

            octetBuilder.Length = 0;
            foreach (byte sidByte in sidBytes)
            {
                octetBuilder.Append('\\');
                octetBuilder.Append(sidByte.ToString("X2"));
            }

            return octetBuilder.ToString();
        }

        /// <summary>
        /// Writes converted details for every result. An entry is replaced only if it is null or a
        /// flagged placeholder, so a SID already filled keeps its first value when several
        /// collections return it.
        /// </summary>
        private static void PopulateUserDetails(IEnumerable<SearchResultCollection> resultsList,
            IDictionary<SecurityIdentifier, DomainInfo> domainInfoBySid, IDictionary<SecurityIdentifier, UserDetails> userDetailsBySid, string[] propertiesToFetch, string directoryServerBeingUsed)
        {
            foreach (SearchResultCollection results in resultsList)
            {
                foreach (SearchResult result in results)
                {
                    SecurityIdentifier sid = new SecurityIdentifier((byte[])result.Properties[ObjectSid][0], 0);
                    if (userDetailsBySid[sid] == null || (userDetailsBySid[sid] != null && userDetailsBySid[sid].PossibleLookupFailure))
                    {
                        string[] propertiesFetched;
                        userDetailsBySid[sid] = UserDetailsFromResult(null, domainInfoBySid[sid], directoryServerBeingUsed, result.Properties,
                                                                      propertiesToFetch, out propertiesFetched);
                    }
                }
            }
        }

        /// <summary>
        /// Machine counterpart of PopulateUserDetails, with the same overwrite rule and the same
        /// need for objectSid in each result.
        /// </summary>
        private static void PopulateMachineDetails(IEnumerable<SearchResultCollection> resultsList,
            IDictionary<SecurityIdentifier, DomainInfo> domainInfoBySid, IDictionary<SecurityIdentifier, MachineDetails> machineDetailsBySid, string[] propertiesToFetch, string directoryServerBeingUsed)
        {
            foreach (SearchResultCollection results in resultsList)
            {
                foreach (SearchResult result in results)
                {
                    SecurityIdentifier sid = new SecurityIdentifier((byte[])result.Properties[ObjectSid][0], 0);
                    if (machineDetailsBySid[sid] == null || (machineDetailsBySid[sid] != null && machineDetailsBySid[sid].PossibleLookupFailure))
                    {
                        string[] propertiesFetched;
                        machineDetailsBySid[sid] = MachineDetailsFromResult(null, domainInfoBySid[sid], directoryServerBeingUsed, result.Properties,
                                                                      propertiesToFetch, out propertiesFetched);
                    }
                }
            }
        }

        /// <summary>
        /// Server chain: hinted global catalog, default global catalog, hinted domain controller,
        /// default domain controller. The global catalog steps need forest and the controller steps
        /// need domain. It moves on whenever userSid is still null, whether a step threw or simply
        /// found no match.
        /// </summary>
        private static void LookupUserByName(Forest forest, VirtualDomain domain, SecurityIdentifier domainSid,
            string propertyName, string name, string[] propertiesToFetch,
            out SecurityIdentifier userSid, out UserDetails userDetails, string adminUserName, SecureString adminPassword, string domainControllerHint)
        {
            userSid = null;
            userDetails = null;

            string[] propertiesFetched;

            if (forest != null)
            {
                // try the global catalog first

                if (!string.IsNullOrEmpty(domainControllerHint))
                {
                    StaticLogHelper<StaticFmaLogBuilder>.TraceMsg("LookupUserByName({0}): Try GC(hint:{1})", name, domainControllerHint);
                    try
                    {
                        using (GlobalCatalog gc = forest.FindGlobalCatalog())
                        using (DirectorySearcher ds = gc.GetDirectorySearcher())
                        {
                            ds.SearchRoot.Path = "GC://" + domainControllerHint;
                            ds.SearchRoot.Username = adminUserName;
                            ds.SearchRoot.Password = adminPassword.ToManagedString();

                            LookupUserByName(ds, domainSid, propertyName, name, propertiesToFetch, out userSid, out userDetails, out propertiesFetched, domainControllerHint);
                        }
                    }
                    catch
                    {
                        userSid = null;
                        userDetails = null;
                    }
                }


                // Not finding the user on the hinted catalog is treated like a failure, so the
                // default catalog is searched next.
                if (userSid == null)
                {
                    StaticLogHelper<StaticFmaLogBuilder>.TraceMsg("LookupUserByName({0}): Try GC(default)", name);

                    try
                    {
                        using (GlobalCatalog gc = forest.FindGlobalCatalog())
                        using (DirectorySearcher ds = gc.GetDirectorySearcher())
                        {
                            ds.SearchRoot.Username = adminUserName;
                            ds.SearchRoot.Password = adminPassword.ToManagedString();

                            LookupUserByName(ds, domainSid, propertyName, name, propertiesToFetch, out userSid, out userDetails, out propertiesFetched, gc.Name);
                        }
                    }
                    catch
                    {
                        userSid = null;
                        userDetails = null;
                    }
                }
            }

            // The domain steps run only if neither catalog produced a unique match. This covers
            // forests where the catalog lacks the attribute or the user lives in an external
            // domain.
            if (userSid == null && domain != null)
            {

                if (!string.IsNullOrEmpty(domainControllerHint))
                {
                    StaticLogHelper<StaticFmaLogBuilder>.TraceMsg("LookupUserByName({0}): Try DC(hint:{1})", name, domainControllerHint);
                    // fall back to domain
                    try
                    {
                        using (DomainController dc = domain.FindDomainController())
                        using (DirectorySearcher ds = dc.GetDirectorySearcher())
                        {
                            ds.SearchRoot.Path = "LDAP://" + domainControllerHint;
                            ds.SearchRoot.Username = adminUserName;
                            ds.SearchRoot.Password = adminPassword.ToManagedString();

                            LookupUserByName(ds, domainSid, propertyName, name, propertiesToFetch, out userSid, out userDetails, out propertiesFetched, domainControllerHint);
                        }
                    }
                    catch
                    {
                        userSid = null;
                        userDetails = null;
                    }
                }

                if (userSid == null)
                {
                    StaticLogHelper<StaticFmaLogBuilder>.TraceMsg("LookupUserByName({0}): Try DC(default)", name);
                    try
                    {
                        using (DomainController dc = domain.FindDomainController())
                        using (DirectorySearcher ds = dc.GetDirectorySearcher())
                        {
                            ds.SearchRoot.Username = adminUserName;
                            ds.SearchRoot.Password = adminPassword.ToManagedString();

                            LookupUserByName(ds, domainSid, propertyName, name, propertiesToFetch, out userSid, out userDetails, out propertiesFetched, dc.Name);
                        }
                    }
                    catch
                    {
                        userSid = null;
                        userDetails = null;
                    }
                }
            }
        }

        /// <summary>
        /// Runs one search on a prepared searcher. The name is escaped so '*', parentheses and
        /// backslashes match literally instead of acting as wildcards or filter syntax.
        /// </summary>
        private static void LookupUserByName(DirectorySearcher ds, SecurityIdentifier domainSid, string propertyName, string name,
            string[] propertiesToFetch, out SecurityIdentifier userSid, out UserDetails userDetails, out string[] propertiesFetched
            , string directoryServerBeingUsed)
        {
            StaticLogHelper<StaticFmaLogBuilder>.TraceMsg("LookupUserByName({0}): => Search: {1}", name, ds.SearchRoot.Path);
            userSid = null;
            userDetails = null;
            propertiesFetched = null;

            // Each searcher here is new, so AddRange only adds to its default attribute set.
            ds.PropertiesToLoad.AddRange(propertiesToFetch);
            name = EscapeSpecialCharacters(name);
            // Example: propertyName sAMAccountName and name "a(b)" give
            // "(&(|(objectCategory=Person)(objectCategory=Group))(sAMAccountName=a\28b\29))".
            ds.Filter = string.Format(CultureInfo.InvariantCulture, OneUserQuery, propertyName, name);
            using (SearchResultCollection results = ds.FindAll())
            {
                SearchResult searchResult;
                // Domain info is looked up from the found SID. It can be null for a domain
                // DomainInfo does not know, and the caller then fills the names in afterwards.
                if (GetUser(results, domainSid, out searchResult, out userSid))
                {
                    DomainInfo domainInfo = DomainInfo.GetBySid(userSid);
                    userDetails = UserDetailsFromResult(null, domainInfo, directoryServerBeingUsed,
                        searchResult.Properties, propertiesToFetch, out propertiesFetched);
                }
            }
        }

        /// <summary>
        /// Escapes the six characters listed in SpecialCharacters. Example: "a*b" becomes "a\2ab".
        /// A string with none of them is returned unchanged without building a copy.
        /// </summary>
        private static string EscapeSpecialCharacters(string name)
        {
            if (name.IndexOfAny(SpecialCharacters) < 0)
            {
                return name;
            }

            StringBuilder nameEx = new StringBuilder();
            foreach (char c in name)
            {
                switch (c)
                {
                    case '*':
                        nameEx.Append(@"\2a");
                        break;
                    case '(':
                        nameEx.Append(@"\28");
                        break;
                    case ')':
                        nameEx.Append(@"\29");
                        break;
                    case '\\':
                        nameEx.Append(@"\5c");
                        break;
                    case '\x0000':
                        nameEx.Append(@"\00");
                        break;
                    case '/':
                        nameEx.Append(@"\2f");
                        break;
                    default:
                        nameEx.Append(c);
                        break;
                }
            }
            return nameEx.ToString();
        }

        /// <summary>
        /// Used for pattern values. Only parentheses and NUL are escaped, so "jo*(x)" becomes
        /// "jo*\28x\29". A null pattern stays null and adds nothing after '=' when concatenated
        /// into the filter.
        /// </summary>
        private static string EscapeFilterPattern(string pattern)
        {
            if (string.IsNullOrEmpty(pattern))
            {
                return pattern;
            }

            // wildcards and existing escape sequences are kept so the value still works as a search pattern
            return pattern.Replace("(", @"\28").Replace(")", @"\29").Replace("\x0000", @"\00");
        }

        /// <summary>
        /// Reads the first value of an attribute from any of the three collection kinds the
        /// converters receive, and casts it to T2 by unboxing or reference cast. A missing, empty
        /// or unrecognized source gives default(T2).
        /// </summary>
        private static T2 GetProperty<T, T2>(T properties, string name)
        {
            if (typeof(T) == typeof(PropertyCollection))
            {
                PropertyCollection propertyCollection = properties as PropertyCollection;
                if (propertyCollection == null || propertyCollection[name] == null || propertyCollection[name].Count == 0)
                {
                    return default(T2);
                }
                return (T2)propertyCollection[name][0];
            }

            if (typeof(T) == typeof(ResultPropertyCollection))
            {
                ResultPropertyCollection propertyCollection = properties as ResultPropertyCollection;
                if (propertyCollection == null || propertyCollection[name] == null || propertyCollection[name].Count == 0)
                {
                    return default(T2);
                }
                return (T2)propertyCollection[name][0];
            }

            if (typeof(T) == typeof(SearchResult))
            {
                SearchResult searchResult = properties as SearchResult;
                if (searchResult != null)
                {
                    ResultPropertyCollection propertyCollection = searchResult.Properties;
                    if (propertyCollection[name] == null || propertyCollection[name].Count == 0)
                    {
                        return default(T2);
                    }
                    return (T2)propertyCollection[name][0];
                }
            }

            return default(T2);
        }

        /// <summary>
        /// HasProperty must be checked first: a missing attribute gives a null array, which the
        /// Guid constructor rejects.
        /// </summary>
        private static Guid GetPropertyAsGuid<T>(T properties, string name)
        {
            return new Guid(GetProperty<T, byte[]>(properties, name));
        }

        /// <summary>
        /// Same precondition as GetPropertyAsGuid: the byte array must be present.
        /// </summary>
        private static SecurityIdentifier GetPropertyAsSid<T>(T properties, string name)
        {
            byte[] sidBytes = GetProperty<T, byte[]>(properties, name);
            return new SecurityIdentifier(sidBytes, 0);
        }

        /// <summary>
        /// Returns every value of a multi-valued attribute, cast lazily, or an empty sequence when
        /// it is absent. Unlike GetProperty, no value is dropped.
        /// </summary>
        private static IEnumerable<T2> GetPropertyAsEnumerable<T, T2>(T properties, string name)
        {
            if (typeof(T) == typeof(PropertyCollection))
            {
                PropertyCollection propertyCollection = properties as PropertyCollection;
                if (propertyCollection != null && propertyCollection[name] != null && propertyCollection[name].Count != 0)
                {
                    return propertyCollection[name].Cast<T2>();
                }
            }

            if (typeof(T) == typeof(ResultPropertyCollection))
            {
                ResultPropertyCollection propertyCollection = properties as ResultPropertyCollection;
                if (propertyCollection != null && propertyCollection[name] != null && propertyCollection[name].Count != 0)
                {
                    return propertyCollection[name].Cast<T2>();
                }
            }

            if (typeof(T) == typeof(SearchResult))
            {
                SearchResult searchResult = properties as SearchResult;
                if (searchResult != null)
                {
                    var resultProperties = searchResult.Properties;
                    if (resultProperties != null && resultProperties[name] != null && resultProperties[name].Count != 0)
                    {
                        return resultProperties[name].Cast<T2>();
                    }
                }
            }

            return Array.Empty<T2>();
        }

        /// <summary>
        /// True when the attribute has at least one value. The converters call this before each
        /// GetProperty, which lets them tell a missing value apart from a default one.
        /// </summary>
        private static bool HasProperty<T>(T properties, string name)
        {
            if (typeof(T) == typeof(PropertyCollection))
            {
                PropertyCollection propertyCollection = properties as PropertyCollection;
                return propertyCollection != null && propertyCollection[name] != null && propertyCollection[name].Count != 0;
            }

            if (typeof(T) == typeof(ResultPropertyCollection))
            {
                ResultPropertyCollection propertyCollection = properties as ResultPropertyCollection;
                return propertyCollection != null && propertyCollection[name] != null && propertyCollection[name].Count != 0;
            }

            if (typeof(T) == typeof(SearchResult))
            {
                SearchResult searchResult = properties as SearchResult;
                if (searchResult != null)
                {
                    ResultPropertyCollection propertyCollection = searchResult.Properties;
                    return propertyCollection[name] != null && propertyCollection[name].Count != 0;
                }
            }
            return false;
        }

        /// <summary>
        /// Picks one object from search results. Any result without exactly one objectSid value
        /// makes the whole lookup fail. With one distinct SID, it must be in domainSid when that is
        /// given. With several, domainSid picks the first SID from that domain.
        /// </summary>
        private static bool GetUser(SearchResultCollection searchResults, SecurityIdentifier domainSid, out SearchResult searchResult, out SecurityIdentifier userSid)
        {
            searchResult = null;
            userSid = null;

            Dictionary<SecurityIdentifier, SearchResult> matches = new Dictionary<SecurityIdentifier, SearchResult>();
            foreach (SearchResult result in searchResults)
            {
                ResultPropertyValueCollection sidValues = result.Properties[ObjectSid];
                if (sidValues == null || sidValues.Count != 1)
                {
                    // ambiguous
                    return false;
                }

                SecurityIdentifier sid = new SecurityIdentifier((byte[])sidValues[0], 0);
                // Keying by SID collapses repeated results for the same object, so duplicates do
                // not count as ambiguity.
                matches[sid] = result;
            }

            // check number of matches
            if (matches.Count == 1)
            {
                // we have an unambiguous user - check it is in the right domain
                SecurityIdentifier sid = matches.Keys.First();
                // AccountDomainSid strips the relative identifier, and == compares SIDs by value.
                // A SID with no account domain gives null and fails this test when domainSid is
                // set.
                if (domainSid != null && sid.AccountDomainSid != domainSid)
                {
                    return false;
                }

                searchResult = matches[sid];
                userSid = sid;
                return true;
            }
            else if (matches.Count > 1 && domainSid != null)
            {
                // multiple users - return the one in the domain if we can
                foreach (SecurityIdentifier sid in matches.Keys)
                {
                    // With several matches and no domainSid, the code falls through to false
                    // rather than guessing.
                    if (sid.AccountDomainSid == domainSid)
                    {
                        searchResult = matches[sid];
                        userSid = sid;
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Disposes each collection so its unmanaged search handle is released. A null list, left
        /// when the lookup threw before assignment, is ignored.
        /// </summary>
        private static void DisposeSearchResults(IEnumerable<SearchResultCollection> resultsList)
        {
            if (resultsList != null)
            {
                foreach (SearchResultCollection searchResults in resultsList)
                {
                    searchResults.Dispose();
                }
            }
        }

        #region Conversion to AD Object Details

        /// <summary>
        /// Copies each attribute that was both requested and present, and records its name in
        /// propertiesFetched. Domain and forest names come from domainInfo when given, else only
        /// the forest name from forest.
        /// </summary>
        private static AdObjectBasicDetails AdObjectBasicDetailsFromResult<T>(Forest forest, DomainInfo domainInfo,
            string directoryServerBeingUsed, T properties, string[] propertiesToLoad,
            out string[] propertiesFetched)
        {
            List<string> propertiesFetchedList = new List<string>();
            AdObjectBasicDetails details = new AdObjectBasicDetails();

            if (propertiesToLoad.Contains(Name) && HasProperty(properties, Name))
            {
                details.Name = GetProperty<T, string>(properties, Name);
                propertiesFetchedList.Add(Name);
            }

            if (propertiesToLoad.Contains(ObjectGuid) && HasProperty(properties, ObjectGuid))
            {
                details.Guid = GetPropertyAsGuid(properties, ObjectGuid);
                propertiesFetchedList.Add(ObjectGuid);
            }

            if (propertiesToLoad.Contains(ObjectClass) && HasProperty(properties, ObjectClass))
            {
                details.Class = GetPropertyAsEnumerable<T, string>(properties, ObjectClass);
                propertiesFetchedList.Add(ObjectClass);
            }

            if (propertiesToLoad.Contains(DistinguishedName) && HasProperty(properties, DistinguishedName))
            {
                details.DistinguishedName = GetProperty<T, string>(properties, DistinguishedName);
                propertiesFetchedList.Add(DistinguishedName);
            }

            if (propertiesToLoad.Contains(CanonicalName) && HasProperty(properties, CanonicalName))
            {
                details.CanonicalName = GetProperty<T, string>(properties, CanonicalName);
                propertiesFetchedList.Add(CanonicalName);
            }

            if (domainInfo != null)
            {
                details.DomainName = domainInfo.DomainName;
                details.ForestName = domainInfo.ForestName;
            }
            else if (forest != null)
            {
                details.ForestName = forest.Name;
            }

            details.DirectoryServer = directoryServerBeingUsed;

            propertiesFetched = propertiesFetchedList.ToArray();
            return details;
        }

        /// <summary>
        /// Fills UserDetails the same way, attribute by attribute, and then fills in domain and
        /// forest names. When only a forest is known, the domain is worked out from the object's
        /// SID.
        /// </summary>
        private static UserDetails UserDetailsFromResult<T>(Forest forest, DomainInfo domainInfo, string directoryServerBeingUsed, T properties, string[] propertiesToLoad,
            out string[] propertiesFetched)
        {
            List<string> propertiesFetchedList = new List<string>();
            UserDetails details = new UserDetails();

            if (propertiesToLoad.Contains(SamAccountName) && HasProperty(properties, SamAccountName))
            {
                details.SamAccountName = GetProperty<T, string>(properties, SamAccountName);
                details.SamName = details.SamAccountName;
                if (domainInfo != null && !string.IsNullOrEmpty(details.SamAccountName) &&
                    !string.IsNullOrEmpty(domainInfo.NetBiosName))
                {
                    details.SamName = domainInfo.NetBiosName + "\\" + details.SamAccountName;
                }
                propertiesFetchedList.Add(SamAccountName);
            }

            if (propertiesToLoad.Contains(Upn) && HasProperty(properties, Upn))
            {
                details.PrincipalName = GetProperty<T, string>(properties, Upn);
                propertiesFetchedList.Add(Upn);
            }

            if (propertiesToLoad.Contains(CN) && HasProperty(properties, CN))
            {
                details.CommonName = GetProperty<T, string>(properties, CN);
                propertiesFetchedList.Add(CN);
            }

            if (propertiesToLoad.Contains(ObjectSid) && HasProperty(properties, ObjectSid))
            {
                details.Sid = GetPropertyAsSid(properties, ObjectSid);
                propertiesFetchedList.Add(ObjectSid);
            }

            if (propertiesToLoad.Contains(ObjectGuid) && HasProperty(properties, ObjectGuid))
            {
                details.Guid = GetPropertyAsGuid(properties, ObjectGuid);
                propertiesFetchedList.Add(ObjectGuid);
            }

            if (propertiesToLoad.Contains(ObjectClass) && HasProperty(properties, ObjectClass))
            {
                // objectClass is multi-valued, and the ordinal Contains marks the entry as a group
                // when any value equals "group".
                details.IsGroup = GetPropertyAsEnumerable<T, string>(properties, ObjectClass).Contains("group");
                propertiesFetchedList.Add(ObjectClass);
            }

            if (propertiesToLoad.Contains(CanonicalName) && HasProperty(properties, CanonicalName))
            {
                details.CanonicalName = GetProperty<T, string>(properties, CanonicalName);
                propertiesFetchedList.Add(CanonicalName);
            }

            if (propertiesToLoad.Contains(DistinguishedName) && HasProperty(properties, DistinguishedName))
            {
                details.DistinguishedName = GetProperty<T, string>(properties, DistinguishedName);
                propertiesFetchedList.Add(DistinguishedName);
            }

            if (propertiesToLoad.Contains(Name) && HasProperty(properties, Name))
            {
                details.Name = GetProperty<T, string>(properties, Name);
                propertiesFetchedList.Add(Name);
            }

            if (propertiesToLoad.Contains(StreetAddress) && HasProperty(properties, StreetAddress))
            {
                details.StreetAddress = GetProperty<T, string>(properties, StreetAddress);
                propertiesFetchedList.Add(StreetAddress);
            }

            if (propertiesToLoad.Contains(City) && HasProperty(properties, City))
            {
                details.City = GetProperty<T, string>(properties, City);
                propertiesFetchedList.Add(City);
            }

            if (propertiesToLoad.Contains(State) && HasProperty(properties, State))
            {
                details.State = GetProperty<T, string>(properties, State);
                propertiesFetchedList.Add(State);
            }

            if (propertiesToLoad.Contains(Country) && HasProperty(properties, Country))
            {
                details.Country = GetProperty<T, string>(properties, Country);
                propertiesFetchedList.Add(Country);
            }

            // Falls back to the short country attribute "c" when "co" is empty. This happens only
            // if both names were requested, because the caller's list decides what was loaded.
            if (string.IsNullOrEmpty(details.Country) && propertiesToLoad.Contains(Country) && propertiesToLoad.Contains(CountryShort) &&
                HasProperty(properties, CountryShort))
            {
                details.Country = GetProperty<T, string>(properties, CountryShort);
                propertiesFetchedList.Add(Country);
            }

            if (propertiesToLoad.Contains(Mail) && HasProperty(properties, Mail))
            {
                details.Mail = GetProperty<T, string>(properties, Mail);
                propertiesFetchedList.Add(Mail);
            }

            if (propertiesToLoad.Contains(TelephoneNumber) && HasProperty(properties, TelephoneNumber))
            {
                details.TelephoneNumber = GetProperty<T, string>(properties, TelephoneNumber);
                propertiesFetchedList.Add(TelephoneNumber);
            }

            if (propertiesToLoad.Contains(HomePhone) && HasProperty(properties, HomePhone))
            {
                details.HomePhone = GetProperty<T, string>(properties, HomePhone);
                propertiesFetchedList.Add(HomePhone);
            }

            if (propertiesToLoad.Contains(Mobile) && HasProperty(properties, Mobile))
            {
                details.Mobile = GetProperty<T, string>(properties, Mobile);
                propertiesFetchedList.Add(Mobile);
            }

            if (propertiesToLoad.Contains(PwdLastSet) && HasProperty(properties, PwdLastSet))
            {
                // Converts the file-time value to local time and counts whole days back to today's
                // midnight. Example: a value at noon three days ago gives 2, because the span is
                // 2.5 days.
                details.PasswordLastChanged = (long)DateTime.Today.Subtract(DateTime.FromFileTime(GetProperty<T, long>(properties, PwdLastSet))).Days;
                propertiesFetchedList.Add(PwdLastSet);
            }

            if (propertiesToLoad.Contains(UserAccountControl) && HasProperty(properties, UserAccountControl))
            {
                details.UserAccountControl = GetProperty<T, int>(properties, UserAccountControl);
                propertiesFetchedList.Add(UserAccountControl);
            }

            if (domainInfo != null)
            {
                details.DomainName = domainInfo.DomainName;
                details.ForestName = domainInfo.ForestName;
            }
            else if (forest != null)
            {
                details.ForestName = forest.Name;

                // With only a forest known, the SID's domain is looked up in DomainInfo. If that
                // fails, DomainName stays unset.
                if (propertiesToLoad.Contains(ObjectSid) && HasProperty(properties, ObjectSid))
                {
                    // see if we can find the domain name ourselves
                    DomainInfo lookupDomainInfo = DomainInfo.GetBySid(GetPropertyAsSid(properties, ObjectSid));
                    if (lookupDomainInfo != null)
                    {
                        details.DomainName = lookupDomainInfo.DomainName;
                    }
                }
            }

            details.DirectoryServer = directoryServerBeingUsed;
            propertiesFetched = propertiesFetchedList.ToArray();
            return details;
        }

        /// <summary>
        /// Computer version of the converter. It reads DNS host name and SPNs and applies the same
        /// domain and forest fill rules.
        /// </summary>
        private static MachineDetails MachineDetailsFromResult<T>(Forest forest, DomainInfo domainInfo, string directoryServerBeingUsed, T properties, string[] propertiesToLoad,
            out string[] propertiesFetched)
        {
            List<string> propertiesFetchedList = new List<string>();
            MachineDetails details = new MachineDetails();

            if (propertiesToLoad.Contains(SamAccountName) && HasProperty(properties, SamAccountName))
            {
                details.SamAccountName = GetProperty<T, string>(properties, SamAccountName);
                details.SamName = details.SamAccountName;
                if (domainInfo != null && !string.IsNullOrEmpty(details.SamAccountName) &&
                    !string.IsNullOrEmpty(domainInfo.NetBiosName))
                {
                    details.SamName = domainInfo.NetBiosName + "\\" + details.SamAccountName;
                }
                propertiesFetchedList.Add(SamAccountName);
            }

            if (propertiesToLoad.Contains(ObjectSid) && HasProperty(properties, ObjectSid))
            {
                details.Sid = GetPropertyAsSid(properties, ObjectSid);
                propertiesFetchedList.Add(ObjectSid);
            }

            if (propertiesToLoad.Contains(Dns) && HasProperty(properties, Dns))
            {
                details.DnsName = GetProperty<T, string>(properties, Dns);
                propertiesFetchedList.Add(Dns);
            }

            if (propertiesToLoad.Contains(CanonicalName) && HasProperty(properties, CanonicalName))
            {
                details.CanonicalName = GetProperty<T, string>(properties, CanonicalName);
                propertiesFetchedList.Add(CanonicalName);
            }

            if (propertiesToLoad.Contains(DistinguishedName) && HasProperty(properties, DistinguishedName))
            {
                details.DistinguishedName = GetProperty<T, string>(properties, DistinguishedName);
                propertiesFetchedList.Add(DistinguishedName);
            }

            if (propertiesToLoad.Contains(ServicePrincipalName) && HasProperty(properties, ServicePrincipalName))
            {
                // All SPN values are copied into an array, so the details do not hold on to the
                // live property collection.
                details.ServicePrincipalNames = GetPropertyAsEnumerable<T, string>(properties, ServicePrincipalName).ToArray();
                propertiesFetchedList.Add(ServicePrincipalName);
            }

            if (propertiesToLoad.Contains(ObjectGuid) && HasProperty(properties, ObjectGuid))
            {
                details.Guid = GetPropertyAsGuid(properties, ObjectGuid);
                propertiesFetchedList.Add(ObjectGuid);
            }

            if (propertiesToLoad.Contains(UserAccountControl) && HasProperty(properties, UserAccountControl))
            {
                details.UserAccountControl = GetProperty<T, int>(properties, UserAccountControl);
                propertiesFetchedList.Add(UserAccountControl);
            }

            if (domainInfo != null)
            {
                details.DomainName = domainInfo.DomainName;
                details.ForestName = domainInfo.ForestName;
            }
            else if (forest != null)
            {
                details.ForestName = forest.Name;

                if (propertiesToLoad.Contains(ObjectSid) && HasProperty(properties, ObjectSid))
                {
                    // see if we can find the domain name ourselves
                    DomainInfo lookupDomainInfo = DomainInfo.GetBySid(GetPropertyAsSid(properties, ObjectSid));
                    if (lookupDomainInfo != null)
                    {
                        details.DomainName = lookupDomainInfo.DomainName;
                    }
                }
            }

            details.DirectoryServer = directoryServerBeingUsed;
            propertiesFetched = propertiesFetchedList.ToArray();
            return details;
        }

        #endregion


        #region Utilities to Lookup AD Generic Objects

        /// <summary>
        /// Runs one paged search under searchRootPath, or under a parent container when
        /// parentObjectGuid is set. It applies skip and limit client-side and returns a fully built
        /// list, so the search results can be disposed before returning.
        /// </summary>
        private static IEnumerable<T> LookupObjects<T>(Forest forest, DomainInfo domain, string searchRootPath, Guid parentObjectGuid, ICollection<KeyValuePair<string, string>> propertyNameValue,
          string sortyByPropertyName, SortDirection sortDirection, AdObjectTypes objectTypes, bool recursive, int skip, int limit, string[] propertiesToLoad,
          ObjectFromResult<ResultPropertyCollection, T> converter, string directoryServerBeingUsed, string adminUserName, SecureString adminPassword)
        {
            // The sort attribute must appear among the criteria keys, compared case-insensitively;
            // otherwise nothing is searched. A null sort name also fails here.
            if (
                !propertyNameValue.Any(
                    pair => pair.Key.Equals(sortyByPropertyName, StringComparison.OrdinalIgnoreCase)))
            {
                throw new ArgumentException("Sort by property:" + sortyByPropertyName +
                    " is not being fetched as part of the result");
            }

            List<T> objectsFound = new List<T>();


            string searchPath = parentObjectGuid != Guid.Empty ? searchRootPath + "/<GUID=" + parentObjectGuid.ToString() + ">" : searchRootPath;

            // Builds "(&(|categories)(|criteria))". For example, User|Group with
            // sAMAccountName=jo* and cn=jo* gives
            // "(&(|(objectCategory=Group)(objectCategory=Person))(|(sAMAccountName=jo*)(cn=jo*)))".
            string filterQuery = "(&(|";
            if ((objectTypes & AdObjectTypes.Group) == AdObjectTypes.Group)
            {
                filterQuery += "(objectCategory=Group)";
            }
            if ((objectTypes & AdObjectTypes.User) == AdObjectTypes.User)
            {
                filterQuery += "(objectCategory=Person)";
            }
            if ((objectTypes & AdObjectTypes.Computer) == AdObjectTypes.Computer)
            {
                filterQuery += "(objectCategory=computer)";
            }
            if ((objectTypes & AdObjectTypes.OrganizationalUnit) == AdObjectTypes.OrganizationalUnit)
            {
                filterQuery += "(objectCategory=organizationalUnit)";
            }
            if ((objectTypes & AdObjectTypes.Container) == AdObjectTypes.Container)
            {
                filterQuery += "(objectCategory=container)";
            }
            if ((objectTypes & AdObjectTypes.BuiltinDomain) == AdObjectTypes.BuiltinDomain)
            {
                filterQuery += "(objectCategory=builtinDomain)";
            }
            if ((objectTypes & AdObjectTypes.LostAndFound) == AdObjectTypes.LostAndFound)
            {
                filterQuery += "(objectCategory=lostAndFound)";
            }
            filterQuery += ")(|";


            // Each criterion value goes through EscapeFilterPattern, so wildcards survive while
            // parentheses cannot break the filter. Keys are inserted as given.
            string propertyNameValueFilterQuery = propertyNameValue.Aggregate(filterQuery, (current, pair) => current + ("(" + pair.Key + "=" + EscapeFilterPattern(pair.Value) + ")"));
            propertyNameValueFilterQuery += "))";

            // The same credentials bind the search root for every server in the chain.
            using (DirectoryEntry de = new DirectoryEntry(searchPath, adminUserName, adminPassword.ToManagedString(), AuthenticationTypes.Secure))
            {
                // recursive chooses a Subtree search, else OneLevel, which covers only direct
                // children of the search root.
                using (
                    DirectorySearcher ds = new DirectorySearcher(de, propertyNameValueFilterQuery, propertiesToLoad,
                        recursive ? SearchScope.Subtree : SearchScope.OneLevel)
                        {
                            PageSize = PageSize
                        }
                    )
                {
                    // Server-side sorting makes the skip and limit window stable across calls.
                    if (!string.IsNullOrEmpty(sortyByPropertyName))
                    {
                        ds.Sort = new SortOption(sortyByPropertyName, sortDirection);
                    }
                    using (SearchResultCollection results = ds.FindAll())
                    {
                        int currentIndex = 0;
                        int currentlyFetchedObjects = 0;
                        foreach (SearchResult result in results)
                        {
                            currentIndex++;
                            // Example: skip 20, limit 10. Results 1 to 20 are skipped, 21 to 30
                            // are converted, and the loop breaks on the 31st. A limit of 0 returns
                            // nothing, and a negative skip acts as 0.
                            if (currentIndex - 1 < skip)
                            {
                                continue;
                            }
                            if (currentlyFetchedObjects >= limit)
                            {
                                break;
                            }
                            string[] propertiesFetched;
                            objectsFound.Add(converter(forest, domain, directoryServerBeingUsed, result.Properties, propertiesToLoad,
                                                       out propertiesFetched));
                            currentlyFetchedObjects++;
                        }
                    }
                }
            }

            return objectsFound;
        }

        /// <summary>
        /// Server chain for pattern searches: hinted catalog, default catalog, hinted controller,
        /// default controller. The first attempt that does not throw wins, even if it returned an
        /// empty list. If all fail, an empty sequence is returned.
        /// </summary>
        private static IEnumerable<T> LookupObjects<T>(DomainInfo domainInfo, Forest forest, VirtualDomain domain, Guid parentObjectGuid, ICollection<KeyValuePair<string, string>> propertyNameValue,
            string sortyByPropertyName, SortDirection sortDirection, AdObjectTypes types, bool recursive, int skip, int limit, string[] propertiesToLoad,
            ObjectFromResult<ResultPropertyCollection, T> func, string adminUserName, SecureString adminPassword, string domainControllerHint)
        {
            // try the global catalog first
            if (forest != null)
            {
                if (!string.IsNullOrEmpty(domainControllerHint))
                {
                    try
                    {
                        // GetAdObjectDetails passes either a forest or a domain, never both. A
                        // forest-only call therefore never falls back to a domain controller.
                        return LookupObjects(forest, domainInfo, "GC://" + domainControllerHint, parentObjectGuid,
                            propertyNameValue, sortyByPropertyName, sortDirection, types, recursive, skip, limit,
                            propertiesToLoad, func, domainControllerHint, adminUserName, adminPassword);
                    }
                    catch
                    {
                    }
                }

                try
                {
                    using (GlobalCatalog gc = forest.FindGlobalCatalog())
                    {
                        // The catalog name becomes both the bind path and DirectoryServer in each
                        // result.
                        return LookupObjects(forest, domainInfo,"GC://" + gc.Name, parentObjectGuid,
                            propertyNameValue, sortyByPropertyName, sortDirection, types, recursive, skip, limit,
                            propertiesToLoad, func, gc.Name, adminUserName, adminPassword);
                    }
                }
                catch
                {
                }
            }

            if (domain != null)
            {
                // fall back to domain

                if (!string.IsNullOrEmpty(domainControllerHint))
                {
                    try
                    {
                        return LookupObjects(forest, domainInfo,"LDAP://" + domainControllerHint, parentObjectGuid,
                            propertyNameValue, sortyByPropertyName, sortDirection, types, recursive, skip, limit,
                            propertiesToLoad, func, domainControllerHint, adminUserName, adminPassword);
                    }
                    catch
                    {
                    }
                }

                try
                {
                    using (DomainController dc = domain.FindDomainController())
                    {
                        return LookupObjects(forest,domainInfo,"LDAP://" + dc.Name, parentObjectGuid, propertyNameValue,
                            sortyByPropertyName, sortDirection, types, recursive, skip, limit,
                            propertiesToLoad, func, dc.Name, adminUserName, adminPassword);
                    }
                }
                catch
                {
                }
            }

            // All attempts threw. Callers get an empty sequence rather than an exception.
            return Array.Empty<T>();
        }

        /// <summary>
        /// Binds straight to the object by GUID and loads only the requested attributes. A bad GUID
        /// or bind failure throws here, and the chain overload turns that into a try on the next
        /// server.
        /// </summary>
        private static T LookupObject<T>(Forest forest, DomainInfo domain, string searchRootPath, Guid objectGuid, string[] propertiesToLoad, ObjectFromResult<PropertyCollection, T> converter, 
            string directoryServerBeingUsed, string adminUserName, SecureString adminPassword)
        {
            using (DirectoryEntry de = new DirectoryEntry(searchRootPath + "/<GUID=" + objectGuid.ToString() + ">",
                adminUserName, adminPassword.ToManagedString(), AuthenticationTypes.Secure))
            {
                // RefreshCache with an explicit list loads only those attributes, so the converter
                // sees exactly what was requested and nothing else.
                de.RefreshCache(propertiesToLoad);

                string[] propertiesFetched;
                return converter(forest, domain, directoryServerBeingUsed, de.Properties, propertiesToLoad, out propertiesFetched);
            }
        }


        
        /// <summary>
        /// Same server chain as LookupObjects, for a single GUID bind. It returns default(T), which
        /// is null for the detail classes, when every attempt throws.
        /// </summary>
        private static T LookupObject<T>(DomainInfo domainInfo, Forest forest, VirtualDomain domain, Guid objectGuid, string[] propertiesToLoad,
            ObjectFromResult<PropertyCollection, T> func, string adminUserName, SecureString adminPassword, string domainControllerHint)
        {
            if (forest != null)
            {
                if (!string.IsNullOrEmpty(domainControllerHint))
                {
                    try
                    {
                        return LookupObject(forest, domainInfo, "GC://" + domainControllerHint , objectGuid, propertiesToLoad,
                            func, domainControllerHint, adminUserName, adminPassword);
                    }
                    catch
                    {
                    }
                }

                try
                {
                    using (GlobalCatalog gc = forest.FindGlobalCatalog())
                    {
                        return LookupObject(forest, domainInfo, "GC://" + gc.Name, objectGuid, propertiesToLoad,
                            func, gc.Name, adminUserName, adminPassword);
                    }
                }
                catch
                {
                }
            }
            if (domain != null)
            {
                // fall back to domain
                if (!string.IsNullOrEmpty(domainControllerHint))
                {
                    try
                    {
                        return LookupObject(forest, domainInfo, "LDAP://" + domainControllerHint, objectGuid, propertiesToLoad,
                            func, domainControllerHint, adminUserName, adminPassword);
                    }
                    catch
                    {
                    }
                }

                try
                {
                    using (DomainController dc = domain.FindDomainController())
                    {
                        return LookupObject(forest, domainInfo, "LDAP://" + dc.Name, objectGuid, propertiesToLoad, func,
                            dc.Name, adminUserName, adminPassword);
                    }
                }
                catch
                {
                }
            }
            return default(T);
        }

        private static T LookupObject<T>(DomainInfo domainInfo, string searchRootPath, string domainDN, ObjectsWellKnownType wellKnownType, string[] propertiesToLoad, 
            ObjectFromResult<PropertyCollection, T> converter, string directoryServerBeingUsed,
            string adminUserName, SecureString adminPassword)
        {
            string wellKnownTypeGuid;
            // Each supported enum value selects a fixed well-known-object GUID string, used
            // verbatim in the WKGUID bind below.
            switch (wellKnownType)
            {
            case ObjectsWellKnownType.Users:
                wellKnownTypeGuid = "A9D1CA15768811D1ADED00C04FD8D5CD";
                break;

            case ObjectsWellKnownType.Systems:
                wellKnownTypeGuid = "AB1D30F3768811D1ADED00C04FD8D5CD";
                break;

            case ObjectsWellKnownType.Computers:
                wellKnownTypeGuid = "AA312825768811D1ADED00C04FD8D5CD";
                break;

            case ObjectsWellKnownType.DeletedObjects:
                wellKnownTypeGuid = "18E2EA80684F11D2B9AA00C04F79F805";
                break;

            case ObjectsWellKnownType.DomainControllers:
                wellKnownTypeGuid = "A361B2FFFFD211D1AA4B00C04FD7D83A";
                break;

            case ObjectsWellKnownType.Infrastructure:
                wellKnownTypeGuid = "2FBAC1870ADE11D297C400C04FD8D5CD";
                break;

            case ObjectsWellKnownType.LostAndFound:
                wellKnownTypeGuid = "AB8153B7768811D1ADED00C04FD8D5CD";
                break;

            default:
                // This exception is caught by the chain overload's catch, so an unsupported type
                // ends as default(T) rather than reaching the public caller.
                throw new NotSupportedException("Well known type:" + wellKnownType.ToString() + " is not supported");
            }

            // "<WKGUID=guid,domainDN>" resolves the domain's well-known container for that GUID
            // without knowing its DN or name in advance.
            using (DirectoryEntry de = new DirectoryEntry(
                searchRootPath + "/<WKGUID=" + wellKnownTypeGuid + "," + domainDN + ">",
                adminUserName, adminPassword.ToManagedString(), AuthenticationTypes.Secure))
            {
                de.RefreshCache(propertiesToLoad);

                string[] propertiesFetched;
                return converter(null, domainInfo, directoryServerBeingUsed, de.Properties, propertiesToLoad, out propertiesFetched);
            }
        }

        /// <summary>
        /// Catalog first, then controller, with no hint. This is the chain
        /// GetWellKnownAdObjectBasicDetails uses, and it returns default(T) when both attempts
        /// throw.
        /// </summary>
        private static T LookupObject<T>(DomainInfo domainInfo, Forest forest, VirtualDomain domain, string domainDN, ObjectsWellKnownType wellKnownType, string[] propertiesToLoad,
            ObjectFromResult<PropertyCollection, T> func, string adminUserName, SecureString adminPassword)
        {
            if (forest != null)
            {
                try
                {
                    using (GlobalCatalog gc = forest.FindGlobalCatalog())
                    {
                        return LookupObject(domainInfo, "GC://" + gc.Name, domainDN, wellKnownType, propertiesToLoad,
                            func, gc.Name, adminUserName, adminPassword);
                    }
                }
                catch
                {
                }
            }
            if (domain != null)
            {
                try
                {
                    using (DomainController dc = domain.FindDomainController())
                    {
                        return LookupObject(domainInfo, "LDAP://" + dc.Name, domainDN, wellKnownType, propertiesToLoad, func,
                            dc.Name, adminUserName, adminPassword);
                    }
                }
                catch
                {
                }
            }

            return default(T);
        }

        /// <summary>
        /// Resolves the forest by SID or name, and the domain when given, checking that the domain
        /// belongs to the forest. It then searches with either the whole forest through a catalog
        /// or the single domain through its controllers.
        /// </summary>
        private static IEnumerable<T> GetAdObjectDetails<T>(string forest, string domain, Guid parentContainerObjectGuid,
            ICollection<KeyValuePair<string, string>> searchByCriteria, string sortyByPropertyName, SortDirection sortDirection, AdObjectTypes objectTypes, bool recursive,
            int skip, int limit, string[] propertiesToFetch, ObjectFromResult<ResultPropertyCollection, T> converter, 
            string adminUserName, SecureString adminPassword, string domainControllerHint)
        {
            // look for the forest containing the object
            Forest forestRef = GetForest(forest);
            // An empty forest argument also lands here, because GetForest returns null for it.
            if (forestRef == null)
            {
                StaticLogHelper<StaticFmaLogBuilder>.TraceErr("ObjectDetailsProvider.GetAdObjectBasicDetails: Failed to find any objects, as the forest '{0}' was not found",
                    forest ?? "<NOT SPECIFIED>");

                throw new ADForestNotFoundException(forest);
            }

            if (string.IsNullOrEmpty(domain))
            {
                // Forest-wide: domainInfo is null, so converters take ForestName from the forest
                // and, for users and machines, the domain from each SID.
                return LookupObjects(null, forestRef, null, parentContainerObjectGuid, searchByCriteria, sortyByPropertyName, sortDirection, objectTypes,
                    recursive, skip, limit, propertiesToFetch,
                    converter, adminUserName, adminPassword, domainControllerHint);
            }
            else
            {
                // now get the domain

                DomainInfo domainInfo = DomainInfo.GetByNetBiosName(domain) ?? DomainInfo.GetByDomainName(domain);

                if (domainInfo == null)
                {
                    StaticLogHelper<StaticFmaLogBuilder>.TraceErr("ObjectDetailsProvider.GetAdObjectBasicDetails: Failed to find any objects, as the domain '{0}' was not found", domain);
                    throw new ADDomainNotFoundException(domain);
                }

                // The forest check is case-insensitive and rejects a domain from another forest
                // before any server is contacted.
                if (!domainInfo.ForestName.Equals(forestRef.Name, StringComparison.OrdinalIgnoreCase))
                {
                    StaticLogHelper<StaticFmaLogBuilder>.TraceErr("ObjectDetailsProvider.GetAdObjectBasicDetails: Failed to find any objects, as the domain '{0}' is not in the requested forest '{1}'",
                        domainInfo.DomainName, forestRef.Name);
                    throw new ADDomainNotFoundException(domain);
                }

                using (VirtualDomain domainRef = domainInfo.GetDomain())
                {
                    // Domain-only: forest is null, so only the domain-controller steps of
                    // LookupObjects run and results carry domainInfo's names.
                    return LookupObjects(domainInfo, null, domainRef, parentContainerObjectGuid, searchByCriteria, sortyByPropertyName, sortDirection, objectTypes,
                        recursive, skip, limit, propertiesToFetch,
                        converter, adminUserName, adminPassword, domainControllerHint);
                }
            }
        }

        /// <summary>
        /// Single-object counterpart of GetAdObjectDetails. It resolves and checks the forest and
        /// domain in the same way, then calls the GUID-bind chain.
        /// </summary>
        private static T GetAdObjectDetail<T>(string forest, string domain, Guid objectGuid, string[] propertiesToFetch,
            ObjectFromResult<PropertyCollection, T> converter, string adminUserName, SecureString adminPassword, string domainControllerHint)
        {
            // look for the forest containing the object
            Forest forestRef = GetForest(forest);
            if (forestRef == null)
            {
                StaticLogHelper<StaticFmaLogBuilder>.TraceErr("ObjectDetailsProvider.GetAdObjectBasicDetails: Failed to find any objects, as the forest '{0}' was not found",
                    forest ?? "<NOT SPECIFIED>");

                throw new ADForestNotFoundException(forest);
            }

            // With no domain, the GUID is bound through the forest's catalogs only; with a domain,
            // only through that domain's controllers.
            if (string.IsNullOrEmpty(domain))
            {
                // lookup Object Container in this forest
                return LookupObject(null, forestRef, null, objectGuid, propertiesToFetch, converter, adminUserName, adminPassword, domainControllerHint);
            }
            else
            {
                // now get the domain

                DomainInfo domainInfo = DomainInfo.GetByNetBiosName(domain) ?? DomainInfo.GetByDomainName(domain);

                if (domainInfo == null)
                {
                    StaticLogHelper<StaticFmaLogBuilder>.TraceErr("ObjectDetailsProvider.GetAdObjectDetail: Failed to find any objects, as the domain '{0}' was not found", domain);
                    throw new ADDomainNotFoundException(domain);
                }

                if (!domainInfo.ForestName.Equals(forestRef.Name, StringComparison.OrdinalIgnoreCase))
                {
                    StaticLogHelper<StaticFmaLogBuilder>.TraceErr("ObjectDetailsProvider.GetAdObjectDetail: Failed to find any object, as the domain '{0}' is not in the requested forest '{1}'",
                        domainInfo.DomainName, forestRef.Name);
                    throw new ADDomainNotFoundException(domain);
                }

                using (VirtualDomain domainRef = domainInfo.GetDomain())
                {
                    return LookupObject(domainInfo, null, domainRef, objectGuid, propertiesToFetch, converter,
                        adminUserName, adminPassword, domainControllerHint);
                }
            }
        }


        #endregion
    }
}
