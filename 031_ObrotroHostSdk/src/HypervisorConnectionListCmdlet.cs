/*
 * Base for cmdlets that change a hypervisor connection named by LiteralPath. Process resolves the
 * path, requires it to point into the Connections container and chooses where the change is made.
 * UpdateLocalConnection is used when the session drive holds the connection or a password for it,
 * and UpdateServerConnection otherwise. The connection returned is written to the pipeline, and
 * its status then decides whether the cmdlet reports Success, a non-terminating error or the
 * failed record.
 */
namespace Obrotro.Host.Sdk
{
    using Obrotro.Fma.Sdk.CommonCmdlets;
    using System;
    using System.Linq;
    using System.Management.Automation;
    using System.Security;

    public abstract class HypervisorConnectionListCmdlet : LoggingCmdletBase
    {
        protected HypervisorConnectionListCmdlet()
        {
        }

        protected override ReturnRecord Process()
        {
            ReturnRecord record = ReturnRecord.CreateRecord<HostStatus>(HostStatus.Success);
            HypervisorConnection connection = null;
            // Used as the drive root when there is no session state; otherwise it is replaced by
            // the current Obrotro.Hypervisor location's root.
            string driveRoot = "XDHyp:\\";
            ProviderInfo provider = null;
            if (base.SessionState != null)
            {
                driveRoot = base.CurrentProviderLocation("Obrotro.Hypervisor").Drive.Root;
                PSDriveInfo drive = null;
                this.LiteralPath = base.SessionState.Path.GetUnresolvedProviderPathFromPSPath(this.LiteralPath, out provider, out drive);
            }
            // Any container other than Connections yields InputConnectionsPathInvalid.
            HostingUnitServiceSdkHelper.PathContainerType type = HostingUnitServiceSdkHelper.ValidateItemPathForModifyOperation(this.LiteralPath, driveRoot, out string entityId, 2, 2);
            if (type != HostingUnitServiceSdkHelper.PathContainerType.Connections)
            {
                base.VerboseWriter("The path is invalid.");
                return ReturnRecord.CreateRecord<HostStatus>(HostStatus.InputConnectionsPathInvalid);
            }
            bool isUid = HostingUnitServiceSdkHelper.TryGetUidFromPathPart(entityId, out Guid result);
            base.VerboseWriter("Adding address for hypervisor connection");
            bool foundInSession = false;
            if ((base.SessionState != null) && (provider != null))
            {
                HypervisorDriveInfo sessionDrive = provider.Drives.FirstOrDefault<PSDriveInfo>(x => x.Root == driveRoot) as HypervisorDriveInfo;
                if (sessionDrive != null)
                {
                    (HypervisorConnection, SecureString) tuple = isUid ? sessionDrive.GetHypervisorConnectionById(result) : sessionDrive.GetHypervisorConnectionByName(entityId);
                    HypervisorConnection sessionConnection = tuple.Item1;
                    // A session hit needs only one part of the tuple. The connection found here is
                    // not passed on: the derived method gets the drive and the name or uid, and
                    // looks the connection up itself.
                    if ((sessionConnection != null) || (tuple.Item2 != null))
                    {
                        foundInSession = true;
                        (ReturnRecord, HypervisorConnection) localUpdate = this.UpdateLocalConnection(entityId, sessionDrive, isUid, result);
                        record = localUpdate.Item1;
                        connection = localUpdate.Item2;
                    }
                }
            }
            if (!foundInSession)
            {
                (ReturnRecord, HypervisorConnection) serverUpdate = this.UpdateServerConnection(entityId, isUid, result);
                record = serverUpdate.Item1;
                connection = serverUpdate.Item2;
            }
            // Written before the status is checked, so a connection returned with a failure status
            // still reaches the pipeline, and a null connection passes null to WriteObject.
            base.WriteObject(connection?.PrepareConnectionTypeForDisplay());
            if (!record.Matches<HostStatus>(HostStatus.Success))
            {
                // A duplicate address is reported as a non-terminating error and the cmdlet still
                // returns Success; any other failure is returned as the result.
                if (record.Matches<HostStatus>(HostStatus.HypervisorConnectionAddressDuplicateObjectExists))
                {
                    this.ErrorWriter(base.CreateErrorRecordForReturnRecord(record));
                }
                else
                {
                    return record;
                }
            }
            return ReturnRecord.CreateRecord<HostStatus>(HostStatus.Success);
        }

        /// <summary>
        /// Receives the matching session drive with the name and parsed uid from the path;
        /// connectionId is only meaningful when isUid is true.
        /// </summary>
        protected abstract (ReturnRecord record, HypervisorConnection connection) UpdateLocalConnection(string connectionName, HypervisorDriveInfo sessionData, bool isUid, Guid connectionId);
        /// <summary>
        /// Used when the session drive has neither a connection nor a password for the entry.
        /// </summary>
        protected abstract (ReturnRecord record, HypervisorConnection connection) UpdateServerConnection(string connectionName, bool isUid, Guid connectionId);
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

        /// <summary>
        /// Bound from the pipeline at position 1, while LiteralPath is only positional.
        /// </summary>
        [Parameter(Mandatory=true, Position=1, ValueFromPipeline=true), ValidateNotNull]
        public string HypervisorAddress { get; set; }

        [Parameter(Mandatory=true, Position=0), ValidateNotNull]
        public string LiteralPath { get; set; }
    }
}
