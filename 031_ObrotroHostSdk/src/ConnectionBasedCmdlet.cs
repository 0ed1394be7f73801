/*
 * Base for cmdlets that act on one hypervisor connection named by a provider path. Process
 * resolves LiteralPath against the current hypervisor drive and requires it to name an entry in
 * the Connections container. It then looks the connection up by uid or by name, first on the
 * session drive and then through the service proxy. The connection and any password found go to
 * the derived class's PerformWork, whose record becomes the result.
 */
namespace Obrotro.Host.Sdk
{
    using Obrotro.Fma.Sdk.CommonCmdlets;
    using System;
    using System.Linq;
    using System.Management.Automation;
    using System.Security;

    public abstract class ConnectionBasedCmdlet : WcfCmdletBase
    {
        protected ConnectionBasedCmdlet()
        {
        }

        /// <summary>
        /// Called only once a connection has been found. password comes only from the session
        /// drive, so it is null whenever that drive supplied none.
        /// </summary>
        protected abstract ReturnRecord PerformWork(HypervisorConnection hypervisorConnection, SecureString password);
        protected override ReturnRecord Process()
        {
            ReturnRecord record = ReturnRecord.CreateRecord<HostStatus>(HostStatus.Success);
            // Used as the drive root when there is no session state; otherwise it is replaced by
            // the root of the current Obrotro.Hypervisor provider location.
            string driveRoot = "XDHyp:\\";
            ProviderInfo provider = null;
            if (base.SessionState != null)
            {
                driveRoot = base.CurrentProviderLocation("Obrotro.Hypervisor").Drive.Root;
                PSDriveInfo drive = null;
                // Turns the PowerShell path into a provider path and captures the provider, whose
                // drives are searched below for a connection held in the session.
                this.LiteralPath = base.SessionState.Path.GetUnresolvedProviderPathFromPSPath(this.LiteralPath, out provider, out drive);
            }
            // entityId receives the part of the path that names the connection.
            HostingUnitServiceSdkHelper.PathContainerType type = HostingUnitServiceSdkHelper.ValidateItemPathForModifyOperation(this.LiteralPath, driveRoot, out string entityId, 2, 2);
            if (type != HostingUnitServiceSdkHelper.PathContainerType.Connections)
            {
                base.VerboseWriter("The path is invalid and cannot point to a HostingUnits container.");
                return ReturnRecord.CreateRecord<HostStatus>(HostStatus.InputConnectionsPathInvalid);
            }
            // A path part that parses as a Guid is looked up by uid, and anything else by name;
            // result is only meaningful when isUid is true.
            bool isUid = HostingUnitServiceSdkHelper.TryGetUidFromPathPart(entityId, out Guid result);
            SecureString password = null;
            HypervisorConnection connection = null;
            bool foundInSession = false;
            if ((base.SessionState != null) && (provider != null))
            {
                // Only the drive whose root matches the resolved drive root is consulted, and only
                // when it is a HypervisorDriveInfo.
                HypervisorDriveInfo sessionDrive = provider.Drives.FirstOrDefault<PSDriveInfo>(x => x.Root == driveRoot) as HypervisorDriveInfo;
                if (sessionDrive != null)
                {
                    (HypervisorConnection, SecureString) tuple = isUid ? sessionDrive.GetHypervisorConnectionById(result) : sessionDrive.GetHypervisorConnectionByName(entityId);
                    HypervisorConnection sessionConnection = tuple.Item1;
                    // Only a connection counts as a session hit. A password on its own is kept,
                    // and the connection is then fetched from the service.
                    password = tuple.Item2;
                    if (sessionConnection != null)
                    {
                        foundInSession = true;
                        connection = tuple.Item1;
                    }
                }
            }
            if (!foundInSession)
            {
                // When the session supplied the connection, this is skipped and record keeps its
                // initial Success, so only the null test below can fail.
                record = isUid ? HypervisorConnection.GetHypervisorConnectionByUid(out connection, result, base.Proxy) : HypervisorConnection.GetHypervisorConnectionByName(out connection, entityId, base.Proxy);
            }
            // A connection that neither the session nor the service has is reported as not
            // found.
            return ((!record.Matches<HostStatus>(HostStatus.Success) || (connection == null)) ? ReturnRecord.CreateRecord<HostStatus>(HostStatus.HypervisorConnectionObjectNotFound) : this.PerformWork(connection, password));
        }

        /// <summary>
        /// Takes pipeline input, and ValidateNotNull rejects a null path before Process runs.
        /// </summary>
        [Parameter(Position=0, Mandatory=true, ValueFromPipeline=true), PSObjectToLiteralPath, ValidateNotNull]
        public string LiteralPath { get; set; }
    }
}
