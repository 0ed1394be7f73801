using Obrotro.Fma.Sdk.CommonCmdlets;
using Obrotro.Host.Sdk.Cmdlets;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Management.Automation;
using System.Management.Automation.Provider;
using ProviderCmdlet = Obrotro.Fma.Sdk.CommonCmdlets.ProviderCmdlet;

namespace Obrotro.Host.Sdk
{
    /// <summary>
    /// Hypervisor provider
    /// </summary>
    [CmdletProvider("Obrotro.Hypervisor", ProviderCapabilities.None)]
    [OutputType(typeof(HostingUnit), typeof(HypervisorConnection), typeof(HypervisorSecurityGroupObject), ProviderCmdlet = "New-Item")]
    [OutputType(typeof(HostingUnit), typeof(HypervisorConnection), ProviderCmdlet = "Rename-Item")]
    [OutputType(typeof(HostingUnit), typeof(HypervisorConnection), ProviderCmdlet = "Set-Item")]
    [OutputType(typeof(HostingUnit), typeof(HypervisorConnection), typeof(HypervisorSecurityGroupObject), typeof(HypervisorObject), typeof(HypervisorTemplateObject), typeof(HypervisorServiceOfferingObject), typeof(HypervisorAvailabilityZoneObject), typeof(HypervisorVirtualPrivateCloudObject), typeof(string), ProviderCmdlet = "Get-Item")]
    [OutputType(typeof(HostingUnit), typeof(HypervisorConnection), typeof(HypervisorSecurityGroupObject), typeof(HypervisorObject), typeof(HypervisorTemplateObject), typeof(HypervisorServiceOfferingObject), typeof(HypervisorAvailabilityZoneObject), typeof(HypervisorVirtualPrivateCloudObject), typeof(string), ProviderCmdlet = "Get-ChildItem")]
    [OutputType(typeof(void), ProviderCmdlet = "Remove-Item")]
    [DynamicParameters(typeof(HypervisorProvider.AdminCmdletParameters),ProviderCmdlet = ProviderCmdlet.GetItem,UsageDescription = "Used for specifying the admin address of this cmdlet")]
    [DynamicParameters(typeof(HypervisorProvider.AdminCmdletParameters), ProviderCmdlet = ProviderCmdlet.GetChildItem, UsageDescription = "Used for specifying the admin address of this cmdlet")]
    [DynamicParameters(typeof(HypervisorProvider.AdminCmdletParameters), ProviderCmdlet = ProviderCmdlet.GetChildName, UsageDescription = "Used for specifying the admin address of this cmdlet")]
    [DynamicParameters(typeof(HypervisorProvider.AdminCmdletParameters), ProviderCmdlet = ProviderCmdlet.ItemExists, UsageDescription = "Used for specifying the admin address of this cmdlet")]
    [DynamicParameters(typeof(HypervisorProvider.NewConnectionItemCmdletParameters),ProviderCmdlet = ProviderCmdlet.NewItem,UsageDescription = "Used for specifying hypervisor credentials and the admin address of this cmdlet",OutputType = new Type[] { typeof(HypervisorConnection) })]
    [DynamicParameters(typeof(HypervisorProvider.NewHostingUnitItemCmdletParameters), ProviderCmdlet = ProviderCmdlet.NewItem, UsageDescription = "Used for specifying connection details and the admin address of this cmdlet", OutputType = new Type[] { typeof(HostingUnit) })]
    [DynamicParameters(typeof(HypervisorProvider.NewSecurityGroupItemCmdletParameters), ProviderCmdlet = ProviderCmdlet.NewItem, UsageDescription = "Used for creating security groups", OutputType = new Type[] { typeof(HypervisorSecurityGroupObject) })]
    [DynamicParameters(typeof(HypervisorProvider.LoggingAdminCmdletParameters), ProviderCmdlet = ProviderCmdlet.RemoveItem, UsageDescription = "Used for specifying the logging id and admin address of this cmdlet")]
    [DynamicParameters(typeof(HypervisorProvider.LoggingAdminCmdletParameters), ProviderCmdlet = ProviderCmdlet.RenameItem, UsageDescription = "Used for specifying the logging id and admin address of this cmdlet")]
    [DynamicParameters(typeof(HypervisorProvider.SetConnectionItemCmdletParameters), ProviderCmdlet = ProviderCmdlet.SetItem, UsageDescription = "Used for specifying the admin address of this cmdlet", OutputType = new Type[] { typeof(HypervisorConnection) })]
    [DynamicParameters(typeof(HypervisorProvider.SetHostingUnitItemCmdletParameters), ProviderCmdlet = ProviderCmdlet.SetItem, UsageDescription = "Used for specifying the admin address of this cmdlet", OutputType = new Type[] { typeof(HostingUnit) })]
    public partial class HypervisorProvider : NavigationCmdletProvider, IVerboseWriter
    {
        #region Constants
        private const string DriveName = "XDHyp";
        private const string DriveDescription = "RalveVan Hypervisor Drive";
        #endregion Constants

