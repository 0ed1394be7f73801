/*
 * Removes a storage path from a hosting unit, which is addressed by name or id, through the
 * modify-hosting-unit base class. Process classifies the path against the current drive's root.
 * For any StorageType other than Unspecified or PersonalvDiskStorage, it also requires the service
 * to advertise the StorageTypeAsTierName capability before handing over to the base class. The
 * modify methods remove storage either by personal/non-personal category or by tier name, passing
 * the escaped path, a connections-container flag and the logging id.
 */
namespace Obrotro.Host.Sdk.Commands
{
    using System;
    using System.Globalization;
    using System.Linq;
    using System.Management.Automation;

    using Obrotro.Fma.Sdk.CommonCmdlets;
    
    /// <summary>
    /// Removes storage on an existing HostingUnit or Connection object.
    /// </summary>
    [Cmdlet(VerbsCommon.Remove, "HypHostingUnitStorage")]
    public class RemoveHypHostingUnitStorageCommand : ModifyHostingUnitCmdletBase
    {
        #region Parameters

        /// <summary>
        /// Gets or sets the storage path
        /// </summary>
        [Parameter(ValueFromPipeline = true)]
        [PSObjectToStoragePath]
        [ValidateNotNull]
        public string StoragePath { get; set; }

        /// <summary>
        /// Chooses between removal by category (Unspecified, PersonalvDiskStorage) and removal by a
        /// tier named after the enum value.
        /// </summary>
        [Parameter]
        public StorageType StorageType { get; set; }

        #endregion

        /// <summary>
        /// Set in Process and read by both modify methods to tell whether the path lies under the
        /// connections container.
        /// </summary>
        private HostingUnitServiceSdkHelper.PathContainerType storagePathContainerType;

        /// <summary>
        /// Exposes StoragePath to the base class as its resource path, for both reading and
        /// writing.
        /// </summary>
        protected override string ResourcePath
        {
            get => StoragePath;
            set => StoragePath = value;
        }

        protected override bool ResourceMustExist()
        {
            // removing something that already doesn't exist should not be an error
            return false;
        }

        protected override ReturnRecord Process()
        {
            string hostingUnitsPath = this.CurrentProviderLocation(ProviderHelper.ProviderId).Drive.Root;
            storagePathContainerType = HostingUnitServiceSdkHelper.ValidateHypervisorItemPath(this.ResourcePath, hostingUnitsPath, out string _);
            // Tier types need a capability check. If the capability query fails or its list lacks
            // the StorageTypeAsTierName entry, the cmdlet returns TemporaryStorageNotSupported and
            // base.Process never runs. Unspecified and PersonalvDiskStorage skip the query
            // entirely.
            if (this.StorageType != StorageType.Unspecified && this.StorageType != StorageType.PersonalvDiskStorage
                && (!this.Proxy.GetServiceAddedCapability(out string[] capabilities).IsSuccess || !capabilities.Contains(nameof(Obrotro.Host.Logic.Capabilities.StorageTypeAsTierName))))
            {
                this.VerboseWriter(string.Format(CultureInfo.InvariantCulture, "The storage type {0} is not supported.", this.StorageType));
                return ReturnRecord.CreateRecord(HostStatus.TemporaryStorageNotSupported);
            }
            return base.Process();
        }

        protected override HostingUnitModification ModifyHostingUnitByName(string name)
        {
            this.VerboseWriter("Removing storage for hostingUnit name " + name);

            HostingUnit returnHostingUnit;
            // Starts as null, but every switch branch, including default, assigns it, so a record
            // always reaches HostingUnitModification.
            ReturnRecord result = null;

            // Unspecified maps to NonPersonal and PersonalvDiskStorage to Personal; every other
            // value is sent by name as a tier.
            switch (this.StorageType)
            {
                case StorageType.Unspecified:
                case StorageType.PersonalvDiskStorage:
                    // just in case a hypervisor doesn't return a storageCategory for temporary storage, use the passed in storagePath to match
                    result = this.Proxy.RemoveStorageForHostingUnitName(
                        out returnHostingUnit,
                        name,
                        ProviderHelper.HclEscapeName(this.StoragePath),
                        this.StorageType == StorageType.PersonalvDiskStorage ? Obrotro.Host.Sdk.StorageType.Personal : Obrotro.Host.Sdk.StorageType.NonPersonal,
                        this.storagePathContainerType == HostingUnitServiceSdkHelper.PathContainerType.Connections,
                        this.LoggingId);
                    break;
                default:
                    // The tier name sent is the enum value's ToString() name.
                    result = this.Proxy.RemoveStorageForHostingUnitTierName(
                        out returnHostingUnit,
                        name,
                        ProviderHelper.HclEscapeName(this.StoragePath),
                        this.StorageType.ToString(),
                        this.storagePathContainerType == HostingUnitServiceSdkHelper.PathContainerType.Connections,
                        this.LoggingId);

                    break;
            }

            return new HostingUnitModification(returnHostingUnit, result);
        }

        protected override HostingUnitModification ModifyHostingUnitById(Guid id)
        {
            this.VerboseWriter("Removing storage for hostingUnit id " + id);

            HostingUnit returnHostingUnit;
            ReturnRecord result = null;

            // Same mapping as the by-name path, with the hosting unit identified by id.
            switch (this.StorageType)
            {
                case StorageType.Unspecified:
                case StorageType.PersonalvDiskStorage:
                    // just in case a hypervisor doesn't return a storageCategory for temporary storage, use the passed in storagePath to match
                    result = this.Proxy.RemoveStorageForHostingUnitId(
                        out returnHostingUnit,
                        id,
                        ProviderHelper.HclEscapeName(this.StoragePath),
                        this.StorageType == StorageType.PersonalvDiskStorage ? Obrotro.Host.Sdk.StorageType.Personal : Obrotro.Host.Sdk.StorageType.NonPersonal,
                        this.storagePathContainerType == HostingUnitServiceSdkHelper.PathContainerType.Connections,
                        this.LoggingId);
                    break;
                default:
                    result = this.Proxy.RemoveStorageForHostingUnitTierId(
                        out returnHostingUnit,
                        id,
                        ProviderHelper.HclEscapeName(this.StoragePath),
                        this.StorageType.ToString(),
                        this.storagePathContainerType == HostingUnitServiceSdkHelper.PathContainerType.Connections,
                        this.LoggingId);

                    break;
            }

            return new HostingUnitModification(returnHostingUnit, result);
        }
    }
}
