namespace Obrotro.Fma.Sdk.ActiveDirectory
{
    using System;
    using System.Collections.Generic;
    using System.DirectoryServices;
    using System.DirectoryServices.ActiveDirectory;
    using System.Globalization;
    using System.Linq;
    using System.Runtime.Caching;
    using System.Runtime.InteropServices;
    using System.Security.Principal;
    using System.Text;
    using System.Text.RegularExpressions;
    using Obrotro.Fma.Sdk.ActiveDirectory.Interfaces;
    using Obrotro.Fma.Sdk.Utilities;
    using Obrotro.Fma.Sdk.Utilities.Logging;

    /// <summary>
    /// Provides some AD lookups and conversion functions.
    /// </summary>
    public class ActiveDirectoryProvider : IActiveDirectoryProvider
    {
        /// <summary>
        /// Keys live in the process-wide MemoryCache.Default. The class-name prefix keeps them
        /// apart from other users of that cache.
        /// </summary>
        private const string DomainNameKey = "ActiveDirectoryProvider:LocalDomainName";

        private const string PdcIpKey = "ActiveDirectoryProvider:PDCIPAddress";

        /// <summary>
        /// Expiry in minutes for both cached domain values. 60 means one hour.
        /// </summary>
        private const int RefreshIntervalInMinutes = 60;

        /// <summary>
        /// Static and shared by every instance and thread, so all providers share one copy of the
        /// domain name and PDC address.
        /// </summary>
        private static readonly MemoryCache pdcCache = MemoryCache.Default;

        private static readonly string[] ValidMachineProperties = new[] { "dNSHostName", "sAMAccountName", "servicePrincipalName", "objectGuid", "canonicalName", "distinguishedName", "objectSid" };

        private static readonly string[] OnPremDefaultMachineProperties = new[] { "dNSHostName", "sAMAccountName", "servicePrincipalName" };

        private static readonly string[] CloudDefaultMachineProperties = new[] { "dNSHostName", "sAMAccountName", "servicePrincipalName", "objectGuid", "canonicalName", "distinguishedName", "objectSid" };

        /// <summary>
        /// Chosen once, when the type is initialised, from FmaEnv.IsCloud. Later changes to that
        /// flag do not change the default list.
        /// </summary>
        private static readonly string[] DefaultMachineProperties = FmaEnv.IsCloud ? CloudDefaultMachineProperties : OnPremDefaultMachineProperties;

        /// <summary>
        /// Captures everything before the last '/' that is not preceded by a backslash. For
        /// example, "corp.example.com/Computers/HOST1" gives "corp.example.com/Computers". For
        /// "a/b\/c" the escaped slash is skipped and the parent is "a". The pattern needs at least
        /// one unescaped '/', so a bare domain name does not match.
        /// </summary>
        private static readonly Regex CanonicalParentPattern = new Regex(@"(?<parent>.*[^\\])\/.*$");

        /// <summary>
        /// Gets an instance of the active directory provider.
        /// </summary>
        /// <returns>An instance of the active directory provider.</returns>
        public static IActiveDirectoryProvider CreateInstance()
        {
            return new ActiveDirectoryProvider();
        }