        #region Private members
        private IList<object> childObjects;
        private bool getChildItemsRecursively;
        private bool getItemCmdletCall;
        #endregion Private members

        #region Navigation Cmdlet Provider methods implementations
        /// <summary>
        /// Gets the child items of the specified path.
        /// </summary>
        /// <param name="path">The path to the item(s) to be retrieved. Path may specified as either a fully-qualified
        ///   PowerShell provider path or a provider-specific path.</param>
        /// <param name="recurse">set to true if the objects in subcontainers of the specified path should be
        /// retrieved.</param>
        protected override void GetChildItems(string path, bool recurse)
        {
            try
            {
                getChildItemsRecursively = recurse;

                VerboseWriter("GetChildItems, the path is {0} and recurse value is {1}", path, recurse);
                object[] childItems;

                if (recurse)
                {
                    // A fresh list is made for every recursive call; GetChildItemsRecursively
                    // appends to this field, so reusing it would mix results from earlier
                    // invocations.
                    childObjects = new List<object>();

                    GetChildItemsRecursively(path);

                    childItems = childObjects.ToArray();
                }
                else
                {
                    childItems = GetChildItems(path);
                }

                if (childItems == null || childItems.Length == 0)
                {
                    return;
                }

                VerboseWriter("Got the items!");
                // isContainer carries over from the last HypervisorObject seen; a plain string
                // child, such as the root "Connections" or "HostingUnits" entry, keeps the
                // previous value, and starts as true.
                var isContainer = true;

                foreach (var child in childItems)
                {
                    string itemPath;
                    var item = child as HypervisorObject;

                    if (item != null)
                    {
                        isContainer = item.IsContainer;
                        itemPath = item.FullPath;
                    }
                    else
                    {
                        var name = child.ToString();
                        // Plain children are strings with no path of their own, so their path is
                        // built as parent path, backslash, name, for example "XDHyp:\Connections".
                        itemPath = path + "\\" + name;
                    }
                    WriteDisplayableItem(child, itemPath, isContainer);
                }
            }
            finally
            {
                // The recursion flag is cleared in the finally block so that a later non-recursive
                // call, or a call made after an exception, never sees a stale true value.
                getChildItemsRecursively = false;
                VerboseWriter("GetChildItems End");
            }
        }

        /// <summary>
        /// Gets the dynamic parameters for get-childitem.
        /// </summary>
        /// <param name="path">The path of the item for which to retrieve dynamic parameters.</param>
        /// <param name="recurse">true if the item(s) beneath the specified path may also be processed.</param>
        /// <returns>An object that has properties and fields decorated with parsing attributes similar to a cmdlet
        /// class.</returns>
        /// <remarks>
        /// This implementation returns a new instance of a AdminCmdletParameters.
        /// </remarks>
        protected override object GetChildItemsDynamicParameters(string path, bool recurse)
        {
            return new AdminCmdletParameters();
        }

