/*
 * Translates between PowerShell provider paths on the XDHyp: drive and the forward-slash paths of
 * the hypervisor service. Provider paths use backslashes and start with a Connections or
 * HostingUnits container. They are split into elements: the first selects the container, and the
 * second names a connection or hosting unit, either by name or as a braced GUID.
 * TryGetHypervisorConnectionFromPath looks that entity up through the ISdkHostingUnitService proxy
 * and, for hosting units, rewrites the unit's paths under its owning connection. The item lookups
 * join the remaining path onto a hosting unit root or a connection and rebuild provider paths from
 * the returned object path.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Runtime.CompilerServices;
using Obrotro.Fma.Sdk.CommonCmdlets;
using Obrotro.Xaxd.Utils.Strings;

namespace Obrotro.Host.Sdk
{
    static class HostingUnitServiceSdkHelper
    {
        #region Internal Fields

        internal const string ProviderId = "Obrotro.Hypervisor";
        /// <summary>
        /// A const may refer to a const declared after it, so this resolves to the drive name
        /// followed by a single backslash.
        /// </summary>
        internal const string DefaultDriveRoot = @"XDHyp:" + PathSeparator;    // @"XDHyp:\"
        internal const string PathSeparator = @"\";
        /// <summary>
        /// Separator used by the hypervisor service's paths such as ObjectPath; the methods below
        /// convert it to PathSeparator when building provider paths.
        /// </summary>
        internal const string HypPathSeparator = "/";
        internal const string ConnectionsString = "Connections";
        internal const string HostingUnitsString = "HostingUnits";
        /// <summary>
        /// Char forms are taken from the first character of the one-character string constants, so
        /// the string and char separators cannot drift apart.
        /// </summary>
        internal static char PathSeparatorChar { get { return PathSeparator[0]; } }
        internal static char HypPathSeparatorChar { get { return HypPathSeparator[0]; } }

        #endregion

        #region Internal Enum

        /// <summary>
        /// Result of classifying a path by its first element: Valid means the path has no elements
        /// at all (the drive root), and Unknown means the first element is neither container or an
        /// element count was out of range.
        /// </summary>
        internal enum PathContainerType
        {
            Connections, HostingUnits, Valid, Unknown
        }

        #endregion

        #region Internal Methods

        /// <summary>
        /// The name is appended without validation or escaping, e.g. "C1" gives
        /// "XDHyp:\Connections\C1".
        /// </summary>
        internal static string GeneratePathToConnection(string hypervisorConnectionName)
        {
            return DefaultDriveRoot + ConnectionsString + PathSeparator + hypervisorConnectionName;
        }

        /// <summary>
        /// Mirrors GeneratePathToConnection under the HostingUnits container, e.g. "HU1" gives
        /// "XDHyp:\HostingUnits\HU1".
        /// </summary>
        internal static string GeneratePathToHostingUnit(string hositngUnitName)
        {
            return DefaultDriveRoot + HostingUnitsString + PathSeparator + hositngUnitName;
        }

        /// <summary>
        /// Thin forwarder to ProviderHelper so callers in this SDK only depend on this class.
        /// </summary>
        internal static string RemoveDriveRootFromPath(string path, string driveRoot)
        {
            return ProviderHelper.RemoveDriveRootFromPath(path, driveRoot);
        }

        /// <summary>
        /// Forwarder to ProviderHelper; the methods below treat element 0 of the result as the
        /// container and element 1 as the connection or hosting unit.
        /// </summary>
        internal static string[] StripDriveAndSplitPath(string path, string driveRoot)
        {
            return ProviderHelper.StripDriveAndSplitPath(path, driveRoot);
        }

        // StripLastPathElement(e.g.): Given "XDHyp:\HostingUnits\xxx\node1\node2" return "XDHyp:\HostingUnits\xxx\node1"
        internal static string StripLastPathElement(string path)
        {
            string ret = path;
            if (null != path)
            {
                // Case-insensitive comparison has no effect on a backslash; only the last
                // separator matters, so only one trailing element is removed.
                int lastIndex = path.LastIndexOf(PathSeparator, StringComparison.OrdinalIgnoreCase);
                // With no separator the path is returned unchanged, e.g. "XDHyp:" stays "XDHyp:",
                // and a null path is returned as null; "XDHyp:\" becomes "XDHyp:".
                if (lastIndex >= 0)
                {
                    ret = path.Substring(0, lastIndex);
                }
            }

            return ret;
        }

        // Helper to extract hypervisor path from PowerShell path (used by SDK)        
        internal static string ExtractHypervisorPath(string path, string driveInfoRoot)
        {
            // Forwarder to ProviderHelper; the result is the hypervisor-side path handed to
            // GetHypervisorItem below.
            return ProviderHelper.ExtractHypervisorPath(path, driveInfoRoot);
        }

        // Helper to extract connection or hosting unit path from PowerShell path (used by SDK)        
        internal static string ExtractProviderLocationPrefix(this string path, string driveInfoRoot)
        {
            // PS Path: "XDHyp:\HostingUnits\HUNAME\----"
            // we need to return "XDHyp:\HostingUnits\HUNAME"
            string[] pathElements = StripDriveAndSplitPath(path, driveInfoRoot);

            // With three or more elements only the first two are kept, e.g. elements
            // ["HostingUnits","HU1","vm1.vm"] give driveInfoRoot + "HostingUnits\HU1"; with two or
            // fewer the input path is returned unchanged.
            if (pathElements.Length <= 2) // "XDHyp:\HostingUnits\HUNAME" or "XDHyp:"
            {
                // passed in path is HU, so just return as is
                return path;
            }
            else
            {
                // passed in path is HU path + extra stuff, return HU path
                return driveInfoRoot + pathElements[0] + PathSeparator + pathElements[1];
            }
        }

        // Helper to validate the name
        // Validate the name:
        // - not exceed 64 characters
        // - not containing any of the following characters: \ / ; : # . < > | [ ] ( ) " ' { }
        // - not containing any of the following wildcard characters: * ? =
        // - not empty string or whitespace
        internal static bool ValidateNameChars(string name)
        {
            // The null test must run before Length is read; names of exactly 64 characters are
            // still accepted.
            if (name == null || name.Length > 64) // validate the length
            {
                return false;
            }

            // The set includes '.' and the three wildcard characters, so "my.conn" or "conn*" is
            // rejected.
            char[] invalidChars = "\\/;:#.*?=<>|[]()\"'{}".ToCharArray();

            // Trim catches whitespace-only names such as "   ", which pass the length check.
            if (string.IsNullOrEmpty(name) || string.IsNullOrEmpty(name.Trim()))
            {
                return false;
            }

            // A single occurrence of any listed character anywhere in the name rejects it.
            if (name.IndexOfAny(invalidChars) >= 0)
            {
                return false;
            }

            return true;
        }

        internal static PathContainerType ValidatePathContainer(string path, string driveRoot)
        {
            // Only the first element is examined, so anything after the container is not checked
            // here.
            string[] pathElements = StripDriveAndSplitPath(path, driveRoot);

            // Does the path element contain .../Connections or .../Hosting Units?
            if (pathElements.Length >= 1)
            {
                // Matching ignores case, so "connections" is classified as Connections.
                if (pathElements[0].Equals(ConnectionsString, StringComparison.OrdinalIgnoreCase))
                {
                    return PathContainerType.Connections;
                }
                else if (pathElements[0].Equals(HostingUnitsString, StringComparison.OrdinalIgnoreCase))
                {
                    return PathContainerType.HostingUnits;
                }
                else
                {
                    return PathContainerType.Unknown;
                }
            }
            else
            {
                // An empty element array, i.e. the drive root itself, is reported as Valid rather
                // than Unknown.
                return PathContainerType.Valid;
            }
        }

        /// <summary>
        /// Only the braced form is recognized; a bare GUID string returns false and callers then
        /// treat it as a name.
        /// </summary>
        internal static bool TryGetUidFromPathPart(string pathPart, out Guid uid)
        {
            // Is this one of 02b2de6c-e25f-4a27-a23f-cdfdfd26bb11?
            uid = Guid.Empty;
            // Both braces must be present, e.g. "{...}" of 38 characters leaves the 36-character
            // inner text for parsing.
            if (pathPart.StartsWith("{", StringComparison.OrdinalIgnoreCase) && pathPart.EndsWith("}", StringComparison.OrdinalIgnoreCase))
            {
                // Strip the curly bracket
                string guidstring = pathPart.Substring(1, pathPart.Length - 2);
                // The Guid constructor throws FormatException on malformed text, including the
                // empty string left by "{}", so that case returns false instead of propagating.
                try
                {
                    uid = new Guid(guidstring);
                    return true;
                }
                catch (FormatException)
                {
                    uid = Guid.Empty;
                }
            }
            return false;
        }

        /// <summary>
        /// Requires an element count between minPathLength and maxPathLength inclusive; the
        /// defaults demand exactly a container plus one entity, as in "XDHyp:\HostingUnits\HU1".
        /// </summary>
        internal static PathContainerType ValidateItemPathForModifyOperation(
            string path,
            string driveRoot,
            out string entityId,
            int minPathLength = 2,
            int maxPathLength = 2)
        {
            entityId = string.Empty;
            // entityId is assigned empty first so it is set even when the length check fails.
            string[] pathElements = StripDriveAndSplitPath(path, driveRoot);
            if (pathElements.Length < minPathLength || pathElements.Length > maxPathLength)
            {
                return PathContainerType.Unknown;
            }

            // Get the id
            entityId = pathElements[1];

            // Get the path container type.
            return ValidatePathContainer(path, driveRoot);
        }

        internal static PathContainerType ValidateHypervisorItemPath(string path, string driveRoot, out string entityId)
        {
            string[] pathElements = StripDriveAndSplitPath(path, driveRoot);
            // At least three elements are needed: container, entity, and one item below it, e.g.
            // "XDHyp:\Connections\C1\vm1.vm" gives entityId "C1".
            if (pathElements.Length <= 2)
            {
                entityId = string.Empty;
                return PathContainerType.Unknown;
            }

            // Hypervisor item paths start with:
            // XDHyp:\<ProviderLocation - <ProviderType>\<Provider Ref/Name>>...
            entityId = pathElements[1];

            // Get the path container type.
            return ValidatePathContainer(path, driveRoot);
        }

        /// <summary>
        /// Filled by TryGetHypervisorConnectionFromPath: HostingUnit is set only for HostingUnits
        /// paths, while HypervisorConnection is filled for both container kinds when the lookup
        /// succeeds.
        /// </summary>
        internal class GetHypervisorConnectionResult
        {
            public PathContainerType ContainerType { get; set; }

            public string[] PathElements { get; set; }

            public HypervisorConnection HypervisorConnection { get; set; }

            public HostingUnit HostingUnit { get; set; }
        }

        /// <summary>
        /// Resolves the connection or hosting unit named by the second path element; returns the
        /// status of the lookup, with returnRecord holding the service's record or
        /// InputPathInvalid.
        /// </summary>
        internal static bool TryGetHypervisorConnectionFromPath(ISdkHostingUnitService proxy, IVerboseWriter verboseWriter, string driveRoot, string path, out GetHypervisorConnectionResult result, out ReturnRecord returnRecord)
        {
            // The result object is created before any early return, so callers get a non-null
            // result even on failure.
            result = new GetHypervisorConnectionResult();

            verboseWriter.VerboseWriter("TryGetHypervisorConnectionFromPath entry: path={0}", path);
            // Unknown is rejected here; Valid passes on and is caught by the element count check.
            result.ContainerType = ValidatePathContainer(path, driveRoot);

            if (result.ContainerType == PathContainerType.Unknown)
            {
                verboseWriter.VerboseWriter("TryGetHypervisorConnectionFromPath: bad path");
                returnRecord = ReturnRecord.CreateRecord(HostStatus.InputPathInvalid);
                return false;
            }

            result.PathElements = HostingUnitServiceSdkHelper.StripDriveAndSplitPath(path, driveRoot);

            // A path with only the container element, such as "XDHyp:\Connections", or the drive
            // root itself names no item, so it is reported as an invalid path.
            if (result.PathElements.Length < 2)
            {
                verboseWriter.VerboseWriter("TryGetHypervisorConnectionFromPath: bad path");
                returnRecord = ReturnRecord.CreateRecord(HostStatus.InputPathInvalid);
                return false;
            }

            Guid uid;
            // The second element is looked up by Uid when it is braced GUID text and by name
            // otherwise.
            bool isUid = TryGetUidFromPathPart(result.PathElements[1], out uid);

            verboseWriter.VerboseWriter("TryGetHypervisorConnectionFromPath: isUid={0}, pathElements={1}", isUid, String.Join(", ", result.PathElements));

            HypervisorConnection hypervisorConnection = null;
            HostingUnit hostingUnit = null;
            switch (result.ContainerType)
            {
                case PathContainerType.Connections:
                    returnRecord = isUid ?
                        HypervisorConnection.GetHypervisorConnectionByUid(out hypervisorConnection, uid, proxy) :
                        HypervisorConnection.GetHypervisorConnectionByName(out hypervisorConnection, result.PathElements[1], proxy);

                    break;

                case PathContainerType.HostingUnits:
                    returnRecord = isUid ?
                        HostingUnit.GetHostingUnitByUid(out hostingUnit, uid, proxy) :
                        HostingUnit.GetHostingUnitByName(out hostingUnit, result.PathElements[1], proxy);
                    // On success the hosting unit's paths are rewritten in place into provider
                    // form before its connection is taken, so result.HostingUnit carries
                    // connection-based paths.
                    if (returnRecord.IsSuccess)
                    {
                        PrefixPathWithProviderConnectionLocation(verboseWriter, driveRoot, hostingUnit);
                        hypervisorConnection = hostingUnit.HypervisorConnection;
                    }
                    break;

                // Valid, the drive root with no container, is already rejected above; this is a fallback.
                default:
                    verboseWriter.VerboseWriter("TryGetHypervisorConnectionFromPath: unhandled container type: {0}", result.ContainerType);
                    returnRecord = ReturnRecord.CreateRecord(HostStatus.InputPathInvalid);
                    break;
            }

            // Both are stored whatever the outcome, so on failure they hold what the lookups
            // produced or null.
            result.HostingUnit = hostingUnit;
            result.HypervisorConnection = hypervisorConnection;

            verboseWriter.VerboseWriter("TryGetHypervisorConnectionFromPath exit: containerType={0}, rc={1}", result.ContainerType, returnRecord.ReturnValue);

            return returnRecord.IsSuccess;
        }

        /// <summary>
        /// Prefixes each path of the hosting unit with "&lt;driveRoot&gt;Connections\&lt;connection
        /// name&gt;" after ProviderHelper.EscapeAwareReplace is applied with the '/' and '\'
        /// characters. Requires hostingUnit.HypervisorConnection to be set when hostingUnit is
        /// non-null.
        /// </summary>
        internal static void PrefixPathWithProviderConnectionLocation(IVerboseWriter verboseWriter, string driveRoot, HostingUnit hostingUnit)
        {
            verboseWriter.VerboseWriter(" Modifying hostingUnit path prefix. ");
            if (hostingUnit == null)
            {
                return;
            }
            // With driveRoot "XDHyp:\" and connection "C1" the prefix is "XDHyp:\Connections\C1";
            // the literal matches ConnectionsString.
            string connPrefix = driveRoot + "Connections" + HostingUnitServiceSdkHelper.PathSeparator + hostingUnit.HypervisorConnection.HypervisorConnectionName;
            hostingUnit.RootPath = connPrefix + ProviderHelper.EscapeAwareReplace(hostingUnit.RootPath, HostingUnitServiceSdkHelper.HypPathSeparatorChar, HostingUnitServiceSdkHelper.PathSeparatorChar);
            hostingUnit.NetworkPath = connPrefix + ProviderHelper.EscapeAwareReplace(hostingUnit.NetworkPath, HostingUnitServiceSdkHelper.HypPathSeparatorChar, HostingUnitServiceSdkHelper.PathSeparatorChar);
            // Null collections become empty arrays, and new elements are built, so only the listed
            // properties are carried into the rewritten entries.
            hostingUnit.PermittedNetworks = (
                from n in (hostingUnit.PermittedNetworks ?? Array.Empty<Network>())
                select new Network()
                {
                    NetworkId = n.NetworkId,
                    NetworkPath = connPrefix + ProviderHelper.EscapeAwareReplace(n.NetworkPath, HostingUnitServiceSdkHelper.HypPathSeparatorChar, HostingUnitServiceSdkHelper.PathSeparatorChar),
                }
                ).ToArray();
            hostingUnit.Storage = (from s in (hostingUnit.Storage ?? Array.Empty<Storage>())
                                   select new Storage()
                                   {
                                       StorageId = s.StorageId,
                                       StoragePath = connPrefix + ProviderHelper.EscapeAwareReplace(s.StoragePath, HostingUnitServiceSdkHelper.HypPathSeparatorChar, HostingUnitServiceSdkHelper.PathSeparatorChar),
                                       Superseded = s.Superseded,
                                   }).ToArray();
            hostingUnit.PersonalvDiskStorage = (from s in (hostingUnit.PersonalvDiskStorage ?? Array.Empty<Storage>())
                                   select new Storage()
                                   {
                                       StorageId = s.StorageId,
                                       StoragePath = connPrefix + ProviderHelper.EscapeAwareReplace(s.StoragePath, HostingUnitServiceSdkHelper.HypPathSeparatorChar, HostingUnitServiceSdkHelper.PathSeparatorChar),
                                       Superseded = s.Superseded,
                                   }).ToArray();
            hostingUnit.GpuType = (from s in (hostingUnit.GpuType ?? Array.Empty<GpuType>())
                                   select new GpuType()
                                   {
                                       GpuTypeId = s.GpuTypeId,
                                       GpuTypePath = connPrefix + ProviderHelper.EscapeAwareReplace(s.GpuTypePath, HostingUnitServiceSdkHelper.HypPathSeparatorChar, HostingUnitServiceSdkHelper.PathSeparatorChar),
                                   }).ToArray();

            hostingUnit.AvailabilityZones = (from a in (hostingUnit.AvailabilityZones ?? Array.Empty<AvailabilityZone>())
                                             select new AvailabilityZone()
                                             {
                                                 AvailabilityZoneId = a.AvailabilityZoneId,
                                                 AvailabilityZonePath = connPrefix + ProviderHelper.EscapeAwareReplace(a.AvailabilityZonePath, HostingUnitServiceSdkHelper.HypPathSeparatorChar, HostingUnitServiceSdkHelper.PathSeparatorChar),
                                             }).ToArray();
            // Unlike the collections above, AdditionalStorage entries are modified in place and a
            // null AdditionalStorage stays null.
            if (hostingUnit.AdditionalStorage != null)
            {
                foreach (AdditionalStorage kv in hostingUnit.AdditionalStorage)
                {
                    kv.StorageLocations = (from s in (kv.StorageLocations ?? Array.Empty<Storage>())
                                           select new Storage()
                                           {
                                               StorageId = s.StorageId,
                                               StoragePath = connPrefix + ProviderHelper.EscapeAwareReplace(s.StoragePath, HostingUnitServiceSdkHelper.HypPathSeparatorChar, HostingUnitServiceSdkHelper.PathSeparatorChar),
                                               Superseded = s.Superseded,
                                           }).ToArray();
                }
            }
        }

        /// <summary>
        /// Fetches an item addressed relative to a hosting unit; the hosting unit's root path is
        /// joined in front of the item path before the service call.
        /// </summary>
        internal static bool TryGetHostingUnitItem(
            ISdkHostingUnitService proxy,
            IVerboseWriter verboseWriter,
            HostingUnit hostingUnit,
            string driveRoot,
            string path,
            out HypervisorObject hypervisorObject,
            out ReturnRecord returnRecord)
        {
            // we pass in an empty propList to the hypervisor service layer.
            // The service layer will query the SDK version after looking at the metadata values converting the propList to a suitable one.
            verboseWriter.VerboseWriter("TryGetHostingUnitItem: DriveRoot={0}, Path={1}", driveRoot, path);

            string hypervisorPath = ExtractHypervisorPath(path, driveRoot);
            string hostingUnitPath = ExtractHypervisorPath(hostingUnit.RootPath, driveRoot);
            // The provider prefix is taken from the caller's path before joining, so FullPath is
            // rebuilt under the same hosting unit location.
            string providerPrefix = HostingUnitServiceSdkHelper.ExtractProviderLocationPrefix(path, driveRoot);
            hypervisorPath = hostingUnitPath + hypervisorPath;
            // Joining can produce a doubled separator, e.g. "/dc/cl/" + "/vm1.vm" gives
            // "/dc/cl//vm1.vm", collapsed here to "/dc/cl/vm1.vm".
            hypervisorPath = hypervisorPath.Replace("//", "/");

            verboseWriter.VerboseWriter("TryGetHostingUnitItem: Transformed path={0}", hypervisorPath);

            returnRecord = proxy.GetHypervisorItem(
                out hypervisorObject,
                hypervisorPath,
                hostingUnit.HypervisorConnection,
                null); // this is only needed if we need properties that are not currently persisted with the HypervisorObject returned object.    

            if (returnRecord.IsSuccess)
            {
                // A root of "/" is not stripped, because removing every "/" would merge all path
                // elements into one.
                string fullpath = String.Equals(hostingUnitPath, HypPathSeparator, StringComparison.OrdinalIgnoreCase) ?
                    hypervisorObject.ObjectPath :
                    hypervisorObject.ObjectPath.Replace(hostingUnitPath, string.Empty);

                // For example, prefix "XDHyp:\HostingUnits\HU1", root "/dc/cl" and ObjectPath
                // "/dc/cl/vm1.vm" give "XDHyp:\HostingUnits\HU1\vm1.vm".
                hypervisorObject.FullPath = providerPrefix + fullpath.Replace(HypPathSeparator, PathSeparator);
            }

            verboseWriter.VerboseWriter("TryGetHostingUnitItem: rc={0}", returnRecord.ReturnValue);

            return returnRecord.IsSuccess;
        }

        /// <summary>
        /// Connection-relative counterpart of TryGetHostingUnitItem: the extracted path is sent as
        /// is, with no hosting unit root joined in.
        /// </summary>
        internal static bool TryGetHypervisorItem(
            ISdkHostingUnitService proxy,
            IVerboseWriter verboseWriter,
            HypervisorConnection hypervisorConnection,
            string driveRoot,
            string path,
            out HypervisorObject hypervisorObject,
            out ReturnRecord returnRecord)
        {
            // we pass in an empty propList to the hypervisor service layer.
            // The service layer will query the SDK version after looking at the metadata values converting the propList to a suitable one.
            verboseWriter.VerboseWriter("TryGetHypervisorItem: DriveRoot={0}, Path={1}", driveRoot, path);

            string hypervisorPath = ExtractHypervisorPath(path, driveRoot);

            returnRecord = proxy.GetHypervisorItem(
                out hypervisorObject,
                hypervisorPath,
                hypervisorConnection,
                null); // this is only needed if we need properties that are not currently persisted with the HypervisorObject returned object.    

            if (returnRecord.IsSuccess)
            {
                string providerPrefix = ExtractProviderLocationPrefix(path, driveRoot);
                // For example, prefix "XDHyp:\Connections\C1" and ObjectPath "/dc/vm1.vm" give
                // "XDHyp:\Connections\C1\dc\vm1.vm".
                hypervisorObject.FullPath = providerPrefix + hypervisorObject.ObjectPath.Replace(HypPathSeparator, PathSeparator);
            }

            verboseWriter.VerboseWriter("TryGetHypervisorItem: rc={0}", returnRecord.ReturnValue);

            return returnRecord.IsSuccess;
        }

        /// <summary>
        /// Overwrites the four path and name strings in place with their
        /// ProviderHelper.PowerShellEscapeName forms.
        /// </summary>
        internal static void PowershellEscapeHypervisorObject(HypervisorObject obj)
        {
            obj.Name = ProviderHelper.PowerShellEscapeName(obj.Name);
            obj.FullName = ProviderHelper.PowerShellEscapeName(obj.FullName);
            obj.FullPath = ProviderHelper.PowerShellEscapeName(obj.FullPath);
            obj.ObjectPath = ProviderHelper.PowerShellEscapeName(obj.ObjectPath);
        }
        /// <summary>
        /// Escapes every path of the hosting unit; null collections come back as empty arrays, and
        /// Storage entries start from new Storage(x) with only StoragePath overridden.
        /// </summary>
        internal static void EscapeHostingUnit(HostingUnit hostingUnit)
        {
            hostingUnit.RootPath = ProviderHelper.PowerShellEscapeName(hostingUnit.RootPath);
            hostingUnit.PermittedNetworks = (from x in (hostingUnit.PermittedNetworks ?? Array.Empty<Network>()) select new Network() { NetworkId = x.NetworkId, NetworkPath = ProviderHelper.PowerShellEscapeName(x.NetworkPath) }).ToArray();
            hostingUnit.NetworkPath = ProviderHelper.PowerShellEscapeName(hostingUnit.NetworkPath);
            hostingUnit.Storage = (from x in (hostingUnit.Storage ?? Array.Empty<Storage>()) select new Storage(x) { StoragePath = ProviderHelper.PowerShellEscapeName(x.StoragePath) }).ToArray();
            hostingUnit.PersonalvDiskStorage = (from x in (hostingUnit.PersonalvDiskStorage ?? Array.Empty<Storage>()) select new Storage(x) { StoragePath = ProviderHelper.PowerShellEscapeName(x.StoragePath) }).ToArray();
            hostingUnit.AvailabilityZones = (from x in (hostingUnit.AvailabilityZones ?? Array.Empty<AvailabilityZone>()) select new AvailabilityZone() { AvailabilityZoneId = x.AvailabilityZoneId, AvailabilityZonePath = ProviderHelper.PowerShellEscapeName(x.AvailabilityZonePath) }).ToArray();
            hostingUnit.GpuType = (from x in (hostingUnit.GpuType ?? Array.Empty<GpuType>()) select new GpuType() { GpuTypeId = x.GpuTypeId, GpuTypePath = ProviderHelper.PowerShellEscapeName(x.GpuTypePath) }).ToArray();

            // Unlike PrefixPathWithProviderConnectionLocation, AdditionalStorage is rebuilt with
            // new objects carrying Description, Name and StorageTypeUid, and a null collection
            // becomes an empty array.
            hostingUnit.AdditionalStorage = (from x in (hostingUnit.AdditionalStorage ?? Array.Empty<AdditionalStorage>())
                                             select new AdditionalStorage()
                                             {
                                                 Description = x.Description,
                                                 Name = x.Name,
                                                 StorageTypeUid = x.StorageTypeUid,
                                                 StorageLocations = (from y in (x.StorageLocations ?? Array.Empty<Storage>())
                                                                     select new Storage() { StorageId = y.StorageId, StoragePath = ProviderHelper.PowerShellEscapeName(y.StoragePath), Superseded = y.Superseded }).ToArray()
                                             }
                ).ToArray();
        }

        #endregion
    }
}