        /// <summary>
        /// Finds the dNSHostname, sAMAccountName and servicePrincipalName attributes for a host/computer in AD.
        /// </summary>
        /// <param name="computerSid">The Windows sid for the computer.</param>
        /// <param name="propertiesToFetch">Optional list of attributes to fetch; if not specified, defaults will be applied.</param>
        /// <returns>
        /// A set of the reqested host/computer's dNSHostname, sAMAccountName and servicePrincipalName attributes
        /// </returns>
        /// <exception cref="System.ArgumentNullException">If computerSid is null.</exception>
        /// <exception cref="System.Runtime.InteropServices.COMException">If an AD COM exception occurs.</exception>
        /// <exception cref="Obrotro.Fma.Sdk.ActiveDirectory.Exceptions.ADBindFailureException">If computer object cannot be bound to.</exception>
        /// <exception cref="Obrotro.Fma.Sdk.ActiveDirectory.Exceptions.ADPropertyNullException">If a requested property is not populated.</exception>
        /// <exception cref="Obrotro.Fma.Sdk.ActiveDirectory.Exceptions.ADPropertyValueInvalidException">If a requested property is not in expected format.</exception>
        /// <exception cref="Obrotro.Fma.Sdk.ActiveDirectory.Exceptions.ADPropertyNotFoundException">If a requested property is not found.</exception>
        /// <exception cref="ArgumentNullException">If the computerSid parameter is null.</exception>
        /// <exception cref="System.ArgumentException">If the input has invalid properties.</exception>
        public ComputerAttributes FindAttributesForComputerSid(SecurityIdentifier computerSid, string[] propertiesToFetch = null)
        {
            if (null == computerSid)
            {
                throw new ArgumentNullException("computerSid");
            }

            if (null == propertiesToFetch)
            {
                // The default lists are used as they are and are not checked against
                // ValidMachineProperties. Only caller-supplied lists are validated.
                propertiesToFetch = DefaultMachineProperties;
            }
            else
            {
                propertiesToFetch.CheckForValidProperties(ValidMachineProperties);
            }

            StaticLogHelper<StaticFmaLogBuilder>.TraceEntryExit("FindAttributesForComputerSid entry: SID={0}", computerSid.Value);

            var attributes = BindAndExecute(
                () => BindToObject(computerSid, throwIfNotFound: true, propertiesToCache: propertiesToFetch),
                (adObject) =>
                {
                    // Spns starts empty, so callers always get an array even when no SPN value is
                    // read.
                    var subAttributes = new ComputerAttributes { Spns = Array.Empty<string>() };
                    // The cloud branch reads each attribute only if the bind loaded it, so absent
                    // attributes leave their fields unset. The on-prem branch reads dNSHostName
                    // and sAMAccountName unconditionally, so a missing value there throws.
                    if (FmaEnv.IsCloud)
                    {
                        if (adObject.Properties.Contains("dNSHostName"))
                        {
                            subAttributes.Dns =
                                GetADObjectPropertyValue(adObject, "dNSHostName")
                                    .ToString();
                        }

                        if (adObject.Properties.Contains("sAMAccountName"))
                        {
                            subAttributes.SamAccountName =
                                GetADObjectPropertyValue(adObject, "sAMAccountName")
                                    .ToString();
                        }

                        if (adObject.Properties.Contains("canonicalName"))
                        {
                            subAttributes.CanonicalName =
                                GetADObjectPropertyValue(adObject, "canonicalName")
                                    .ToString();
                        }

                        if (adObject.Properties.Contains("distinguishedName"))
                        {
                            subAttributes.DistinguishedName =
                                GetADObjectPropertyValue(adObject, "distinguishedName")
                                    .ToString();
                        }

                        if (adObject.Properties.Contains("objectGuid"))
                        {
                            subAttributes.Guid =
                                new Guid((byte[])GetADObjectPropertyValue(adObject, "objectGuid"));
                        }

                        if (adObject.Properties.Contains("objectSid"))
                        {
                            // The SID bytes start at offset 0 of the returned array.
                            subAttributes.Sid =
                                new SecurityIdentifier(
                                    (byte[])GetADObjectPropertyValue(adObject, "objectSid"),
                                    0);
                        }

                        if (adObject.Properties.Contains("servicePrincipalName"))
                        {
                            // The value is accepted when it comes back as an object array or a
                            // single string. Otherwise Spns keeps its empty default.
                            if (GetADObjectPropertyValue(adObject, "servicePrincipalName", true) is object[] spns)
                            {
                                subAttributes.Spns =
                                    spns.Select(v => v as string).ToArray();
                            }
                            else if (GetADObjectPropertyValue(adObject, "servicePrincipalName", true) is string spn)
                            {
                                subAttributes.Spns = new[] { spn };
                            }
                        }
                    }
                    else
                    {
                        subAttributes.Dns =
                            GetADObjectPropertyValue(adObject, "dNSHostName")
                                .ToString();
                        subAttributes.SamAccountName =
                            GetADObjectPropertyValue(adObject, "sAMAccountName")
                                .ToString();
                        if (GetADObjectPropertyValue(adObject, "servicePrincipalName", true) is object[] spns)
                        {
                            subAttributes.Spns =
                                spns.Select(v => v as string).ToArray();
                        }
                        else if (GetADObjectPropertyValue(adObject, "servicePrincipalName", true) is string spn)
                        {
                            subAttributes.Spns = new[] { spn };
                        }
                    }

                    return subAttributes;
                },
                computerSid.Value);
            StaticLogHelper<StaticFmaLogBuilder>.TraceEntryExit("FindAttributesForComputerSid exit: SID={0}, DNS={1}, SAM={2}", computerSid.Value, attributes.Dns, attributes.SamAccountName);
            return attributes;
        }

        /// <summary>
        /// Finds the Windows SID for this computer.
        /// </summary>
        /// <returns>The windows SID for this computer.</returns>
        /// <exception cref="Obrotro.Fma.Sdk.ActiveDirectory.Exceptions.ADFailedToGetLocalComputerDNException">If the local SID cannot be determined.</exception>
        /// <exception cref="Obrotro.Fma.Sdk.ActiveDirectory.Exceptions.ADObjectCOMException">If some AD COM issue occurs.</exception>
        /// <exception cref="Obrotro.Fma.Sdk.ActiveDirectory.Exceptions.ADFailedToGetLocalComputerOUException">If the computer OU cannot be determined.</exception>
        public SecurityIdentifier FindThisComputerSid()
        {
            // Resolves the machine DN first and then binds by that DN to read objectSid, so a
            // failure in either step propagates.
            var machineDN = FindThisComputerDN();
            var sid = FindObjectSid(machineDN);
            StaticLogHelper<StaticFmaLogBuilder>.TraceMsg("FindThisComputerSid: DN={0}, SID={1}", machineDN, sid);
            return sid;
        }