        /// <summary>
        /// Gets the child names of the item at the specified path. The names may be used in derived classes to build
        /// resource paths.
        /// </summary>
        /// <param name="path">The path to the item.</param>
        /// <param name="returnContainers">
        /// returnContainers determines whether to return all matching containers.
        /// None - skip processing of containers.
        /// ReturnMatchingContainers - all matching containers.
        /// ReturnAllContainers - process all containers.
        /// </param>
        protected override void GetChildNames(string path, ReturnContainers returnContainers)
        {
            VerboseWriter(
                "GetChildNames, the path is {0} and returnContainers is {1}",
                path,
                returnContainers);

            var childItems = GetChildItems(path);

            if (childItems == null || childItems.Length == 0)
            {
                return;
            }

            VerboseWriter("Got the child items to get the names of!");
            var isContainer = true;

            foreach (var child in childItems)
            {
                string childName;
                string childPath;
                var childItem = child as HypervisorObject;

                if (childItem != null)
                {
                    isContainer = childItem.IsContainer;
                    // The name written out is the object's FullName rather than a leaf name, and
                    // the path is its FullPath.
                    childName = childItem.FullName;
                    childPath = childItem.FullPath;
                }
                else
                {
                    childName = child.ToString();
                    childPath = path + "\\" + childName;
                }

                WriteDisplayableItem(childName, childPath, isContainer);
            }
            VerboseWriter("GetChildNames End");
        }

        /// <summary>
        /// Gets the dynamic parameters for get-childname.
        ///  </summary>
        /// <param name="path">The path of the item for which to retrieve dynamic parameters.</param>
        /// <returns>An object that has properties and fields decorated with parsing attributes similar to a cmdlet
        /// class.</returns>
        /// <remarks>
        /// This implementation is an override. It returns a new instance of AdminCmdletParameters.
        /// </remarks>
        protected override object GetChildNamesDynamicParameters(string path)
        {
            return new AdminCmdletParameters();
        }

        /// <summary>
        /// Gets all of the child items in a certain path.
        /// </summary>
        /// <param name="path">Path to get the childitems for.</param>
        /// <returns>The child items.</returns>
        private object[] GetChildItems(string path)
        {
            VerboseWriter("GetChildItems!");

            // Handle the root of the drive.
            if (PathIsDrive(path))
            {
                VerboseWriter("Path is the drive!");
                // The drive root always lists exactly these two fixed containers, whatever the
                // service holds.
                return new string[]
                {
                    "Connections",
                    "HostingUnits"
                };
            }

            // Validate container type of the path
            var containerType = HostingUnitServiceSdkHelper.ValidatePathContainer(path, this.DriveRoot);
            if (containerType == HostingUnitServiceSdkHelper.PathContainerType.Unknown)
            {
                VerboseWriter("The path is invalid, therefore no children.");
                return null;
            }

            // Block below will handle cases where path is inside hypervisor connections or hosting units
            // or path is explicitly set to Connections\ or HostingUnits\
            var isConnectionContainer = (containerType == HostingUnitServiceSdkHelper.PathContainerType.Connections);
            // Split path to determine the optional item name
            var itemOptionalPath = HostingUnitServiceSdkHelper.StripDriveAndSplitPath(path, this.DriveRoot);

            VerboseWriter(
                "There are {0} path parts, when the path is split on \\.",
                itemOptionalPath.Length);

            // When path is under a specific connection or hosting unit, the length of the split will be 2
            // When path is explicitly set to Connections or HostingUnits, the length will be 1
            if (itemOptionalPath.Length >= 2)
            {
                // Get everything contained in a specific connection, like hosting units
                if (isConnectionContainer)
                {
                    VerboseWriter("Get the contents of Connection: {0}", itemOptionalPath[1]);
                    return GetConnectionItemOrContents(itemOptionalPath[1], path, item: false);
                }

                // Get everything contained in a specific hosting unit
                VerboseWriter("Get the contents of HostingUnit: {0}", itemOptionalPath[1]);
                return GetHostingUnitItemOrContents(itemOptionalPath[1], path, item: false);
            }

            if (itemOptionalPath.Length == 1)
            {
                // Get all connections
                if (isConnectionContainer)
                {
                    VerboseWriter("Get all Connections");
                    // Null entries are dropped before display preparation so
                    // PrepareConnectionTypeForDisplay is never called on null.
                    return GetConnections(path).Where(x => x != null).Select(c => c.PrepareConnectionTypeForDisplay()).Cast<object>().ToArray();
                }

                // Get all hosting units
                VerboseWriter("Get all HostingUnits");
                return GetHostingUnits(path).Where(x => x != null).Select(c => c.PrepareConnectionTypeForDisplay()).Cast<object>().ToArray();
            }
            // An empty split, where nothing follows the drive, yields no children.
            return null;
        }

