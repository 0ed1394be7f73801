namespace Obrotro.Fma.Sdk.ActiveDirectory
{
    using Obrotro.Fma.Sdk.ActiveDirectory.Interfaces;
    using Obrotro.Fma.Sdk.Utilities.Logging;
    using System;
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;
    using System.DirectoryServices;
    using System.DirectoryServices.ActiveDirectory;
    using System.Globalization;
    using System.Linq;
    using System.Security.Principal;
    using System.Text;
    using StaticLogHelper = Obrotro.Fma.Sdk.Utilities.Logging.StaticLogHelper<Obrotro.Fma.Sdk.Utilities.StaticFmaLogBuilder>;

    /// <summary>
    /// Execute AD searches to locate FmaObjects
    /// </summary>
    public static class OnPremObjectDetailsProvider
    {
        private static readonly char[] SpecialCharacters = new[] { '*', '(', ')', '\\', (char)0, '/' };

        /// <summary>
        /// Per-query batch size when looking up one or more SIDs
        /// </summary>
        private const int BatchSize = 50;

        /// <summary>
        /// The SID AD property name
        /// </summary>
        private const string ObjectSid = "objectSid";

        /// <summary>
        /// The NetBios AD property name
        /// </summary>
        private const string SamAccountName = "sAMAccountName";

        /// <summary>
        /// The DNS AD property name
        /// </summary>
        private const string Dns = "dNSHostName";

        /// <summary>
        /// The UPN AD property name
        /// </summary>
        private const string Upn = "userPrincipalName";

        /// <summary>
        /// The SPN AD property name
        /// </summary>
        private const string Spn = "servicePrincipalName";

        /// <summary>
        /// The CN (Common Name) AD property name.
        /// </summary>
        private const string CN = "cn";

        /// <summary>
        /// Prefix query for computer objects.
        /// </summary>
        private const string ComputerQueryPrefix = "(&(objectCategory=Computer)";

        /// <summary>
        /// Prefix query for user objects.
        /// </summary>
        private const string UserQueryPrefix = "(&(|(objectCategory=Person)(objectCategory=Group))";

        /// <summary>
        /// Filter query for on-demand lookup of one single user.
        /// </summary>
        private const string OneUserQuery = "(&(|(objectCategory=Person)(objectCategory=Group))({0}={1}))";

        /// <summary>
        /// AD properties we want to fetch when looking for users this can be <see cref="Upn"/>, <see cref="SamAccountName"/> ...
        /// </summary>
        private static readonly string[] UserProperties = new[] {
            CN,
            ObjectSid,
            SamAccountName,
            Upn
        };

        /// <summary>
        /// AD properties we want to fetch when looking for machines this can be <see cref="SamAccountName"/>, <see cref="Dns"/>, <see cref="Spn"/> ...
        /// </summary>
        private static readonly string[] MachineProperties = new[] {
            Dns,
            ObjectSid,
            SamAccountName
        };

        /// <summary>
        /// Initializes this class with the supplied domain settings
        /// </summary>
        /// <param name="settings">Domain settings.</param>
        public static void Initialize(IDomainInfoSettings settings)
        {
            DomainInfo.MaintainDomainInfo(settings);
        }

        /// <summary>
        /// Queries AD for details of multiple users; the user details dictionary will contain one result object per SID
        /// (possibly with all properties set to null in the case when there are no results).
        /// </summary>
        /// <param name="userDetailsBySid">Dictionary to populate with one results per SID</param>
        [ExcludeFromCodeCoverage]
        public static void GetUserDetails(IDictionary<SecurityIdentifier, UserDetails> userDetailsBySid)
        {
            // After the batch lookup, a SID still mapped to null that also appears in
            // possibleLookupFailures gets an empty details object. That object marks the miss as
            // uncertain rather than definite.
            GetDetailsForSIDs<UserDetails>("user/group", userDetailsBySid, UserQueryPrefix, UserProperties, PopulateUserDetails, out HashSet<SecurityIdentifier> possibleLookupFailures);

            foreach (var sid in possibleLookupFailures)
            {
                // An entry that did get details keeps them, even if its SID is also in the failure
                // set.
                if (userDetailsBySid[sid] == null)
                {
                    userDetailsBySid[sid] = new UserDetails { PossibleLookupFailure = true };
                }
            }
        }

        /// <summary>
        /// Queries AD for details of multiple machines
        /// (possibly with all properties set to null in the case when there are no results).
        /// </summary>
        /// <param name="machineDetailsBySid">Dictionary to populate with one results per SID</param>
        [ExcludeFromCodeCoverage]
        public static void GetMachineDetails(IDictionary<SecurityIdentifier, MachineDetails> machineDetailsBySid, string[] properties = null)
        {
            // Callers can narrow or widen what is fetched. objectSid is added later whether or not
            // it is listed.
            if (properties == null)
            {
                properties = MachineProperties;
            }

            GetDetailsForSIDs<MachineDetails>("machine", machineDetailsBySid, ComputerQueryPrefix, properties, PopulateMachineDetails, out HashSet<SecurityIdentifier> possibleLookupFailures);

            foreach (var sid in possibleLookupFailures)
            {
                if (machineDetailsBySid[sid] == null)
                {
                    machineDetailsBySid[sid] = new MachineDetails { PossibleLookupFailure = true };
                }
            }
        }

        /// <summary>
        /// Queries AD for details of one user by name.
        /// </summary>
        /// <param name="name">User name</param>
        /// <param name="sid">User's <see cref="SecurityIdentifier"/></param>
        /// <param name="userDetails">User object details</param>
        /// <returns>True if operation succeeds; False otherwise.</returns>
        [ExcludeFromCodeCoverage]
        public static bool GetUserDetails(string name, out SecurityIdentifier sid, out UserDetails userDetails)
        {
            StaticLogHelper.TraceMsg("GetUserDetails({0}): on demand lookup", name);
            sid = null;
            userDetails = null;

            try
            {
                string domain = null;
                // There are three input forms. DOMAIN\name is searched by sAMAccountName in that
                // domain. name@suffix is searched by UPN across all forests and then across
                // external domains. A bare name is searched by sAMAccountName in the default
                // domain and forest.
                var backslash = name.IndexOf('\\');
                if (backslash >= 0)
                {
                    // Parse UPN with backslash (like ACME\JohnDoe)
                    domain = name.Substring(0, backslash);
                    var properName = name.Substring(backslash + 1);
                    DomainInfo domainInfo = DomainInfo.GetByNetBiosName(domain);
                    // An unknown NetBIOS domain leaves sid and userDetails null, so the method
                    // returns false.
                    if (domainInfo != null)
                    {
                        using (VirtualDomain vdom = domainInfo.GetDomain())
                        {
                            // Passing the domain SID lets GetUser reject or disambiguate matches
                            // from other domains in the forest.
                            LookupUserByName(domainInfo.Forest, vdom, domainInfo.DomainSid, SamAccountName, properName, out sid, out userDetails);
                        }
                    }
                }
                else if (name.IndexOf('@') >= 0)
                {
                    // Parse if UPN with @ (like JohnDoe@ACME.COM)
                    foreach (Forest forest in DomainInfo.GetAllForests())
                    {
                        // Forests are tried in turn, and the first one that yields a SID wins.
                        LookupUserByName(forest, null, null, Upn, name, out sid, out userDetails);
                        if (sid != null)
                        {
                            break;
                        }
                    }

                    // External domains are searched only when no forest produced a match. They
                    // have no forest, so only their domain controllers are queried.
                    if (sid == null)
                    {
                        foreach (var externalDomainInfo in DomainInfo.GetAllExternalDomainInfo())
                        {
                            using (VirtualDomain vdom = externalDomainInfo.GetDomain())
                            {
                                LookupUserByName(null, vdom, null, Upn, name, out sid, out userDetails);
                            }

                            if (sid != null)
                            {
                                break;
                            }
                        }
                    }
                }
                else
                {
                    using (VirtualDomain vdom = DomainInfo.GetDefaultDomainInfo().GetDomain())
                    {
                        LookupUserByName(DomainInfo.GetDefaultForest(), vdom, null, SamAccountName, name, out sid, out userDetails);
                    }
                }

                if (userDetails != null)
                {
                    // User found. Fix SAM name if prefix needed
                    if (userDetails.SamName != null)
                    {
                        // If it was a SAM account name (like JohnDoe) prefix it with the domain to fully qualify it (like ACME\JohnDoe)
                        if (domain == null)
                        {
                            DomainInfo domainInfo = DomainInfo.GetBySid(sid);
                            if (domainInfo != null)
                            {
                                domain = domainInfo.NetBiosName;
                            }
                        }

                        if (domain != null)
                        {
                            // The result has the form ACME\JohnDoe with the domain upper-cased. If
                            // no domain can be determined, SamName is cleared rather than returned
                            // unqualified.
                            userDetails.SamName = domain.ToUpperInvariant() + "\\" + userDetails.SamName;
                        }
                        else
                        {
                            userDetails.SamName = null;
                        }
                    }

                    return true;
                }
                else
                {
                    StaticLogHelper.TraceMsg("GetUserDetails({0}): no details found in AD", name);
                }
            }
            catch (Exception ex)
            {
                StaticLogHelper.TraceErr("ERROR: GetUserDetails({0}) failed: {1}", name, ex.Message);
            }

            return false;
        }

        /// <summary>
        /// Groups the supplied SIDs by the name of the forest containing them.
        /// </summary>
        /// <param name="sids">SIDs to group.</param>
        /// <param name="forestsByName">Forests keyed by forest name.</param>
        /// <param name="domainInfoBySid">SID-to-domain info map for SIDs whose domain is known.</param>
        private static void GetAllContainingForests(IEnumerable<SecurityIdentifier> sids, out IDictionary<string, Forest> forestsByName, out IDictionary<SecurityIdentifier, DomainInfo> domainInfoBySid)
        {
            forestsByName = new Dictionary<string, Forest>();
            domainInfoBySid = new Dictionary<SecurityIdentifier, DomainInfo>();

            foreach (var sid in sids)
            {
                DomainInfo domainInfo = DomainInfo.GetBySid(sid);
                // SIDs whose domain is unknown are left out of both maps, so they are never
                // queried and stay null.
                if (domainInfo != null)
                {
                    // Only the first Forest object seen for each forest name is kept. Later SIDs
                    // in the same forest reuse it.
                    if (!forestsByName.ContainsKey(domainInfo.ForestName))
                    {
                        forestsByName[domainInfo.ForestName] = domainInfo.Forest;
                    }

                    domainInfoBySid[sid] = domainInfo;
                }
            }
        }

        /// <summary>
        /// Groups the supplied SIDs by the name of the domain containing them.
        /// </summary>
        /// <param name="sids">SIDs to group.</param>
        /// <param name="domainInfoByName">Domain info keyed by domain name.</param>
        /// <param name="domainInfoBySid">SID-to-domain info map for SIDs whose domain is known.</param>
        private static void GetAllContainingDomains(IEnumerable<SecurityIdentifier> sids, out IDictionary<string, DomainInfo> domainInfoByName, out IDictionary<SecurityIdentifier, DomainInfo> domainInfoBySid)
        {
            domainInfoByName = new Dictionary<string, DomainInfo>();
            domainInfoBySid = new Dictionary<SecurityIdentifier, DomainInfo>();

            foreach (var sid in sids)
            {
                DomainInfo domainInfo = DomainInfo.GetBySid(sid);
                if (domainInfo != null)
                {
                    // One DomainInfo is kept per domain name. domainInfoBySid still maps every
                    // resolved SID.
                    if (!domainInfoByName.ContainsKey(domainInfo.DomainName))
                    {
                        domainInfoByName[domainInfo.DomainName] = domainInfo;
                    }

                    domainInfoBySid[sid] = domainInfo;
                }
            }
        }

        /// <summary>
        /// Queries AD for details of one or more SIDs.
        /// </summary>
        /// <typeparam name="T">Type of object to query: <see cref="UserDetails"/> or <see cref="MachineDetails"/>.</typeparam>
        /// <param name="sidType">Type of object we are querying (logging only). Cannot be null.</param>
        /// <param name="detailsBySid">Destination. Each SID from the dictionary keys will be queried; the dictionary will be populated with the detailsByid results.</param>
        /// <param name="queryPrefix">In general this is determined by the type of object being queried.</param>
        /// <param name="adProperties">The list of details to return.</param>
        /// <param name="populateDetails">This function completes the query and populate results based on the type of details.</param>
        /// <param name="possibleLookupFailures">Which results lookup failures</param>
        private static void GetDetailsForSIDs<T>(string sidType, IDictionary<SecurityIdentifier, T> detailsBySid, string queryPrefix, string[] adProperties, Action<IList<SearchResultCollection>, IDictionary<SecurityIdentifier, DomainInfo>, IDictionary<SecurityIdentifier, T>> populateDetails, out HashSet<SecurityIdentifier> possibleLookupFailures) where T : class
        {
            if (detailsBySid == null)
            {
                throw new ArgumentNullException(nameof(detailsBySid));
            }

            possibleLookupFailures = new HashSet<SecurityIdentifier>();
            // An empty input returns an empty failure set without any directory access.
            if (detailsBySid.Count == 0)
            {
                return;
            }

            var totalCount = detailsBySid.Count;
            StaticLogHelper.TraceMsg("GetDetailsForSIDs: looking up details for {0} {1} SIDs", totalCount, sidType);

            // First, group the sids by (containing) forest name
            GetAllContainingForests(detailsBySid.Keys, out IDictionary<string, Forest> forestsByName, out IDictionary<SecurityIdentifier, DomainInfo> domainInfoBySid);

            foreach (var kvp in forestsByName)
            {
                IList<SearchResultCollection> resultsList = null;
                try
                {
                    // Query all forests with one query per batch of up to BatchSize SIDs - connect directly to a GC.
                    resultsList = LookupPropertiesInAD(kvp.Key, kvp.Value, queryPrefix, domainInfoBySid, adProperties, possibleLookupFailures);
                    populateDetails(resultsList, domainInfoBySid, detailsBySid);
                }
                finally
                {
                    // Results are disposed even if populateDetails throws.
                    DisposeSearchResults(resultsList);
                }
            }

            // Second, group remaining sids by (containing) domain name, and repeat above process without connecting to GC.
            if (detailsBySid.Values.Contains(null))
            {
                // This query is lazy and is re-evaluated each time it is enumerated. The count on
                // the next line runs before the domain-controller pass, but the use at the end of
                // this block runs after it, when it sees only the SIDs that are still null.
                var remainingSids = detailsBySid.Keys.Where((sid) => detailsBySid[sid] == null);
                StaticLogHelper.TraceMsg("GetDetailsForSIDs: fallback to DCs for {0} of {1} {2} SIDs", remainingSids.Count(), totalCount, sidType);
                // domainInfoBySid is replaced here, so BuildSidQueries and populateDetails in this
                // pass see only the remaining SIDs.
                GetAllContainingDomains(remainingSids, out IDictionary<string, DomainInfo> domainInfoByName, out domainInfoBySid);

                // This set is kept apart from possibleLookupFailures so the final step can tell
                // domain-controller failures from certain misses.
                var fmaObjectsWithNoResults = new HashSet<SecurityIdentifier>();
                foreach (var kvp in domainInfoByName)
                {
                    IList<SearchResultCollection> resultsList = null;
                    try
                    {
                        resultsList = LookupPropertiesInAD(kvp.Key, kvp.Value, queryPrefix, domainInfoBySid, adProperties, fmaObjectsWithNoResults);
                        populateDetails(resultsList, domainInfoBySid, detailsBySid);
                    }
                    finally
                    {
                        DisposeSearchResults(resultsList);
                    }
                }

                // If after going through DC, it is still NULL, then we can be certain they didn't have results
                var certainNullResults = remainingSids.Except(fmaObjectsWithNoResults);
                // The order matters here. Certain misses are removed first, then the
                // domain-controller failures are added. A SID whose catalog query and
                // domain-controller query both failed therefore stays flagged.
                possibleLookupFailures.ExceptWith(certainNullResults);
                possibleLookupFailures.UnionWith(fmaObjectsWithNoResults);
            }
        }

        /// <summary>
        /// Executes one query for each batch of up to BatchSize SIDs.
        /// One scope is specified (but could either be a DomainInfo or Forest). It is possible for
        /// DomainInfo scope to contain other domains so we need to filter out SIDs not part of
        /// the scope for which the query is being executed.
        /// </summary>
        /// <param name="scopeName">Forest or Domain name.</param>
        /// <param name="scope">Forest or domain object returned by Active Directory library.</param>
        /// <param name="queryPrefix">Query prefix which depends on object type being queried for.</param>
        /// <param name="domainInfoBySid">SID-to-domain info map.</param>
        /// <param name="adProperties">AD properties to return</param>
        /// <param name="possibleLookupFailures">Receives the SIDs of the scope when the lookup fails.</param>
        private static IList<SearchResultCollection> LookupPropertiesInAD(string scopeName, object scope, string queryPrefix, IDictionary<SecurityIdentifier, DomainInfo> domainInfoBySid, string[] adProperties, HashSet<SecurityIdentifier> possibleLookupFailures)
        {
            var resultsList = new List<SearchResultCollection>();

            // A Forest scope means a global-catalog search. Anything else is cast to DomainInfo
            // for a domain-controller search.
            var forestScope = scope as Forest;
            var searchingForest = forestScope != null;

            IEnumerable<string> queries = BuildSidQueries(searchingForest, scopeName, queryPrefix, domainInfoBySid, out IList<SecurityIdentifier> sids);

            try
            {
                if (searchingForest)
                {
                    using (GlobalCatalog catalog = forestScope.FindGlobalCatalog())
                    {
                        StaticLogHelper.TraceMsg("LookupPropertiesInAD: Using GC({0})", catalog.Name);
                        using (DirectorySearcher ds = catalog.GetDirectorySearcher())
                        {
                            ExecuteADQueries(ds, adProperties, queries, resultsList);
                        }
                    }
                }
                else
                {
                    using (VirtualDomain domain = ((DomainInfo)scope).GetDomain())
                    {
                        using (DomainController controller = domain.FindDomainController())
                        {
                            StaticLogHelper.TraceMsg("LookupPropertiesInAD: Using DC({0})", controller.Name);
                            using (DirectorySearcher ds = controller.GetDirectorySearcher())
                            {
                                ExecuteADQueries(ds, adProperties, queries, resultsList);
                            }
                        }
                    }
                }
            }
            catch
            {
                // Any failure, such as no reachable catalog or controller, or a search error,
                // flags every SID of this scope. Results from batches that completed before the
                // failure are still returned and populated.
                possibleLookupFailures.UnionWith(sids);
            }

            return resultsList;
        }

        /// <summary>
        /// Performs a list of queries.
        /// </summary>
        /// <param name="ds">Active Directory <see cref="DirectorySearcher"/>; could be a GC or DC search.</param>
        /// <param name="adProperties">AD properties to return</param>
        /// <param name="queries">Query expressions to execute - usually one per batch of up to BatchSize SIDs.</param>
        /// <param name="results">Destination where we accumulate query results <see cref="SearchResult"/>.
        /// The caller needs to dispose the <see cref="SearchResultCollection"/> objects.</param>
        private static void ExecuteADQueries(DirectorySearcher ds, string[] adProperties, IEnumerable<string> queries, ICollection<SearchResultCollection> results)
        {
            // ds is a per-AD source DirectorySearcher (GC or DC) instance
            ds.PropertiesToLoad.Clear();
            ds.PropertiesToLoad.AddRange(adProperties);

            // objectSid is always loaded because the populate step rebuilds each result's SID from
            // it.
            if (!ds.PropertiesToLoad.Contains(ObjectSid))
            {
                ds.PropertiesToLoad.Add(ObjectSid);
            }

            foreach (var query in queries)
            {
                ds.Filter = query;
                // Each FindAll result stays open until the caller disposes it through
                // DisposeSearchResults.
                results.Add(ds.FindAll());
            }
        }

        /// <summary>
        /// Breaks up the list of SIDs/Domains into batches of no more than BatchSize and builds a non-user/group
        /// query (using the supplied <paramref name="queryPrefix"/>) for everything in the specified <paramref name="scopeName"/>.
        /// The resulting list of queries do not perform actual ASD queries as yet - they are simply query expressions.
        /// </summary>
        /// <param name="forestScope">true if <paramref name="scopeName"/> is a forest name; false if it is a domain name.</param>
        /// <param name="scopeName">Forest or domain name; only SIDs in this scope will be used for query expression building.</param>
        /// <param name="queryPrefix">Query prefix which depends on type of object being queried for.</param>
        /// <param name="domainInfoBySid">Map of SIDs to <see cref="DomainInfo"/> objects - expanded to identify which forest or domain the SID belongs to.</param>
        /// <param name="sids">List of SIDs we are going to execute queries for - expanded to add SIDs as we build them (for use by post processing after actual queries).</param>
        /// <returns></returns>
        private static IEnumerable<string> BuildSidQueries(bool forestScope, string scopeName, string queryPrefix, IDictionary<SecurityIdentifier, DomainInfo> domainInfoBySid, out IList<SecurityIdentifier> sids)
        {
            var queryList = new List<string>();
            var octetSidList = new List<string>();
            var octetBuilder = new StringBuilder();
            sids = new List<SecurityIdentifier>();

            foreach (var kvp in domainInfoBySid)
            {
                string containingName = forestScope ? kvp.Value.ForestName : kvp.Value.DomainName;

                // The map can hold SIDs from other forests or domains, so only those in the
                // current scope go into its queries. Names are compared with ordinal,
                // case-sensitive equality.
                if (scopeName != containingName)
                {
                    continue;
                }

                octetSidList.Add(SidToOctetString(kvp.Key, octetBuilder));

                // A query is closed once it holds BatchSize SIDs. For example, 120 SIDs in scope
                // give queries of 50, 50 and 20. The OR filter length therefore grows with the
                // batch size, not with the total number of SIDs.
                if (octetSidList.Count >= BatchSize)
                {
                    queryList.Add(BuildSidQuery(queryPrefix, octetSidList));
                    octetSidList.Clear();
                }

                // Every in-scope SID is recorded, not just those already flushed into a query. If
                // the search throws, all of them can be marked as possible failures.
                sids.Add(kvp.Key);
            }

            // This flushes the final partial batch. An empty scope yields no queries at all.
            if (octetSidList.Count > 0)
            {
                queryList.Add(BuildSidQuery(queryPrefix, octetSidList));
            }

            return queryList;
        }

        /// <summary>
        /// Uses the list of SID octet strings to build a non-user/group query asking for objects with matching
        /// objectSID attribute values. The query is only an expression and no actual query is executed here.
        /// </summary>
        /// <param name="queryPrefix">The non-user/group prefix for this query.</param>
        /// <param name="sidOctetStrings">An OR clause will be built for the list of SIDs here based on the number of octet strings present.</param>
        /// <returns>A query expression (not an actual query).</returns>
        private static string BuildSidQuery(string queryPrefix, ICollection<string> sidOctetStrings)
        {
            var sb = new StringBuilder();

            sb.Append(queryPrefix);
            // The OR wrapper is added only for two or more SIDs. One SID gives
            // prefix(objectSID=\01\05...)), and two give prefix(|(objectSID=..)(objectSID=..))).
            // The last ')' closes the '(&' opened by the prefix.
            if (sidOctetStrings.Count > 1)
            {
                sb.Append("(|");
            }

            foreach (var octet in sidOctetStrings)
            {
                sb.AppendFormat(CultureInfo.InvariantCulture, "(objectSID={0})", octet);
            }

            if (sidOctetStrings.Count > 1)
            {
                sb.Append(')');
            }

            sb.Append(')');

            return sb.ToString();
        }

        /// <summary>
        /// Converts a <see cref="SecurityIdentifier"/> into an octet string with the following format: \2B\A3\19\F5. This
        /// format is required by objectSID queries as a filter.
        /// </summary>
        /// <param name="sid">The sid to convert to an octet string.</param>
        /// <param name="octetBuilder">[in] the string builder used to assemble the octet string; [out] filled with the resulting string.</param>
        /// <returns>The octet string representation of the <paramref name="sid"/></returns>
        private static string SidToOctetString(SecurityIdentifier sid, StringBuilder octetBuilder)
        {
            // The filter matches objectSID against its raw bytes. Each byte is written as a
            // backslash plus two uppercase hex digits, so a byte of 43 becomes \2B.
            var binarySid = new byte[sid.BinaryLength];
            sid.GetBinaryForm(binarySid, 0);

            // The builder is shared across calls and reset here, so the returned string never
            // carries bytes from an earlier SID.
            octetBuilder.Length = 0;
            foreach (var @byte in binarySid)
            {
                octetBuilder.Append('\\');
                octetBuilder.Append(@byte.ToString("X2", CultureInfo.InvariantCulture));
            }

            return octetBuilder.ToString();
        }

        /// <summary>
        /// Explodes each <see cref="SearchResultCollection"/> in <paramref name="resultsList"/> into
        /// SID/value pairs, locates the user SID in <paramref name="userDetailsBySid"/> and adds results into
        /// the <see cref="UserDetails"/> object.
        /// </summary>
        /// <param name="resultsList">Query results.</param>
        /// <param name="domainInfoBySid">SID-to-domain info map (of which we don't use much - just the object-to-SID mapping).</param>
        /// <param name="userDetailsBySid">Destination dictionary to populate with user details.</param>
        private static void PopulateUserDetails(IEnumerable<SearchResultCollection> resultsList, IDictionary<SecurityIdentifier, DomainInfo> domainInfoBySid, IDictionary<SecurityIdentifier, UserDetails> userDetailsBySid)
        {
            foreach (var searchResults in resultsList)
            {
                foreach (SearchResult result in searchResults)
                {
                    // objectSid is always requested by ExecuteADQueries, so index 0 is expected to
                    // be present on every result.
                    var sid = new SecurityIdentifier((byte[])result.Properties[ObjectSid][0], 0);

                    // Only the first result for a SID is kept. A SID that is already populated,
                    // for example from the catalog pass, is not overwritten by the
                    // domain-controller pass.
                    if (userDetailsBySid[sid] == null)
                    {
                        userDetailsBySid[sid] = new UserDetails
                        {
                            SamName = GetSAMName(result, domainInfoBySid[sid]),
                            CommonName = GetProperty(result, CN),
                            PrincipalName = GetProperty(result, Upn)
                        };
                    }
                }
            }
        }

        /// <summary>
        /// Explodes each <see cref="SearchResultCollection"/> in <paramref name="resultsList"/> into
        /// SID/value pairs, locates the user SID in <paramref name="machineDetailsBySid"/> and adds results into
        /// the <see cref="MachineDetails"/> object.
        /// </summary>
        /// <param name="resultsList">Query results.</param>
        /// <param name="domainInfoBySid">SID-to-domain info map (of which we don't use much - just the object-to-SID mapping).</param>
        /// <param name="machineDetailsBySid">Destination dictionary to populate with machine details.</param>
        private static void PopulateMachineDetails(IEnumerable<SearchResultCollection> resultsList, IDictionary<SecurityIdentifier, DomainInfo> domainInfoBySid, IDictionary<SecurityIdentifier, MachineDetails> machineDetailsBySid)
        {
            foreach (var searchResults in resultsList)
            {
                foreach (SearchResult result in searchResults)
                {
                    var sid = new SecurityIdentifier((byte[])result.Properties[ObjectSid][0], 0);
                    if (machineDetailsBySid[sid] == null)
                    {
                        machineDetailsBySid[sid] = new MachineDetails
                        {
                            Sid = sid,
                            SamName = GetSAMName(result, domainInfoBySid[sid]),
                            DnsName = GetProperty(result, Dns),
                            ServicePrincipalNames = GetPropertyList(result, Spn),
                        };
                    }
                }
            }
        }

        /// <summary>
        /// Queries AD for user details matching the supplied <paramref name="name"/>.
        /// </summary>
        [ExcludeFromCodeCoverage]
        private static void LookupUserByName(Forest forest, VirtualDomain domain, SecurityIdentifier domainSid, string propertyName, string name, out SecurityIdentifier userSid, out UserDetails userDetails)
        {
            userSid = null;
            userDetails = null;

            // The global catalog is tried first. Any exception there is swallowed and falls
            // through to the domain controller when one is given.
            if (forest != null)
            {
                // Lookup in GC
                try
                {
                    using (GlobalCatalog catalog = forest.FindGlobalCatalog())
                    {
                        StaticLogHelper.TraceMsg("LookupUserByName({0}): Trying GC({1})", name, catalog.Name);
                        using (DirectorySearcher ds = catalog.GetDirectorySearcher())
                        {
                            LookupUserByName(ds, domainSid, propertyName, name, out userSid, out userDetails);
                        }
                    }
                }
                catch
                {
                    userSid = null;
                    userDetails = null;
                }
            }

            // The domain controller is tried only if the catalog found nothing or failed. If
            // forest and domain are both null, nothing is searched.
            if (userSid == null && domain != null)
            {
                // Lookup in DC
                try
                {
                    using (DomainController controller = domain.FindDomainController())
                    {
                        StaticLogHelper.TraceMsg("LookupUserByName({0}): Trying DC({1})", name, controller.Name);
                        using (DirectorySearcher ds = controller.GetDirectorySearcher())
                        {
                            LookupUserByName(ds, domainSid, propertyName, name, out userSid, out userDetails);
                        }
                    }
                }
                catch
                {
                    userSid = null;
                    userDetails = null;
                }
            }
        }

        private static void LookupUserByName(DirectorySearcher ds, SecurityIdentifier domainSid, string propertyName, string name, out SecurityIdentifier userSid, out UserDetails userDetails)
        {
            userSid = null;
            userDetails = null;

            // This adds to whatever PropertiesToLoad already holds. Each searcher here is freshly
            // created by the caller.
            ds.PropertiesToLoad.AddRange(UserProperties);

            // Make sure name doesn't contain any special characters. As per the spec, they must be escaped.
            // Otherwise, GetDirectorySearcher will throw an exception.
            name = EscapeSpecialCharacters(name);
            ds.Filter = string.Format(CultureInfo.InvariantCulture, OneUserQuery, propertyName, name);

            using (var results = ds.FindAll())
            {
                if (GetUser(results, domainSid, out SearchResult searchResult, out userSid))
                {
                    userDetails = new UserDetails
                    {
                        SamName = GetProperty(searchResult, SamAccountName),
                        PrincipalName = GetProperty(searchResult, Upn),
                        CommonName = GetProperty(searchResult, CN)
                    };
                }
            }
        }

        /// <summary>
        /// Escapes the special characters when used on a query.
        /// </summary>
        /// <param name="name"></param>
        /// <remarks>Special characters are defined by https://tools.ietf.org/html/rfc4514#section-2.4 </remarks>
        /// <returns></returns>
        private static string EscapeSpecialCharacters(string name)
        {
            // This is a fast path: names with no special character are returned unchanged without
            // allocating.
            if (name.IndexOfAny(SpecialCharacters) < 0)
            {
                return name;
            }

            var sb = new StringBuilder();
            foreach (char c in name)
            {
                switch (c)
                {
                    // Each special character becomes a backslash plus two hex digits, so "a*b"
                    // becomes "a\2ab".
                    case '*':
                        sb.Append("\\2a");
                        break;
                    case '(':
                        sb.Append("\\28");
                        break;
                    case ')':
                        sb.Append("\\29");
                        break;
                    case '\\':
                        sb.Append("\\5c");
                        break;
                    case '\0':
                        sb.Append("\\00");
                        break;
                    case '/':
                        sb.Append("\\2f");
                        break;
                    default:
                        sb.Append(c);
                        break;
                }
            }

            return sb.ToString();
        }

        /// <summary>
        /// If the SAM name property was available, pre-pends <paramref name="domainInfo"/>.NetBiosName to its value.
        /// </summary>
        /// <param name="result">Result from AD query block.</param>
        /// <param name="domainInfo">Domain for the object a query is being performed for (in the case of search - the user/group being looked up).</param>
        /// <returns>Domain\\SamName if SAM name available in <paramref name="result"/>; null otherwise.</returns>
        private static string GetSAMName(SearchResult result, DomainInfo domainInfo)
        {
            string samName = null;
            var netBiosName = domainInfo.NetBiosName;

            // Without a NetBIOS name the result is null rather than a bare account name.
            if (netBiosName != null)
            {
                var name = GetProperty(result, SamAccountName);
                if (name != null)
                {
                    samName = netBiosName + "\\" + name;
                }
            }

            return samName;
        }

        /// <summary>
        /// Fetch the <paramref name="name"/> AD property from <paramref name="result"/>.
        /// </summary>
        /// <param name="result">The <see cref="SearchResult"/> query result from which to pull the property values.</param>
        /// <param name="name">Name of the property to get.</param>
        /// <returns>The property value or null if doesn't exist.</returns>
        private static string GetProperty(SearchResult result, string name)
        {
            return GetPropertyObject(result, name)?.ToString();
        }

        /// <summary>
        /// Queries AD for an AD property whose value is a list of strings.
        /// </summary>
        /// <param name="result">The <see cref="SearchResult"/> query result from which to pull the property values.</param>
        /// <param name="name">Name of the property to get.</param>
        /// <returns>The property value or null if doesn't exist.</returns>
        private static string[] GetPropertyList(SearchResult result, string name)
        {
            // A missing or empty attribute yields null, not an empty array.
            if (result.Properties[name] == null || result.Properties[name].Count <= 0)
            {
                return null;
            }

            var list = new List<string>();
            foreach (var value in result.Properties[name])
            {
                list.Add(value.ToString());
            }

            return list.ToArray();
        }

        /// <summary>
        /// Gets the first value of an AD property.
        /// </summary>
        /// <param name="result">The <see cref="SearchResult"/> query result from which to pull the property values.</param>
        /// <param name="name">Name of the property to get.</param>
        /// <returns>The property value or null if doesn't exist.</returns>
        private static object GetPropertyObject(SearchResult result, string name)
        {
            // A missing or empty attribute yields null. Only the first value of a multi-valued
            // attribute is returned.
            if (result.Properties[name] == null || result.Properties[name].Count == 0)
            {
                return null;
            }

            return result.Properties[name][0];
        }

        /// <summary>
        /// Explodes the SearchResultCollection into SID/result pairs and picks the single user matching
        /// the expected domain.
        /// </summary>
        /// <param name="searchResults">Query results.</param>
        /// <param name="domainSid">SID of the domain the user must belong to; null if any domain is accepted.</param>
        /// <param name="searchResult">The found result for the user</param>
        /// <param name="userSid">The SID of the found user</param>
        /// <returns>true if we could find a unique search result for a user with a matching SID; false otherwise.</returns>
#pragma warning disable SA1130, SA1123 // Use lambda syntax
        private static bool GetUser(SearchResultCollection searchResults, SecurityIdentifier domainSid, out SearchResult searchResult, out SecurityIdentifier userSid)
        {
            searchResult = null;
            userSid = null;

            var users = new Dictionary<SecurityIdentifier, SearchResult>();
            foreach (SearchResult result in searchResults)
            {
                var valueCollection = result.Properties[ObjectSid];
                // Any result without exactly one objectSid makes the whole lookup fail, even if
                // other results are valid.
                if (valueCollection == null || valueCollection.Count != 1)
                {
                    // ObjectSid not found is unexpected.
                    return false;
                }

                var sid = new SecurityIdentifier((byte[])valueCollection[0], 0);
                // Results are keyed by SID, so duplicate hits for the same object count as one
                // user.
                users[sid] = result;
            }

            // A single match is accepted only if its account domain equals domainSid, when
            // domainSid is given. With no domainSid, exactly one match is required.
            if (users.Count == 1)
            {
                var sid = users.Keys.First();
                if (domainSid != null)
                {
                    // Make sure user is part of expected domain - ignore otherwise.
                    if (sid.AccountDomainSid != domainSid)
                    {
                        return false;
                    }
                }

                searchResult = users[sid];
                userSid = sid;
                return true;
            }
            else if (users.Count > 1 && domainSid != null)
            {
                // Pick the user from the right domain
                foreach (var sid in users.Keys)
                {
                    if (sid.AccountDomainSid == domainSid)
                    {
                        searchResult = users[sid];
                        userSid = sid;
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Disposes the collection of <see cref="SearchResultCollection"/> objects.
        /// </summary>
        /// <param name="resultsList">List of search results to dispose.</param>
        private static void DisposeSearchResults(IEnumerable<SearchResultCollection> resultsList)
        {
            // A null list is allowed because the lookup may throw before any list is assigned.
            if (resultsList != null)
            {
                foreach (var searchResults in resultsList)
                {
                    searchResults.Dispose();
                }
            }
        }
    }
}