        /// <summary>
        /// Finds the Windows DN for this computer.
        /// </summary>
        /// <returns>The Windows DN for this computer.</returns>
        /// <exception cref="Obrotro.Fma.Sdk.ActiveDirectory.Exceptions.ADFailedToGetLocalComputerDNException">If the local DN cannot be determined.</exception>
        public string FindThisComputerDN()
        {
            // A null DN is turned into ADFailedToGetLocalComputerDNException, so callers never
            // receive a null DN from this method.
            var dn = UnsafeNativeMethods.ComputerDN;
            if (dn == null)
            {
                throw new ADFailedToGetLocalComputerDNException();
            }

            return dn;
        }

        /// <summary>
        /// Finds the Windows GUID for the parent OU of this computer.
        /// </summary>
        /// <returns>The Windows GUID for the parent OU of this computer.</returns>
        /// <exception cref="Obrotro.Fma.Sdk.ActiveDirectory.Exceptions.ADFailedToGetLocalComputerDNException">If the local computer's DN cannot be determined.</exception>
        /// <exception cref="Obrotro.Fma.Sdk.ActiveDirectory.Exceptions.ADFailedToGetLocalComputerOUException">If the parent OU of the local computer cannot be determined.</exception>
        public Guid? FindThisComputerParentOU()
        {
            Guid? parentOU = null;
            var computerDN = this.FindThisComputerDN();

            if (null != computerDN)
            {
                StaticLogHelper<StaticFmaLogBuilder>.TraceMsg("FindThisComputerParentOU found DN: {0}", computerDN);
                // Binds with a plain serverless LDAP path, without the fallback chain used by
                // BindToADObject.
                using (var adObject = new DirectoryEntry("LDAP://" + computerDN))
                {
                    if (null != adObject.Parent)
                    {
                        parentOU = adObject.Parent.Guid;
                        StaticLogHelper<StaticFmaLogBuilder>.TraceMsg("Parent GUID found: {0}", parentOU.ToString());
                    }
                }
            }

            return parentOU;
        }

        /// <summary>
        /// Finds the windows sID for an AD object by its DN.
        /// </summary>
        /// <param name="objectDN">The AD object's distinguished name.</param>
        /// <returns>The object's Windows SID.</returns>
        /// <exception cref="System.ArgumentNullException">If the objectDN parameter is null.</exception>
        /// <exception cref="System.Runtime.InteropServices.COMException">If an AD COM exception occurs.</exception>
        /// <exception cref="Obrotro.Fma.Sdk.ActiveDirectory.Exceptions.ADBindFailureException">If the object cannot be bound to.</exception>
        /// <exception cref="Obrotro.Fma.Sdk.ActiveDirectory.Exceptions.ADPropertyNullException">If a requested property is not populated.</exception>
        /// <exception cref="Obrotro.Fma.Sdk.ActiveDirectory.Exceptions.ADPropertyValueInvalidException">If a requested property is not in expected format.</exception>
        /// <exception cref="Obrotro.Fma.Sdk.ActiveDirectory.Exceptions.ADPropertyNotFoundException">If a requested property is not found.</exception>
        public SecurityIdentifier FindObjectSid(string objectDN)
        {
            StaticLogHelper<StaticFmaLogBuilder>.TraceEntryExit("FindObjectSid entry: DN={0}", objectDN);
            // The objectSid value is cast with "as byte[]" and read from offset 0.
            var sid =
                new SecurityIdentifier(
                    BindAndExecute(
                        () => BindToObject(objectDN: objectDN, throwIfNotFound: true, propertiesToCache: new[] { "objectSid" }),
                        o => GetADObjectPropertyValue(o, "objectSid"),
                        objectDN) as byte[],
                    0);
            StaticLogHelper<StaticFmaLogBuilder>.TraceMsg("FindObjectSid exit: DN={0}, SID={1}", objectDN, sid.Value);
            return sid;
        }

        /// <summary>
        /// Find object guid string.
        /// </summary>
        /// <param name="objectDN">The dn of the object to find, not null.</param>
        /// <returns>The object guid string.</returns>
        public string FindObjectGuid(string objectDN)
        {
            StaticLogHelper<StaticFmaLogBuilder>.TraceEntryExit("FindObjectGuid entry: DN={0}", objectDN);
            var objectGuid =
                BindAndExecute(
                    () => BindToObject(objectDN: objectDN, throwIfNotFound: true, propertiesToCache: new[] { "objectGuid" }),
                    o => o.Guid.ToString(),
                    objectDN);
            StaticLogHelper<StaticFmaLogBuilder>.TraceEntryExit("FindObjectGuid exit: DN={0}, Guid={1}", objectDN, objectGuid);
            return objectGuid;
        }

