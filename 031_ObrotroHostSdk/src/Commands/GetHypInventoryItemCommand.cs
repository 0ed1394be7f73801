using System;
using System.Linq;
using System.Management.Automation;
using System.Security;
using Obrotro.Fma.Sdk.CommonCmdlets;
using Obrotro.Xaxd.Utils.Strings;

namespace Obrotro.Host.Sdk.Commands
{
    /// <summary>
    /// Gets inventory items from a HypDrive path
    /// </summary>
    [Cmdlet(VerbsCommon.Get, "HypInventoryItem")]
    [OutputType(typeof(PSObject))]
    public class GetHypInventoryItemCommand : HostingUnitBasedCmdlet
    {
        /// <summary>
        /// Gets or sets the resourceType for the new object
        /// </summary>
        [Parameter(Mandatory = true, ValueFromPipeline = true)]
        [ValidateNotNullOrEmpty]
        public string ResourceType { get; set; }

        /// <summary>
        /// Gets or sets the continuation token
        /// </summary>
        [Parameter(Mandatory = false, ValueFromPipeline = true)]
        [ValidateNotNullOrEmpty]
        public string ContinuationToken { get; set; }

        /// <summary>
        /// Gets or sets the max records parameter
        /// </summary>
        [Parameter(Mandatory = false, ValueFromPipeline = true)]
        public int MaxRecords { get; set; } = 1;

        /// <summary>
        /// Gets or sets direction (Forward)
        /// </summary>
        [Parameter(Mandatory = false, ValueFromPipeline = true)]
        public bool ForwardDirection { get; set; } = true;

        /// <summary>
        /// Gets or sets the skip parameter
        /// </summary>
        [Parameter(Mandatory = false, ValueFromPipeline = true)]
        public int Skip { get; set; }

        /// <summary>
        /// Gets or sets the contains name parameter
        /// </summary>
        [Parameter(Mandatory = false, ValueFromPipeline = true)]
        [ValidateNotNullOrEmpty]
        public string ContainsName { get; set; }

        /// <summary>
        /// Gets or sets the tags parameter
        /// </summary>
        [Parameter(Mandatory = false, ValueFromPipeline = true)]
        [ValidateNotNullOrEmpty]
        public string Tags { get; set; }

        /// <summary>
        /// Gets or sets the id parameter
        /// </summary>
        [Parameter(Mandatory = false, ValueFromPipeline = true)]
        [ValidateNotNullOrEmpty]
        public string Id { get; set; }

        /// <summary>
        /// Gets or sets the additional data filter parameter
        /// </summary>
        [Parameter(Mandatory = false, ValueFromPipeline = true)]
        [ValidateNotNullOrEmpty]
        public string AdditionalDataFilter { get; set; }

        /// <summary>
        /// Gets or sets the template to be used when creating new items off of a sample object
        /// </summary>
        [Parameter(Mandatory = false, ValueFromPipeline = true)]
        [ValidateNotNullOrEmpty]
        public string Template { get; set; }
        
        /// <summary>
        /// Gets or sets the Warn mode of operation
        /// </summary>
        [Parameter(Mandatory = false, ValueFromPipeline = true)]
        public bool Warn { get; set; }

        /// <summary>
        /// Gets or sets the Force mode of operation
        /// </summary>
        [Parameter(Mandatory = false, ValueFromPipeline = true)]
        public bool Force { get; set; }

        /// <summary>
        /// Gets or sets the Path Object Type
        /// </summary>
        private HostingUnitServiceSdkHelper.PathContainerType ContainerType { get; set; } = HostingUnitServiceSdkHelper.PathContainerType.Unknown;

        /// <summary>
        /// Validate the HypervisorItemPath
        /// </summary>
        /// <param name="entityId">will be filled with the id of the new item</param>
        /// <returns>container type</returns>
        internal override HostingUnitServiceSdkHelper.PathContainerType ValidateHypervisorItemPath(out string entityId)
        {
            // The container type is stored so PerformWork can later apply the AWS path trimming
            // and the verbose output.
            ContainerType = HostingUnitServiceSdkHelper.ValidatePathContainer(LiteralPath, DriveInfoRoot);

            int containerOffset = 0;
            const int resourceHostOffset = 2; // Allow the listing of hv:\connectionName\resource_location\respurce_host
            // The offsets give the number of path segments before the item, which differs for
            // connections (4) and hosting units (3). Any other container is rejected with a null
            // entityId.
            switch (ContainerType)
            {
                case HostingUnitServiceSdkHelper.PathContainerType.Connections:
                    containerOffset = 4;
                    break;
                case HostingUnitServiceSdkHelper.PathContainerType.HostingUnits:
                    containerOffset = 3;
                    break;
                default:
                    entityId = null;
                    return HostingUnitServiceSdkHelper.PathContainerType.Unknown;
            }

            return HostingUnitServiceSdkHelper.ValidateItemPathForModifyOperation(LiteralPath, DriveInfoRoot, out entityId, resourceHostOffset, containerOffset);
        }

