/*
 * Cmdlet that adds a storage path of a chosen storage type to a hosting unit, by name or by id.
 * Process validates the path against the current Obrotro.Hypervisor drive root and keeps the
 * container type in a field. For any type other than OsDiskStorage or PersonalvDiskStorage, it
 * asks the service for its added capabilities. It stops with TemporaryStorageNotSupported unless
 * StorageTypeAsTierName is listed, and only then calls the base Process. Both modify overrides
 * branch the same way: the two built-in types use the typed storage call, and every other type is
 * sent by its enum name through the tier-name call.
 */
using System;
using Obrotro.Fma.Sdk.CommonCmdlets;
using System.Globalization;
using System.Linq;
using System.Management.Automation;

namespace Obrotro.Host.Sdk.Commands
{
    /// <summary>
    /// Adds storage to a resource configuration.
    /// </summary>
    [Cmdlet(VerbsCommon.Add, "HypHostingUnitStorage")]
    [OutputType(typeof(HostingUnit))]
    public class AddHypHostingUnitStorageCommand : ModifyHostingUnitCmdletBase
    {
        /// <summary>
        /// The storage name to add to the HostingUnit.
        /// </summary>
        [Parameter(Mandatory = true, Position = 1, ValueFromPipeline = true)]
        [PSObjectToStoragePath]
        [ValidateNotNull]
        public string StoragePath 
        {
            // purposely not remapping name because done in backend *and* cmdlet is already published.
            get; 
            set; 
        }

        /// <summary>
        /// Specifies the type of storage to add. The supported storage types are:
        /// <list type="bullet">
        /// <item>
        /// <description>   OsDiskStorage  </description>
        /// </item>
        /// <item>
        /// <description>   PersonalvDiskStorage </description>
        /// </item>
        /// <item>
        /// <description>   CacheDiskStorage </description>
        /// </item>
        /// </list>
        /// The default value is OsDiskStorage.
        /// </summary>
        [Parameter]
        public StorageType StorageType { get; set; }

        /// <summary>
        /// Maps the base class's generic resource path onto StoragePath, so both names read and
        /// write the same value.
        /// </summary>
        protected override string ResourcePath 
        {
            get
            {
                return StoragePath;
            }
            set
            {
                StoragePath = value;
            }
        }

        // Always forcing validation since the ValidateNotNull will always avoid empty paths.
        protected override bool ResourceMustExist()
        {
            return true;
        }

        private HostingUnitServiceSdkHelper.PathContainerType storagePathContainerType;

        protected override ReturnRecord Process()
        {
            string driveRoot = this.CurrentProviderLocation("Obrotro.Hypervisor").Drive.Root;
            string hypervisorConnectionName;
            // The container type is stored for the add calls below; their bool argument is true
            // only when this returns Connections.
            storagePathContainerType = HostingUnitServiceSdkHelper.ValidateHypervisorItemPath(this.ResourcePath, driveRoot, out hypervisorConnectionName);

            // ensure non-os storage types are supported.
            if (this.StorageType != StorageType.OsDiskStorage && this.StorageType != StorageType.PersonalvDiskStorage)
            {
                string[] capabilities;
                // A failed capability query is treated like a missing capability. The ||
                // short-circuit means capabilities is read only after a successful call.
                if (!Proxy.GetServiceAddedCapability(out capabilities).IsSuccess || !capabilities.Contains("StorageTypeAsTierName"))
                {
                    VerboseWriter(string.Format(CultureInfo.InvariantCulture,"The storage type {0} is not supported.", this.StorageType));
                    // Returns early, so base.Process is skipped. For example, CacheDiskStorage
                    // against a service that lacks StorageTypeAsTierName ends here.
                    return ReturnRecord.CreateRecord(HostStatus.TemporaryStorageNotSupported);
                }
            }
            return base.Process();
        }

        protected override ModifyHostingUnitCmdletBase.HostingUnitModification ModifyHostingUnitByName(string name)
        {
            this.VerboseWriter("Adding storage for hostingUnit name " + name);
            ReturnRecord result = null;
            // The explicit cast to the Sdk StorageType carries the underlying numeric value
            // across, not the name, so the two enums must agree on these values.
            if (this.StorageType == StorageType.OsDiskStorage || this.StorageType == StorageType.PersonalvDiskStorage)
            {
                result = Proxy.AddStorageToHostingUnitName(out HostingUnit updatedHostingUnit, name, this.StoragePath.HclEscapeName(), (Obrotro.Host.Sdk.StorageType)this.StorageType, storagePathContainerType == HostingUnitServiceSdkHelper.PathContainerType.Connections, LoggingId);
                return new ModifyHostingUnitCmdletBase.HostingUnitModification(updatedHostingUnit, result);
            }

            // Any other type, such as CacheDiskStorage, is passed as its ToString name to the
            // tier-name call instead of as an enum.
            result = Proxy.AddStorageToHostingUnitTierName(out HostingUnit hostingUnit, name, this.StoragePath.HclEscapeName(), this.StorageType.ToString(), storagePathContainerType == HostingUnitServiceSdkHelper.PathContainerType.Connections, LoggingId);
            return new ModifyHostingUnitCmdletBase.HostingUnitModification(hostingUnit, result);
        }

        protected override ModifyHostingUnitCmdletBase.HostingUnitModification ModifyHostingUnitById(Guid id)
        {
            this.VerboseWriter("Adding storage for hostingUnit id " + id.ToString());
            ReturnRecord result = null;
            if (this.StorageType == StorageType.OsDiskStorage || this.StorageType == StorageType.PersonalvDiskStorage)
            {
                // Same split as the by-name override: the two built-in types go through the typed
                // call with the cast enum value.
                var result2 = Proxy.AddStorageToHostingUnitId(out HostingUnit updatedHostingUnit, id, this.StoragePath.HclEscapeName(), (Obrotro.Host.Sdk.StorageType)this.StorageType, storagePathContainerType == HostingUnitServiceSdkHelper.PathContainerType.Connections, LoggingId);
                return new ModifyHostingUnitCmdletBase.HostingUnitModification(updatedHostingUnit, result2);
            }

            // Tier types reach the service by name here, mirroring the by-name override.
            result = Proxy.AddStorageToHostingUnitTierId(out HostingUnit hostingUnit, id, this.StoragePath.HclEscapeName(), this.StorageType.ToString(), storagePathContainerType == HostingUnitServiceSdkHelper.PathContainerType.Connections, LoggingId);
            return new ModifyHostingUnitCmdletBase.HostingUnitModification(hostingUnit, result);
        }
    }
}