        /// <summary>
        /// Find object dn string.
        /// </summary>
        /// <param name="objectGuid">The guid of the object to find, not null.</param>
        /// <returns>The object dn string.</returns>
        public string FindObjectDN(string objectGuid)
        {
            StaticLogHelper<StaticFmaLogBuilder>.TraceEntryExit("FindObjectDN entry: Guid={0}", objectGuid);
            var objectDN =
                BindAndExecute(
                    () => BindToObject(objectGuid: new Guid(objectGuid), throwIfNotFound: true, propertiesToCache: new[] { "distinguishedName" }),
                    o => GetADObjectPropertyValue(o, "distinguishedName").ToString(),
                    objectGuid);
            StaticLogHelper<StaticFmaLogBuilder>.TraceEntryExit("FindObjectDN exit: Guid={0}, DN={1}", objectGuid, objectDN);
            return objectDN;
        }

        /// <summary>
        /// Finds the object's canonical name from the supplied distinguished name.
        /// </summary>
        /// <param name="objectDN">The AD object's distinguished name.</param>
        /// <returns>The object's Canonical Name from AD.</returns>
        /// <exception cref="System.ArgumentNullException">If the objectDN is null.</exception>
        /// <exception cref="System.Runtime.InteropServices.COMException">If an AD COM exception occurs.</exception>
        /// <exception cref="Obrotro.Fma.Sdk.ActiveDirectory.Exceptions.ADBindFailureException">If the object cannot be bound to.</exception>
        /// <exception cref="Obrotro.Fma.Sdk.ActiveDirectory.Exceptions.ADPropertyNullException">If a requested property is not populated.</exception>
        /// <exception cref="Obrotro.Fma.Sdk.ActiveDirectory.Exceptions.ADPropertyValueInvalidException">If a requested property is not in expected format.</exception>
        /// <exception cref="Obrotro.Fma.Sdk.ActiveDirectory.Exceptions.ADPropertyNotFoundException">If a requested property is not found.</exception>
        public string FindObjectCanonicalName(string objectDN)
        {
            StaticLogHelper<StaticFmaLogBuilder>.TraceEntryExit("FindObjectCanonicalName entry: DN={0}", objectDN);
            var cn =
                BindAndExecute(
                    () => BindToObject(objectDN: objectDN, throwIfNotFound: true, propertiesToCache: new[] { "canonicalName" }),
                    o => GetADObjectPropertyValue(o, "canonicalName").ToString(),
                    objectDN);
            StaticLogHelper<StaticFmaLogBuilder>.TraceEntryExit("FindObjectCanonicalName exit: DN={0}, CanonicalName={1}", objectDN, cn);
            return cn;
        }

        /// <summary>
        /// Finds the object's container's canonical name from the supplied sid.
        /// </summary>
        /// <param name="objectSid">The AD object for which the container's canonical name needs to be returned.</param>
        /// <returns>The container's Canonical Name for the object from AD.</returns>
        /// <exception cref="ADFailedToGetParentCanonicalNameException">If a requested computer's canonical name is not in expected format.</exception>
        public string FindParentCanonicalName(SecurityIdentifier objectSid)
        {
            StaticLogHelper<StaticFmaLogBuilder>.TraceEntryExit("FindContainerCanonicalName entry: SID={0}", objectSid.Value);

            var objectCanonicalName =
                BindAndExecute(
                    () => this.BindToObject(objectSid: objectSid, throwIfNotFound: true, propertiesToCache: new[] { "canonicalName" }),
                    (o) => GetADObjectPropertyValue(o, "canonicalName").ToString(),
                    objectSid.Value);

            try
            {
                // Any failure while matching is wrapped with the SID and the full canonical name,
                // so the caller sees a single exception type.
                var matches = CanonicalParentPattern.Match(objectCanonicalName);
                if (matches.Success)
                {
                    var containerCanonicalName = matches.Groups["parent"].Value;
                    if (!string.IsNullOrEmpty(containerCanonicalName))
                    {
                        StaticLogHelper<StaticFmaLogBuilder>.TraceEntryExit("FindContainerCanonicalName exit: SID={0}, CanonicalName=(Object={1}, Parent={2}), ", objectSid.Value, objectCanonicalName, containerCanonicalName);
                        return containerCanonicalName;
                    }
                }
            }
            catch (Exception ex)
            {
                throw new ADFailedToGetParentCanonicalNameException(objectSid.Value, objectCanonicalName, ex);
            }

            // Reached when the pattern does not match or the captured parent is empty, such as a
            // canonical name with no unescaped '/'.
            throw new ADFailedToGetParentCanonicalNameException(objectSid.Value, objectCanonicalName);
        }