        /// <summary>
        /// Get child items for a certain path, recursively.
        /// </summary>
        /// <param name="path">The path to get the child items for.</param>
        private void GetChildItemsRecursively(string path)
        {
            VerboseWriter("Recursing to get children!");
            var childItems = GetChildItems(path);

            if (childItems == null)
            {
                return;
            }

            foreach (var childItem in childItems)
            {
                this.childObjects.Add(childItem);
                // Non-HypervisorObject children are recursed into by their string value;
                // HypervisorObject children are recursed only when they are containers, using
                // FullName.
                string childName = childItem.ToString();

                var item = childItem as HypervisorObject;
                if (item != null)
                {
                    childName = item.FullName;
                    if (!item.IsContainer)
                    {
                        continue;
                    }
                }

                if (string.IsNullOrEmpty(childName))
                {
                    continue;
                }

                // The drive root path already ends in a separator, so the name is appended
                // directly; elsewhere a backslash is inserted.
                if (PathIsDrive(path))
                {
                    // Recursion depth follows the container tree, and each level issues fresh
                    // service calls through GetChildItems.
                    GetChildItemsRecursively(path + childName);
                }
                else
                {
                    GetChildItemsRecursively(path + "\\" + childName);
                }
            }
        }

        /// <summary>
        /// Gets all the connections.
        /// </summary>
        /// <param name="path">Path that will be prefixed to the connection name(s) if the connection(s) is/are not
        /// prefixed with the path.</param>
        /// <returns>An array of hypervisor connections.</returns>
        private HypervisorConnection[] GetConnections(string path)
        {
            VerboseWriter("GetConnections");

            var wcfConn = new WcfConnection(this);
            var record = wcfConn.GetAllHypervisorExtendedConnections(out HypervisorConnection[] returnValue);
            if (!record.Matches(HostStatus.Success) && !record.Matches(ReturnCode.IdentityPoolInUse))
            {
                WriteError(this.CreateErrorRecordForReturnRecord(record));
            }

            returnValue ??= Array.Empty<HypervisorConnection>();

            // Add in the connections registered through plugins.
            var driveInfo = HypervisorDriveInfo;
            // Connections registered through plugins are appended only when the drive info is
            // present; otherwise the list holds just what the service returned. The hosting
            // service may return an identity-pool-in-use status alongside usable data, so that
            // status is not reported as an error here.
            var connections = driveInfo is not null ? returnValue.Concat(driveInfo.GetAllHypervisorConnections()).ToArray() : returnValue;

            // Set provider location prefix for the hypervisor connections.
            var locationPrefix = HostingUnitServiceSdkHelper.ExtractProviderLocationPrefix(path, this.DriveRoot);

            // Only connections without a path are given one, so a FullPath already set by a plugin
            // stays as it is. A failed service call leaves an empty array rather than null, and
            // the null-conditional remains as a further guard.
            foreach (var hypervisorConnection in connections?.Where(x => x != null && x.FullPath == null)
                                                              ?? Enumerable.Empty<HypervisorConnection>())
            {
                hypervisorConnection.FullPath = MakePath(locationPrefix, hypervisorConnection.HypervisorConnectionName);
            }

            return connections;
        }

        /// <summary>
        /// Gets all the hosting units.
        /// </summary>
        /// <param name="path">Path that will be prefixed to the hosting unit name(s) if they have no path yet.</param>
        /// <returns>An array of hosting units.</returns>
        private HostingUnit[] GetHostingUnits(string path)
        {
            var wcfConn = new WcfConnection(this);
            var record = wcfConn.GetAllHostingUnitsExtended(out HostingUnit[] returnValue);

            VerboseWriter("GetHostingUnits");
            if (!record.Matches(HostStatus.Success))
            {
                WriteError(this.CreateErrorRecordForReturnRecord(record));
            }
            else
            {
                // Service-side location prefixing is applied only on success; on failure,
                // a missing returnValue is replaced with an empty array below.
                returnValue.ToList().ForEach(PrefixPathWithProviderConnectionLocation);
            }

            returnValue ??= Array.Empty<HostingUnit>();

            // Set provider location prefix for the hosting units.
            var locationPrefix = HostingUnitServiceSdkHelper.ExtractProviderLocationPrefix(path, this.DriveRoot);

            // Missing metadata collections are replaced with empty ones so display code can
            // enumerate them without null checks. FullPath is set only when it has not been set
            // already.
            if (returnValue.Any())
            {
                foreach (var hostingUnit in returnValue.Where(x => x != null))
                {
                    hostingUnit.Metadata ??= Array.Empty<Metadata>();
                    hostingUnit.MetadataMap ??= new Dictionary<string, string>();
                    hostingUnit.FullPath ??= MakePath(locationPrefix, hostingUnit.HostingUnitName);
                }
            }

            return returnValue;
        }

