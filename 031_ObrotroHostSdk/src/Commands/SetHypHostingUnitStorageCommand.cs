/*
 * Changes the storage path on a hosting unit in the hypervisor provider tree, by name or by uid,
 * and writes the updated unit to the pipeline. Process resolves the unit path and checks that its
 * hypervisor connection is reachable. It then turns the storage path into a hypervisor path,
 * prefixed with the unit's root path where needed. Last, it makes one of four proxy calls, chosen
 * by whether the service takes a storage tier name and whether the unit was named by uid. Failures
 * before the final call return their own status; a failure of the final call is written as an
 * error record.
 */
namespace Obrotro.Host.Sdk.Commands
{
    using System.Globalization;
    using System.Management.Automation;
    using Obrotro.Fma.Sdk.CommonCmdlets;
    using Obrotro.Xaxd.Utils.Strings;
    using System;
    using System.Linq;

    [Cmdlet(VerbsCommon.Set, "HypHostingUnitStorage")]
    [OutputType(typeof(HostingUnit))]
    public class SetHypHostingUnitStorageCommand : LoggingCmdletBase
    {
        [Parameter(Mandatory = true, Position = 0)]
        [ValidateNotNull]
        public string LiteralPath { get; set; }

        [Parameter(Mandatory = true, Position = 1, ValueFromPipeline = true)]
        [ValidateNotNull]
        [PSObjectToStoragePath]
        public string StoragePath { get; set; }

        [Parameter]
        public StorageType StorageType { get; set; }

        [Parameter(Mandatory = false)]
        public bool? Superseded { get; set; }

        /// <summary>
        /// Writes the error only while StopWriteVerbose is false, so when it is set a failed
        /// storage change produces no error output at all.
        /// </summary>
        internal void ErrorWriter(ErrorRecord errorRecord)
        {
            if (!this.StopWriteVerbose)
            {
                this.WriteError(errorRecord);
            }
        }