        /// <summary>
        /// Binds to an AD object.
        /// </summary>
        /// <param name="objectDN">The DN of the AD object.</param>
        /// <param name="throwIfNotFound">Optional indicator to throw if object cannot be found. Default value is false.</param>
        /// <param name="propertiesToCache">Optional list of properties to cache, or all if not provided.</param>
        /// <returns>The AD object entry for the specified DN, null if not found and flag requests to not throw.</returns>
        /// <exception cref="System.ArgumentNullException">If the objectDN parameter is null.</exception>
        public DirectoryEntry BindToObject(string objectDN, bool throwIfNotFound = false, string[] propertiesToCache = null)
        {
            if (null != objectDN)
            {
                return BindToADObject(objectDN, throwIfNotFound, propertiesToCache);
            }

            throw new ArgumentNullException("objectDN");
        }

        /// <summary>
        /// Binds to an AD object.
        /// </summary>
        /// <param name="objectGuid">The GUID of the AD object.</param>
        /// <param name="throwIfNotFound">Optional indicator to throw if object cannot be found. Default value is false.</param>
        /// <param name="propertiesToCache">Optional list of properties to cache, or all if not provided.</param>
        /// <returns>The AD object entry for the specified GUID, null if not found and flag requests to not throw.</returns>
        public DirectoryEntry BindToObject(Guid objectGuid, bool throwIfNotFound = false, string[] propertiesToCache = null)
        {
            // Format "D" writes the GUID as 32 hex digits in hyphenated groups, giving a path like
            // "<GUID=xxxxxxxx-xxxx-xxxx-xxxx-xxxxxxxxxxxx>".
            return BindToADObject($"<GUID={objectGuid.ToString("D")}>", throwIfNotFound, propertiesToCache);
        }

        /// <summary>
        /// Binds to an AD object.
        /// </summary>
        /// <param name="objectSid">The SID of the AD object.</param>
        /// <param name="throwIfNotFound">Optional indicator to throw if object cannot be found. Default value is false.</param>
        /// <param name="propertiesToCache">Optional list of properties to cache, or all if not provided.</param>
        /// <returns>The AD object entry for the specified SID, null if not found and flag requests to not throw.</returns>
        /// <exception cref="System.ArgumentNullException">If the objectSid parameter is null.</exception>
        public DirectoryEntry BindToObject(SecurityIdentifier objectSid, bool throwIfNotFound = false, string[] propertiesToCache = null)
        {
            if (null == objectSid)
            {
                throw new ArgumentNullException("objectSid");
            }

            // Passes the SID on as well, so that BindToADObject can fall back to the global
            // catalog and the owning domain.
            return BindToADObject($"<SID={BuildOctetString(objectSid)}>", throwIfNotFound, propertiesToCache, objectSid);
        }

        /// <summary>
        /// Populates user account details for a list of users (as SIDs).
        /// </summary>
        /// <param name="userDetailsLookup">A dictionary of user sid -> details to populate. Only the name field is required.  The dictionary to populate must not be null.</param>
        /// <exception cref="ADInternalException">If an internal lookup error occurs.</exception>
        /// <exception cref="Obrotro.Fma.Sdk.ActiveDirectory.Exceptions.ADPropertyNullException">If a property of the retrieved SearchResult is null.</exception>
        /// <exception cref="Obrotro.Fma.Sdk.ActiveDirectory.Exceptions.ADPropertyNotFoundException">If a requested property is not found.</exception>
        /// <exception cref="Obrotro.Fma.Sdk.ActiveDirectory.Exceptions.ADPropertyValueInvalidException">If a requested property is not in the expected format.</exception>
        /// <exception cref="System.Security.Principal.IdentityNotMappedException">For when name cannot be mapped to sid.</exception>
        public void PopulateUserDetails(IDictionary<SecurityIdentifier, UserDetails> userDetailsLookup)
        {
            // Dispatches on FmaEnv.IsCloud. The dictionary is filled in place by the chosen
            // provider.
            if (FmaEnv.IsCloud)
            {
                CloudObjectDetailsProvider.GetUserDetails(userDetailsLookup);
            }
            else
            {
                OnPremObjectDetailsProvider.GetUserDetails(userDetailsLookup);
            }
        }