        /// <summary>
        /// Creates a new item at a certain path.
        /// </summary>
        /// <param name="path">The path to create the item at.</param>
        /// <param name="itemTypeName">The item type name.</param>
        /// <param name="newItemValue">The value of the new item.</param>
        protected override void NewItem(string path, string itemTypeName, object newItemValue)
        {
            VerboseWriter("New item cmdlet");
            object item = null;
            ReturnRecord singleResult;

            // Security group creation is chosen by the dynamic parameter type, which
            // NewItemDynamicParameters selects from the item type name, before any path
            // validation. Security group paths therefore skip the name and container checks below.
            if (DynamicParameters is NewSecurityGroupItemCmdletParameters)
            {
                singleResult = CreateSecurityGroup(path, out var newSecurityGroup);
                item = newSecurityGroup;
            }
            else
            {
                // Determine what's being created.
                var containerType = HostingUnitServiceSdkHelper.ValidateItemPathForModifyOperation(path, this.DriveRoot, out var name, 2, 2);

                // Verify the container type
                if (containerType == HostingUnitServiceSdkHelper.PathContainerType.Unknown)
                {
                    // The path is incorrect and doesn't end in a name/Node
                    VerboseWriter("The path is invalid.");
                    var errorRecordPath = this.CreateErrorRecordForReturnRecord(
                                              ReturnRecord.CreateRecord(HostStatus.InputPathInvalid));
                    WriteError(errorRecordPath);
                    // ThrowTerminatingError stops the pipeline, so execution never reaches the
                    // creation code with an invalid path or name. The preceding WriteError also
                    // records the same error in the error stream.
                    ThrowTerminatingError(errorRecordPath);
                }

                if (!HostingUnitServiceSdkHelper.ValidateNameChars(name))
                {
                    // The specified name contains invalid characters
                    VerboseWriter("The name has invalid characters or is of wrong length.");
                    var errorRecordName = this.CreateErrorRecordForReturnRecord(
                                              ReturnRecord.CreateRecord(HostStatus.InputNameInvalid));
                    WriteError(errorRecordName);
                    ThrowTerminatingError(errorRecordName);
                }

                VerboseWriter("The path is {0}", path);
                VerboseWriter("The itemTypeName is {0}", itemTypeName);
                VerboseWriter("The newItemValue is {0}", newItemValue);

                // Container type determines what has to be created. HypervisorConnections\<Name> or HostingUnits\<Name>
                if (containerType == HostingUnitServiceSdkHelper.PathContainerType.Connections)
                {
                    // Create a new hypervisor connection
                    singleResult = CreateHypervisorConnection(name, path, out var hypervisorConnection);
                    // The display preparation is skipped when creation produced no object; in that
                    // case a success record then writes a null item.
                    item = hypervisorConnection?.PrepareConnectionTypeForDisplay();
                }
                else if (containerType == HostingUnitServiceSdkHelper.PathContainerType.HostingUnits)
                {
                    // Create a new hosting unit
                    singleResult = CreateHostingUnit(name, path, out var hostingUnit);
                    item = hostingUnit?.PrepareConnectionTypeForDisplay();
                }
                else
                {
                    VerboseWriter("Unsupported containerType {0}", containerType);
                    singleResult = ReturnRecord.CreateRecord(HostStatus.InputPathInvalid);
                }
            }

            if (singleResult.Matches(HostStatus.Success))
            {
                // The new item is always written as a container.
                WriteDisplayableItem(item, path, true);
            }
            else
            {
                var errorRecord = this.CreateErrorRecordForReturnRecord(singleResult);
                WriteError(errorRecord);
                ThrowTerminatingError(errorRecord);
            }
        }

