/*
 * Base for cmdlets that modify a hosting unit named by LiteralPath, using a second provider path
 * held in ResourcePath. Process checks that the path points into HostingUnits and asks the service
 * whether the unit's connection is available. It then resolves ResourcePath to a hypervisor path
 * and hands the change to ModifyHostingUnitById or ModifyHostingUnitByName. The changed unit is
 * written to the pipeline, and a failed change is reported as a non-terminating error while
 * Success is still returned.
 */
namespace Obrotro.Host.Sdk
{
    using Obrotro.Fma.Sdk.CommonCmdlets;
    using System;
    using System.Management.Automation;

    public abstract class ModifyHostingUnitCmdletBase : LoggingCmdletBase
    {
        protected ModifyHostingUnitCmdletBase()
        {
        }

        /// <summary>
        /// Errors are written only while StopWriteVerbose is false, so setting that flag drops them
        /// too.
        /// </summary>
        internal void ErrorWriter(ErrorRecord errorRecord)
        {
            if (!base.StopWriteVerbose)
            {
                base.WriteError(errorRecord);
            }
        }

        protected override ReturnRecord Process()
        {
            ReturnRecord record;
            HostingUnit unit;
            string driveRoot = "XDHyp:\\";
            if (base.SessionState != null)
            {
                driveRoot = base.CurrentProviderLocation("Obrotro.Hypervisor").Drive.Root;
                // The provider and drive are discarded; only the resolved path is kept.
                this.LiteralPath = base.SessionState.Path.GetUnresolvedProviderPathFromPSPath(this.LiteralPath, out ProviderInfo _, out PSDriveInfo _);
            }
            if (HostingUnitServiceSdkHelper.ValidateItemPathForModifyOperation(this.LiteralPath, driveRoot, out string entityId, 2, 2) != HostingUnitServiceSdkHelper.PathContainerType.HostingUnits)
            {
                base.VerboseWriter("The path is invalid.");
                return ReturnRecord.CreateRecord<HostStatus>(HostStatus.InputHostingUnitsPathInvalid);
            }
            bool isUid = HostingUnitServiceSdkHelper.TryGetUidFromPathPart(entityId, out Guid result);
            base.VerboseWriter("Checking connection is available");
            // The service takes either a name or a uid: a uid path sends an empty name with the
            // Guid, and a name path sends the name with Guid.Empty.
            record = base.Proxy.CheckHostingUnitHypervisorConnectionIsAvailable(isUid ? string.Empty : entityId, isUid ? result : Guid.Empty);
            // This result is compared as a ReturnCode, while the later results are compared as
            // HostStatus.
            if (!record.Matches<ReturnCode>(ReturnCode.Success))
            {
                base.VerboseWriter("The hostingUnits connection is not available.");
                // The terminating error is built from the service's own record.
                base.ThrowTerminatingError(base.CreateErrorRecordForReturnRecord(record));
            }
            if (base.SessionState != null)
            {
                base.VerboseWriter("Calling resolved path from ps path.");
                try
                {
                    this.ResourcePath = base.SessionState.Path.GetUnresolvedProviderPathFromPSPath(this.ResourcePath, out ProviderInfo _, out PSDriveInfo _);
                }
                catch (ItemNotFoundException)
                {
                    // When the resource may be missing, the exception is swallowed and
                    // ResourcePath keeps its unresolved text for ExtractHypervisorPath below.
                    if (this.ResourceMustExist())
                    {
                        throw;
                    }
                }
            }
            // Runs whether or not there is session state, so the derived method always sees
            // ResourcePath in hypervisor-path form.
            this.ResourcePath = HostingUnitServiceSdkHelper.ExtractHypervisorPath(this.ResourcePath, driveRoot);
            if (isUid)
            {
                HostingUnitModification modification = this.ModifyHostingUnitById(result);
                unit = modification.HostingUnit;
                record = modification.ModificationResult;
            }
            else
            {
                HostingUnitModification modification2 = this.ModifyHostingUnitByName(entityId);
                unit = modification2.HostingUnit;
                record = modification2.ModificationResult;
            }
            // Written before the result is checked, so a unit returned with a failure still
            // reaches the pipeline; a null unit is allowed.
            base.WriteObject(unit?.PrepareConnectionTypeForDisplay());
            if (!record.Matches<HostStatus>(HostStatus.Success))
            {
                this.ErrorWriter(base.CreateErrorRecordForReturnRecord(record));
            }
            return ReturnRecord.CreateRecord<HostStatus>(HostStatus.Success);
        }

        /// <summary>
        /// Returning true makes a missing ResourcePath fail by rethrowing the
        /// ItemNotFoundException.
        /// </summary>
        protected abstract bool ResourceMustExist();
        protected abstract ModifyHostingUnitCmdletBase.HostingUnitModification ModifyHostingUnitById(Guid id);
        protected abstract ModifyHostingUnitCmdletBase.HostingUnitModification ModifyHostingUnitByName(string name);
        /// <summary>
        /// Supplied by the derived class; Process reads it and writes back first the resolved and
        /// then the extracted path.
        /// </summary>
        protected abstract string ResourcePath { get; set; }

        [Parameter(Mandatory=true, Position=0), ValidateNotNull]
        public string LiteralPath { get; set; }

        /// <summary>
        /// Pairs the changed unit with the service's result; Process writes the unit and reports
        /// any non-Success result separately.
        /// </summary>
        protected class HostingUnitModification
        {
            public HostingUnitModification(HostingUnit hostingUnit, ReturnRecord modificationResult)
            {
                this.HostingUnit = hostingUnit;
                this.ModificationResult = modificationResult;
            }

            public HostingUnit HostingUnit { get; private set; }

            public ReturnRecord ModificationResult { get; private set; }
        }
    }
}