        /// <summary>
        /// Populates machine account details for a list of machines (as SIDs). Machines are expected to exist in ActiveDirectory.
        /// </summary>
        /// <param name="machineDetailsLookup">A dictionary of machine sid -> details to populate. Only the name field is required.  The dictionary to populate must not be null.</param>
        /// <exception cref="ADInternalException">If an internal lookup error occurs.</exception>
        /// <exception cref="Obrotro.Fma.Sdk.ActiveDirectory.Exceptions.ADPropertyNullException">If a property of the retrieved SearchResult is null.</exception>
        /// <exception cref="Obrotro.Fma.Sdk.ActiveDirectory.Exceptions.ADPropertyNotFoundException">If a requested property is not found.</exception>
        /// <exception cref="Obrotro.Fma.Sdk.ActiveDirectory.Exceptions.ADPropertyValueInvalidException">If a requested property is not in the expected format.</exception>
        /// <exception cref="System.Security.Principal.IdentityNotMappedException">For when name cannot be mapped to sid.</exception>
        public void PopulateMachineDetails(IDictionary<SecurityIdentifier, MachineDetails> machineDetailsLookup)
        {
            if (FmaEnv.IsCloud)
            {
                CloudObjectDetailsProvider.GetMachineDetails(machineDetailsLookup);
            }
            else
            {
                OnPremObjectDetailsProvider.GetMachineDetails(machineDetailsLookup, null);
            }
        }

        /// <summary>
        /// Gets account details for a user.
        /// </summary>
        /// <param name="name">User name, not Null.</param>
        /// <param name="sid">The SecurityIdentifier fetched.</param>
        /// <param name="userDetails">The UserDetails struct fetched which has HasPassword/IsDisabled/OU.</param>
        /// <returns>True if found, false if not.</returns>
        public bool GetUserDetails(string name, out SecurityIdentifier sid, out UserDetails userDetails)
        {
            if (!FmaEnv.IsCloud)
            {
                return OnPremObjectDetailsProvider.GetUserDetails(name, out sid, out userDetails);
            }

            return CloudObjectDetailsProvider.GetUserDetails(name, out sid, out userDetails);
        }

        /// <summary>
        /// This method determines whether or not the supplied SID refers to a User account.
        /// </summary>
        /// <param name="sid">The security identifier to be checked.</param>
        /// <param name="isUser">Output parameter. This will either be true or false.</param>
        /// <returns>Returns true upon successful execution of the function, returns false if it cannot determine it.</returns>
        public bool IsUserAccount(SecurityIdentifier sid, out bool isUser)
        {
            return UnsafeNativeMethods.IsUserAccount(sid, out isUser);
        }

        /// <summary>
        /// Brackets a bare IPv6 literal so that it can sit in front of "/id" in an LDAP path. For
        /// example, "fe80::1" becomes "[fe80::1]". An IPv4 address has no colons, and an address
        /// already containing '[' has more than one but is skipped, so both are returned unchanged.
        /// The address must not be null.
        /// </summary>
        private static string WrapIPv6(string ipAddress)
        {
            if (ipAddress.Count(c => c == ':') > 1 &&
                ipAddress.IndexOf('[') == -1)
            {
                ipAddress = $"[{ipAddress}]";
            }

            return ipAddress;
        }

        /// <summary>
        /// Tries the bind paths in a fixed order and stops at the first that succeeds: the default
        /// serverless bind, then the cached PDC address, then the local domain name, and then, only
        /// when a SID is supplied, the forest global catalog and the SID's own domain. Returns null
        /// on total failure unless throwIfNotFound is set, in which case it throws
        /// ADBindFailureException with the escaped id.
        /// </summary>
        private static DirectoryEntry BindToADObject(string id, bool throwIfNotFound, string[] propertiesToCache = null, SecurityIdentifier sid = null)
        {
            StaticLogHelper<StaticFmaLogBuilder>.TraceEntryExit("BindToADObject entry: id={0}, throwIfNotFound={1}, propertiesToCache={2}, sid={3}", id, throwIfNotFound, propertiesToCache != null ? string.Join(",", propertiesToCache) : "<all>", sid);
            if (null == id)
            {
                throw new ArgumentNullException("id");
            }

            // Escapes every '/' in the id, because in an ADsPath an unescaped '/' would be read as
            // the separator between server and object name. A DN such as "CN=a/b,DC=x" becomes
            // "CN=a\/b,DC=x". This is done once, before any path is built, so every fallback path
            // below uses the escaped form.
            id = id.Replace("/", "\\/");
            var path = string.Format(CultureInfo.InvariantCulture, "{0}{1}", "LDAP://", id);

            // Try default first.
            var result = TryBindToADObjectPath("default", path, propertiesToCache);

            // If that fails, perhaps search applicable pdc / local domain
            if (null == result)
            {
                // Only fetched after the default bind fails, so the domain lookup and its cache
                // are untouched on the common path. Either output may come back null or empty if
                // the domain cannot be read, and each step below checks for that.
                GetCachedComputerDomainNameAndPDCIpAddress(out var localDomainName, out var pdcIpAddress);

                // PDC specific first.
                if (!string.IsNullOrEmpty(pdcIpAddress))
                {
                    path = string.Format(CultureInfo.InvariantCulture, "{0}{1}/{2}", "LDAP://", pdcIpAddress, id);
                    result = TryBindToADObjectPath("PDC specific", path, propertiesToCache);
                }

                // PDC not available, try local domain.
                if (null == result &&
                    !string.IsNullOrEmpty(localDomainName))
                {
                    path = string.Format(CultureInfo.InvariantCulture, "{0}{1}/{2}", "LDAP://", localDomainName, id);
                    result = TryBindToADObjectPath("local domain specific", path, propertiesToCache);
                }
            }

            // If that fails, and if a SID is specified, look in the forest's global catalog and then the SID's domain.
            if (null == result && sid != null)
            {
                var forest = DomainInfo.GetForestFromSid(sid);

                if (null != forest)
                {
                    try
                    {
                        // Reading forest and root domain names can itself hit the directory and
                        // throw. Any failure is swallowed here so that logging cannot stop the
                        // global catalog attempt.
                        StaticLogHelper<StaticFmaLogBuilder>.TraceMsg("BindToADObject: forest Name {0}, RootDomain {1}", forest.Name, forest.RootDomain.Name);
                    }
                    catch (Exception)
                    {
                    }

                    path = string.Format(CultureInfo.InvariantCulture, "{0}{1}/{2}", "GC://", forest.Name, id);
                    result = TryBindToADObjectPath("forest global cache specific", path, propertiesToCache);
                }

                // try domain binding
                if (null == result)
                {
                    var domain = DomainInfo.GetBySid(sid);

                    if (null != domain)
                    {
                        StaticLogHelper<StaticFmaLogBuilder>.TraceMsg("BindToADObject: domain Name {0}, ", domain.DomainName);
                        path = string.Format(CultureInfo.InvariantCulture, "{0}{1}/{2}", "LDAP://", domain.DomainName, id);
                        result = TryBindToADObjectPath("domain global cache specific", path, propertiesToCache);
                    }
                }
            }

            if (result != null)
            {
                StaticLogHelper<StaticFmaLogBuilder>.TraceEntryExit("BindToADObject exit: succeeded");
            }
            else
            {
                StaticLogHelper<StaticFmaLogBuilder>.TraceEntryExit("BindToADObject exit: failed");
                if (throwIfNotFound)
                {
                    throw new ADBindFailureException(id);
                }
            }

            return result;
        }