        /// <summary>
        /// Gets the dynamic parameters for new-item.
        /// </summary>
        /// <param name="path">The path of the new item.</param>
        /// <param name="itemTypeName">The type of the new item.</param>
        /// <param name="newItemValue">The value of the new item.</param>
        /// <returns>An object that has properties and fields decorated with parsing attributes similar to a cmdlet
        /// class.</returns>
        /// <remarks>
        /// This implementation is an override. It returns a new instance of NewSecurityGroupItemCmdletParameters
        /// for the SecurityGroup item type, otherwise a new instance of NewConnectionItemCmdletParameters if the
        /// path is inside Connections, or NewHostingUnitItemCmdletParameters.
        /// Please note that the clsss is specified to have a specific type based on the path this item is to be
        /// created at. There is a seperate implementation for Connections and HostingUnits.
        /// </remarks>
        protected override object NewItemDynamicParameters(
            string path,
            string itemTypeName,
            object newItemValue)
        {
            // The item type check ignores case and takes priority over the path, so "-ItemType
            // SecurityGroup" under any path yields the security group parameters.
            if (string.Equals(itemTypeName, "SecurityGroup", StringComparison.OrdinalIgnoreCase))
            {
                return new NewSecurityGroupItemCmdletParameters();
            }

            var containerType = HostingUnitServiceSdkHelper.ValidatePathContainer(path, this.DriveRoot);
            // Every path that is not under Connections, including invalid ones, gets the hosting
            // unit parameter set.
            return containerType == HostingUnitServiceSdkHelper.PathContainerType.Connections
                       ? (object)new NewConnectionItemCmdletParameters()
                       : new NewHostingUnitItemCmdletParameters();
        }

        /// <summary>
        /// Get's the resolved provider path from the PS path, which is accessible from the passed in PathIntrinsics.
        /// </summary>
        /// <param name="path">Path in providers filesystem.</param>
        /// <param name="pathIntrinsics">PathIntrinsics to extract the path.</param>
        /// <returns>The resolved provider path.</returns>
        private string GetFullPath(string path, PathIntrinsics pathIntrinsics)
        {
            // This resolves without requiring the item to exist, so paths of items yet to be
            // created also work; only an empty result is rejected.
            var fullPath = pathIntrinsics.GetUnresolvedProviderPathFromPSPath(path, out var providerId, out var drive);

            if (string.IsNullOrEmpty(fullPath))
            {
                VerboseWriter("Failed to ResolvedProviderPathFromPSPath Path = '{0}'", path);
                throw new ArgumentException(
                    string.Format(
                        CultureInfo.CurrentCulture,
                        "Unable to find item at path '{0}'",
                        path),
                    "path");
            }

            VerboseWriter("The ResolvedProviderPath from PSPath of path {0} is {1}", path, fullPath);
            return fullPath;
        }