        /// <summary>
        /// Trims only the initial two segments from the path, (/hypvisor/connection), from ObjectPath
        /// This method alters the copy of ObjectPath, and does not modify HypervisorObject.ObjectPath.
        /// </summary>
        /// <param name="objectPath">The ObjectPath property of a HypervisorObject.</param>
        /// <returns>The ObjectPath with the first two segments trimmed, or if there are less than two segments, the
        /// original value is returned.</returns>
        private string TrimVpcFromPath(string objectPath)
        {
            // Example: "/a/b/c/d" splits into "", "a", "b", "c", "d"; skipping two gives "/b/c/d".
            // Note that the empty leading element counts as one of the two skipped.
            string[] split = objectPath.Split(HostingUnitServiceSdkHelper.HypPathSeparatorChar);
            if (split.Length <= 2)
            {
                return objectPath;
            }

            return $@"/{string.Join(@"/", split.Skip(2))}";
        }

        /// <summary>
        /// Write results for the Cmdlet
        /// </summary>
        /// <param name="hypervisorConnection">to use to look up the item</param>
        /// <param name="password">for credentials used to create the connection</param>
        /// <param name="itemPath">of the objects to perform the action on</param>
        protected override ReturnRecord PerformWork(HypervisorConnection hypervisorConnection, SecureString password, string itemPath)
        {
            // Every free-text filter is escaped for the service in the same way as the path. Id
            // and ResourceType are passed as given.
            string escapedItemPath = ProviderHelper.HclEscapeName(itemPath);
            string escapedContainsName = ProviderHelper.HclEscapeName(ContainsName);
            string escapedTags = ProviderHelper.HclEscapeName(Tags);
            string escapedAdditionalDataFilter = ProviderHelper.HclEscapeName(AdditionalDataFilter);
            string escapedTemplate = ProviderHelper.HclEscapeName(Template);

            ReturnRecord result;
            HypervisorObject[] foundHypervisors = null;
            using (var passwordContainer = PasswordContainer.FromSecureString(password))
            {
                result = Proxy.GetHypervisorFilteredItems(
                    out foundHypervisors,
                    escapedItemPath,
                    LiteralPath,
                    hypervisorConnection,
                    passwordContainer?.Password,
                    ResourceType,
                    ContinuationToken,
                    MaxRecords,
                    Skip,
                    escapedContainsName,
                    ForwardDirection,
                    escapedTags,
                    Id,
                    escapedAdditionalDataFilter,
                    escapedTemplate,
                    Warn,
                    Force);
            }

            VerboseWriter($"The GetHypervisorFilteredItems operation returned result {result} for {LiteralPath} of type {ContainerType.ToString()} on {hypervisorConnection.ConnectionTypeName} connection");
            if (result.Matches(HostStatus.Success) && foundHypervisors != null)
            {
                foreach (HypervisorObject item in foundHypervisors)
                {
                    string hypervisorObjectPath = item.ObjectPath;

                    // XA/XD-136014: In MCS+AWS, the automatic hypervisor connection has a connection path like the following: host:\VPC_id\AWS_Region\AWS_AZ
                    // To prevent the Browse-HypHostingUnit command and the `dir` command output from repeating the VPC id in both the
                    // connection segment and the AWS_Region segment of the path, just trim off the existing connection segment (first two) when the connection type
                    // is AWS and the container type is HostingUnits (to convert for Browse-HypHostingUnit and `dir`).
                    if (ContainerType == HostingUnitServiceSdkHelper.PathContainerType.HostingUnits && hypervisorConnection.ConnectionTypeName == "AWS")
                    {
                        // Applied only for AWS connections browsed under HostingUnits.
                        hypervisorObjectPath = TrimVpcFromPath(hypervisorObjectPath);
                    }

                    // By default the prefix comes from the path the cmdlet was invoked with.
                    var fullPathPrefix = HostingUnitServiceSdkHelper.ExtractProviderLocationPrefix(LiteralPath, DriveInfoRoot);

                    // Folder objects of VCenter connections take their prefix from the full path of the connection
                    if (item.ObjectTypeName == "folder" && (hypervisorConnection.ConnectionTypeName == "VCenter"))
                    {
                        fullPathPrefix = HostingUnitServiceSdkHelper.ExtractProviderLocationPrefix(hypervisorConnection.FullPath, DriveInfoRoot);
                    }

                    // Example: prefix "\dir" and object path "/a/b" give "\dir\a\b"; escaped
                    // slashes are left as they are.
                    item.FullPath = fullPathPrefix + ProviderHelper.EscapeAwareReplace(hypervisorObjectPath, '/', '\\');

                    // Escape any dashes in all of the keys in this Hypervisor Object's AdditionalData
                    ProviderHelper.PowerShellEscapeAdditionalData(item.AdditionalData);

                    // Escape any forward slashes in the Object's Path and its name, and update the setting of the ObjectPath and ObjectName to the escape 
                    // version, so it can be used directly in PowerShell Get-HypHostingUnitObject command, 
                    HostingUnitServiceSdkHelper.PowershellEscapeHypervisorObject(item);
                    // Each item is written after its paths have been rewritten, so the output can
                    // be piped straight back into provider cmdlets.
                    WriteObject(item);
                }
            }

            return result;
        }
    }
}