        /// <summary>
        /// Never throws. Any exception from binding or loading the cache is logged and turns into a
        /// null return, which is what lets BindToADObject move on to the next path.
        /// </summary>
        private static DirectoryEntry TryBindToADObjectPath(string traceType, string path, string[] propertiesToCache)
        {
            DirectoryEntry result = null;
            try
            {
                // Constructing a DirectoryEntry does not contact the directory. The RefreshCache
                // call below forces the bind, so a bad path throws inside this try rather than
                // later in the caller.
                result = new DirectoryEntry(path);

                if (null != propertiesToCache)
                {
                    // Loads only the named attributes. Any attribute read later that is not in
                    // this list is not in the cache, and Properties.Contains reports it as absent.
                    result.RefreshCache(propertiesToCache);
                }
                else
                {
                    result.RefreshCache();
                }

                StaticLogHelper<StaticFmaLogBuilder>.TraceMsg("TryBind succeeded: path={0}, type={1}", path, traceType);
            }
            catch (Exception ex)
            {
                StaticLogHelper<StaticFmaLogBuilder>.TraceErr("TryBind failed: path={0}, type={1}: {2}", path, traceType, ex.Message);

                // We're determining the "correct" domain through trial and error here.  That being the case,
                // we'll ignore binding exceptions since we assume that we'll ultimately be unable to find the
                // point of failure once we scan all the domains.
                if (null != result)
                {
                    try
                    {
                        result.Dispose();
                    }
                    catch (Exception ex2)
                    {
                        StaticLogHelper<StaticFmaLogBuilder>.TraceErr("TryBind Dispose error {0}", ex2);
                    }

                    result = null;
                }
            }

            return result;
        }

        /// <summary>
        /// When allowNullValue is true, a property that is present but holds a null Value is
        /// returned as null rather than treated as an error. A property that is absent still throws
        /// ADPropertyNotFoundException from GetADObjectProperty.
        /// </summary>
        private static object GetADObjectPropertyValue(DirectoryEntry adObject, string propertyName, bool allowNullValue = false)
        {
            var adProperty = GetADObjectProperty(adObject, propertyName);

            // For some reason 'servicePrincipalName' property is showing Value == null but adProperty != null.
            var value = adProperty.Value;
            if (allowNullValue ||
                value != null)
            {
                return value;
            }

            throw new ADPropertyNullException(adObject.Name, propertyName);
        }

        /// <summary>
        /// Throws ADPropertyNotFoundException when the attribute was not loaded into the entry's
        /// cache. That includes an attribute left out of the propertiesToCache list used for the
        /// bind.
        /// </summary>
        private static PropertyValueCollection GetADObjectProperty(DirectoryEntry adObject, string propertyName)
        {
            if (null == adObject)
            {
                throw new ArgumentNullException("adObject");
            }

            if (null == propertyName)
            {
                throw new ArgumentNullException("propertyName");
            }

            if (adObject.Properties.Contains(propertyName))
            {
                return adObject.Properties[propertyName];
            }

            throw new ADPropertyNotFoundException(adObject.Name, propertyName);
        }