        /// <summary>
        /// Any check that fails before the final proxy call stops the work and returns its own
        /// status. After that call the method returns Success even when the call failed, so that
        /// failure shows only through ErrorWriter.
        /// </summary>
        protected override ReturnRecord Process()
        {
            ReturnRecord rr;
            HostingUnit hostingUnitMod;

            // Stays null for Storage and PersonalvDiskStorage, which use the personal or
            // non-personal calls below; any other value is sent to the service as a tier name.
            var storageTierName = (string)null;

            var rootHypDrive = "XDHyp:\\";

            // Other storage types are only accepted when the service reports the
            // "StorageTypeAsTierName" capability. The enum member's name then becomes the tier
            // name. If the capability query fails or lacks that entry, the cmdlet returns
            // TemporaryStorageNotSupported.
            if (this.StorageType != StorageType.Storage && this.StorageType != StorageType.PersonalvDiskStorage)
            {
                rr = this.Proxy.GetServiceAddedCapability(out string[] capabilities);
                if (rr.IsSuccess && capabilities.Contains("StorageTypeAsTierName"))
                {
                    storageTierName = this.StorageType.ToString();
                }
                else
                {
                    this.VerboseWriter(string.Format(CultureInfo.InvariantCulture, "The storage type {0} is not supported.", this.StorageType));
                    return ReturnRecord.CreateRecord(HostStatus.TemporaryStorageNotSupported);
                }
            }

            // Without a session state the default "XDHyp:\" root is kept and LiteralPath is used
            // unresolved.
            if (this.SessionState != null)
            {
                rootHypDrive = this.CurrentProviderLocation("Obrotro.Hypervisor").Drive.Root;
                this.LiteralPath = this.SessionState.Path.GetUnresolvedProviderPathFromPSPath(this.LiteralPath, out _, out _);
            }

            // Only a path inside the hosting units container is accepted; itemName receives the
            // unit's path part.
            var containerType = HostingUnitServiceSdkHelper.ValidateItemPathForModifyOperation(this.LiteralPath, rootHypDrive, out var itemName, 2, 2);
            if (containerType != HostingUnitServiceSdkHelper.PathContainerType.HostingUnits)
            {
                this.VerboseWriter("The path is invalid.");
                return ReturnRecord.CreateRecord(HostStatus.InputHostingUnitsPathInvalid);
            }

            // The connection check and later calls get either the name or the uid, with the unused
            // one passed as an empty string or Guid.Empty.
            var isUid = HostingUnitServiceSdkHelper.TryGetUidFromPathPart(itemName, out Guid id);
            this.VerboseWriter("Checking connection is available");
            rr = this.Proxy.CheckHostingUnitHypervisorConnectionIsAvailable(
                isUid ? string.Empty : itemName,
                isUid ? id : Guid.Empty);
            if (!rr.Matches(ReturnCode.Success))
            {
                this.VerboseWriter("The hostingUnits connection is not available.");
                return rr;
            }

            if (this.SessionState != null)
            {
                this.VerboseWriter("Calling resolved path from ps path.");
                // Only the first resolved path is used; a wildcard that matches several items
                // still changes one path.
                var resolvedStoragePath = this.GetResolvedProviderPathFromPSPath(this.StoragePath, out _);
                this.StoragePath = resolvedStoragePath[0];

                var storagePathContainerType = HostingUnitServiceSdkHelper.ValidatePathContainer(this.StoragePath, rootHypDrive);
                this.StoragePath = HostingUnitServiceSdkHelper.ExtractHypervisorPath(this.StoragePath, rootHypDrive);

                // When the storage path was given under the hosting unit container, the unit's
                // RootPath is joined to it by plain string concatenation, with no separator added.
                // A root of "/" adds nothing.
                if (storagePathContainerType == HostingUnitServiceSdkHelper.PathContainerType.HostingUnits)
                {
                    if (isUid)
                    {
                        HostingUnit.GetHostingUnitByUid(out var hostingUnit, id, this.Proxy);
                        if (hostingUnit.RootPath != "/")
                        {
                            this.StoragePath = hostingUnit.RootPath + this.StoragePath;
                        }
                    }
                    else
                    {
                        HostingUnit.GetHostingUnitByName(out var hostingUnit, itemName, this.Proxy);
                        if (hostingUnit.RootPath != "/")
                        {
                            this.StoragePath = hostingUnit.RootPath + this.StoragePath;
                        }
                    }
                }
            }
            else
            {
                this.StoragePath = HostingUnitServiceSdkHelper.ExtractHypervisorPath(this.StoragePath, rootHypDrive);
            }


            // Storage maps to NonPersonal and PersonalvDiskStorage maps to Personal. Superseded is
            // sent as a value plus a flag, so an omitted switch goes as false with HasValue false,
            // not as a real false.
            if (storageTierName == null)
            {
                if (!isUid)
                {
                    this.VerboseWriter("Modifying storage settings for hostingUnit name " + itemName);
                    rr = this.Proxy.SetStorageForHostingUnitName(out hostingUnitMod, itemName, ProviderHelper.HclEscapeName(this.StoragePath), this.StorageType == StorageType.Storage ? Obrotro.Host.Sdk.StorageType.NonPersonal : Obrotro.Host.Sdk.StorageType.Personal, this.Superseded.GetValueOrDefault(), this.Superseded.HasValue, this.LoggingId);
                }
                else
                {
                    this.VerboseWriter("Modifying storage settings for hostingUnit id " + id.ToString());
                    rr = this.Proxy.SetStorageForHostingUnitId(out hostingUnitMod, id, ProviderHelper.HclEscapeName(this.StoragePath), this.StorageType == StorageType.Storage ? Obrotro.Host.Sdk.StorageType.NonPersonal : Obrotro.Host.Sdk.StorageType.Personal, this.Superseded.GetValueOrDefault(), this.Superseded.HasValue, this.LoggingId);
                }
            }
            else
            {
                if (!isUid)
                {
                    this.VerboseWriter("Modifying storage settings for hostingUnit name " + itemName);
                    rr = this.Proxy.SetStorageForHostingUnitTierName(out hostingUnitMod, itemName, ProviderHelper.HclEscapeName(this.StoragePath), storageTierName, this.Superseded.GetValueOrDefault(), this.Superseded.HasValue, this.LoggingId);
                }
                else
                {
                    this.VerboseWriter("Modifying storage settings for hostingUnit id " + id.ToString());
                    rr = this.Proxy.SetStorageForHostingUnitTierId(out hostingUnitMod, id, ProviderHelper.HclEscapeName(this.StoragePath), storageTierName, this.Superseded.GetValueOrDefault(), this.Superseded.HasValue, this.LoggingId);
                }
            }
            
            // The returned unit, or null, is written before the result is checked, so a failed
            // call can still put a null on the pipeline.
            this.WriteObject(null == hostingUnitMod ? null : hostingUnitMod.PrepareConnectionTypeForDisplay());
            if (!rr.Matches(HostStatus.Success))
            {
                this.ErrorWriter(this.CreateErrorRecordForReturnRecord(rr));
            }

            return ReturnRecord.CreateRecord(HostStatus.Success);
        }
    }
}