        /// <summary>
        /// Validate the Hypervisor connection parameters.
        /// It's not possible to use parameterset matching, because of the way the Powershell API handles
        /// dynamic parameters.
        /// </summary>
        /// <returns>The return record containing the result of the validation,
        /// a success record if the parameters are valid.</returns>
        private ReturnRecord ValidateNewConnectionParameters()
        {
            VerboseWriter("Validating the HypervisorConnection item parameters");

            var dynamicParameters = DynamicParameters as NewConnectionItemCmdletParameters;

            // no parameter has been supplied
            if (dynamicParameters == null)
            {
                VerboseWriter("None of the mandatory parameters have been specified.");
                return ReturnRecord.CreateRecord(HostStatus.MandatoryParameterSetMissing);
            }

            // defensive check, plugin id is only valid if a custom connection type is targeted
            if (!string.IsNullOrEmpty(dynamicParameters.PluginId)
                && dynamicParameters.ConnectionType != ConnectionType.Custom)
            {
                VerboseWriter("Plugin id is supplied but connection type is not custom.");
                return ReturnRecord.CreateRecord(HostStatus.CustomHypervisorConnectionInvalidParameterSet);
            }

            if (string.IsNullOrEmpty(dynamicParameters.PluginId)
                && dynamicParameters.ConnectionType == ConnectionType.Custom)
            {
                VerboseWriter("Plugin id is NOT supplied but connection type is custom.");
                return ReturnRecord.CreateRecord(HostStatus.CustomHypervisorConnectionInvalidParameterSet);
            }

            // only actual credential object should be supplied
            if (dynamicParameters.HypervisorCredential != null)
            {
                if (dynamicParameters.UserName != null
                    || dynamicParameters.SecurePassword != null
                    || dynamicParameters.Password != null)
                {
                    VerboseWriter("The credential object is supplied so manual credentials cannot be supplied.");
                    return ReturnRecord.CreateRecord(HostStatus.InvalidParameterCredentialSet);
                }
            }

            // the user must specify only one of password or secure password. Not both
            if (dynamicParameters.SecurePassword != null && dynamicParameters.Password != null)
            {
                VerboseWriter("Either securePassword should be supplied or Password, not both.");
                return ReturnRecord.CreateRecord(HostStatus.InvalidParameterCredentialSet);
            }

            // address is required
            if (dynamicParameters.HypervisorAddress == null ||
                !dynamicParameters.HypervisorAddress.Any())
            {
                VerboseWriter("Address is Mandatory parameter and has not been supplied.");
                return ReturnRecord.CreateRecord(HostStatus.MandatoryParameterSetMissing);
            }

            // Either the credential object must be supplied or all of username and password
            if (dynamicParameters.HypervisorCredential == null)
            {
                if (dynamicParameters.UserName == null ||
                    (dynamicParameters.Password == null && dynamicParameters.SecurePassword == null))
                {
                    VerboseWriter("The credential object is not supplied so manual credentials should be supplied.");
                    return ReturnRecord.CreateRecord(HostStatus.MandatoryParameterSetMissing);
                }
            }

            return ReturnRecord.CreateRecord(HostStatus.Success);
        }

        private ReturnRecord ValidateNewHostingUnitParameters(
            NewHostingUnitItemCmdletParameters dynamicParameters,
            string[] capabilities)
        {
            VerboseWriter("Validating the HostingUnit item parameters");

            // no parameter has been supplied
            if (dynamicParameters == null)
            {
                VerboseWriter("None of the mandatory parameters have been specified.");
                return ReturnRecord.CreateRecord(HostStatus.MandatoryParameterSetMissing);
            }

            if (dynamicParameters.NetworkPath == null ||
                dynamicParameters.NetworkPath.Length == 0 ||
                (string.IsNullOrEmpty(dynamicParameters.HypervisorConnectionName) &&
                dynamicParameters.HypervisorConnectionUid == Guid.Empty))
            {
                VerboseWriter("Not all the mandatory parameters have been specified.");
                return ReturnRecord.CreateRecord(HostStatus.MandatoryParameterSetMissing);
            }

            // A null or single-entry GPU type path is accepted, and anything with more than one
            // entry is refused.
            if (dynamicParameters.GpuTypePath != null && dynamicParameters.GpuTypePath.Length > 1)
            {
                VerboseWriter("Only one GPU type is supported");
                return ReturnRecord.CreateRecord(HostStatus.HostingUnitOnlySupportsOneGpuType);
            }

            // Retrieve jobgroup and storage definitions.
            var newStorageJobInfo = ProviderJobHelper.GetStorageJobInfo(dynamicParameters.JobGroup, this.SessionState);

            // Temporary storage definitions from the job group are refused when the service
            // capabilities lack "TemporaryStorage". The match is exact and case-sensitive, since
            // it goes through LINQ Contains on a string array.
            if (!capabilities.Contains("TemporaryStorage")
                && newStorageJobInfo != null
                && newStorageJobInfo.StorageDefinitions.Count > 0)
            {
                VerboseWriter("Temporary storage requested but service does not support this feature");
                return ReturnRecord.CreateRecord(HostStatus.TemporaryStorageNotSupported);
            }

            return ReturnRecord.CreateRecord(HostStatus.Success);
        }
        #endregion Navigation Cmdlet Provider methods implementations
    }
}