        /// <summary>
        /// Binds, runs the operation on the entry, and then disposes it. The operation must
        /// therefore return only plain values such as strings, byte arrays or GUIDs, and nothing
        /// that still needs the entry. COM errors are wrapped in ADObjectCOMException with the
        /// object id, and every other exception is logged and rethrown unchanged.
        /// </summary>
        private static TOpOut BindAndExecute<TOpOut>(
            Func<DirectoryEntry> bindingMethod,
            Func<DirectoryEntry, TOpOut> operation,
            string objectIdForTracing)
        {
            StaticLogHelper<StaticFmaLogBuilder>.TraceEntryExit("BindToADObjectAndExecute entry: objectId={0}", objectIdForTracing);

            try
            {
                if (null == bindingMethod)
                {
                    throw new ArgumentNullException("bindingMethod");
                }

                if (null == operation)
                {
                    throw new ArgumentNullException("operation");
                }

                // The entry is disposed even when the operation throws. A null entry from a
                // non-throwing bind reaches the operation as null.
                using (var adObject = bindingMethod())
                {
                    return operation(adObject);
                }
            }
            catch (COMException com)
            {
                StaticLogHelper<StaticFmaLogBuilder>.TraceMsg("BindToADObjectAndExecute exception: {0}", com);
                throw new ADObjectCOMException(objectIdForTracing, com);
            }
            catch (Exception ex)
            {
                StaticLogHelper<StaticFmaLogBuilder>.TraceMsg("BindToADObjectAndExecute exception: {0}", ex);
                // A bare "throw" keeps the original stack trace and exception type, so the typed
                // AD exceptions reach callers as they are.
                throw;
            }
        }

        /// <summary>
        /// Turns the binary SID into two uppercase hex digits per byte, with no separators, for the
        /// "&lt;SID=...&gt;" bind syntax. A byte of 1 becomes "01" and a byte of 21 becomes "15".
        /// The invariant culture keeps the output the same on every machine locale.
        /// </summary>
        private static string BuildOctetString(SecurityIdentifier theId)
        {
            byte[] octetPath = new byte[theId.BinaryLength];
            theId.GetBinaryForm(octetPath, 0);

            StringBuilder result = new StringBuilder();
            for (int i = 0; i < octetPath.Length; i++)
            {
                result.Append(octetPath[i].ToString("X2", CultureInfo.InvariantCulture));
            }

            return result.ToString();
        }

        /// <summary>
        /// Returns cached values when both are present. If either is missing or empty, it asks for
        /// the computer's domain again and fills both. On failure the outputs keep whatever the
        /// cache held, which may be null, and nothing is thrown.
        /// </summary>
        private static void GetCachedComputerDomainNameAndPDCIpAddress(out string localDomainName, out string pdcIpAddress)
        {
            localDomainName = pdcCache.Get(DomainNameKey) as string;
            pdcIpAddress = pdcCache.Get(PdcIpKey) as string;

            if (string.IsNullOrEmpty(localDomainName) || string.IsNullOrEmpty(pdcIpAddress))
            {
                try
                {
                    using (var computerDomain = Domain.GetComputerDomain())
                    {
                        localDomainName = computerDomain.Name;
                        // The PDC address goes through WrapIPv6 before caching, so every later
                        // path built from it already has valid brackets.
                        pdcIpAddress = ActiveDirectoryProvider.WrapIPv6(computerDomain.PdcRoleOwner.IPAddress);
                        StaticLogHelper<StaticFmaLogBuilder>.TraceMsg("BindToADObject: obtained computer domain as {0}, pdcIpAddress as {1}", localDomainName, pdcIpAddress);

                        // Both entries expire RefreshIntervalInMinutes after being written, so a
                        // change of PDC is picked up within about an hour. MemoryCache.Add does
                        // not replace a key that is already present, so a value still cached keeps
                        // its own expiry.
                        pdcCache.Add(DomainNameKey, localDomainName, DateTimeOffset.UtcNow.AddMinutes(ActiveDirectoryProvider.RefreshIntervalInMinutes));
                        pdcCache.Add(PdcIpKey, pdcIpAddress, DateTimeOffset.UtcNow.AddMinutes(ActiveDirectoryProvider.RefreshIntervalInMinutes));
                    }
                }
                catch (Exception ex)
                {
                    StaticLogHelper<StaticFmaLogBuilder>.TraceMsg("GetCachedComputerDomainNameAndPDCIpAddress: GetComputerDomain exception={0}", ex);
                }
            }
        }
    }
}
