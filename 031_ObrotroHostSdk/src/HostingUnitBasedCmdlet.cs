/*
 * Base for cmdlets that work on an item below a hypervisor connection or a hosting unit. Process
 * resolves LiteralPath, classifies it by container and finds the owning connection: for a hosting
 * unit through the service, and for a connection first on the session drive and then through the
 * service. It stores the drive root, hosting unit, connection and password for derived classes,
 * sets the connection's FullPath, builds the item path and calls PerformWork. Each failure returns
 * a HostStatus record, and PerformWork is not called.
 */
namespace Obrotro.Host.Sdk
{
    using Obrotro.Fma.Sdk.CommonCmdlets;
    using System;
    using System.Linq;
    using System.Management.Automation;
    using System.Security;

    public abstract class HostingUnitBasedCmdlet : WcfCmdletBase
    {
        protected HostingUnitBasedCmdlet()
        {
        }

        /// <summary>
        /// itemPath is the hypervisor path of the target item; for a hosting-unit path it is
        /// prefixed with the unit's RootPath.
        /// </summary>
        protected abstract ReturnRecord PerformWork(HypervisorConnection hypervisorConnection, SecureString password, string itemPath);
        /// <summary>
        /// Virtual, so a derived class can classify the path another way. It reads LiteralPath and
        /// DriveInfoRoot, so it only gives a meaningful answer after Process has set both.
        /// </summary>
        internal virtual HostingUnitServiceSdkHelper.PathContainerType ValidateHypervisorItemPath(out string entityId) => 
            HostingUnitServiceSdkHelper.ValidateHypervisorItemPath(this.LiteralPath, this.DriveInfoRoot, out entityId);

        protected override ReturnRecord Process()
        {
            ReturnRecord record = ReturnRecord.CreateRecord<HostStatus>(HostStatus.Success);
            // Set before validation, because ValidateHypervisorItemPath and ExtractHypervisorPath
            // both read it.
            this.DriveInfoRoot = "XDHyp:\\";
            ProviderInfo provider = null;
            if (base.SessionState != null)
            {
                this.DriveInfoRoot = base.CurrentProviderLocation("Obrotro.Hypervisor").Drive.Root;
                PSDriveInfo drive = null;
                // Captures the provider for the session-drive search in the Connections branch.
                this.LiteralPath = base.SessionState.Path.GetUnresolvedProviderPathFromPSPath(this.LiteralPath, out provider, out drive);
            }
            HostingUnitServiceSdkHelper.PathContainerType type = this.ValidateHypervisorItemPath(out string entityId);
            if (type == HostingUnitServiceSdkHelper.PathContainerType.Unknown)
            {
                base.VerboseWriter("The path is invalid, must point to a Connections or HostingUnits container.");
                return ReturnRecord.CreateRecord<HostStatus>(HostStatus.InputHypervisorItemPathInvalid);
            }
            bool isUid = HostingUnitServiceSdkHelper.TryGetUidFromPathPart(entityId, out Guid result);
            // Cleared on every call; only a session-drive hit in the Connections branch sets it
            // again.
            this.Password = null;
            if (type != HostingUnitServiceSdkHelper.PathContainerType.Connections)
            {
                if (type == HostingUnitServiceSdkHelper.PathContainerType.HostingUnits)
                {
                    base.VerboseWriter("Getting the hostingUnit specified in the path.");
                    // Hosting units are only looked up through the service; the session drive is
                    // not searched for them.
                    record = isUid ? HostingUnit.GetHostingUnitByUid(out HostingUnit unit, result, base.Proxy) : HostingUnit.GetHostingUnitByName(out unit, entityId, base.Proxy);
                    if (!record.Matches<HostStatus>(HostStatus.Success) || (unit == null))
                    {
                        base.VerboseWriter("Getting the hostingUnit specified in the path failed with result: " + record.ReturnValue);
                        return ReturnRecord.CreateRecord<HostStatus>(HostStatus.InvalidHypervisorItemPath);
                    }
                    HostingUnitServiceSdkHelper.EscapeHostingUnit(unit);
                    this.HostingUnit = unit;
                    // The connection comes from the hosting unit, and no password is set on this
                    // branch, so PerformWork receives null.
                    this.HypervisorConnection = unit.HypervisorConnection;
                }
            }
            else
            {
                base.VerboseWriter("Getting the hypervisorConnection specified in the path.");
                bool foundInSession = false;
                if ((base.SessionState != null) && (provider != null))
                {
                    HypervisorDriveInfo sessionDrive = provider.Drives.FirstOrDefault<PSDriveInfo>(x => x.Root == this.DriveInfoRoot) as HypervisorDriveInfo;
                    if (sessionDrive != null)
                    {
                        (HypervisorConnection, SecureString) tuple = isUid ? sessionDrive.GetHypervisorConnectionById(result) : sessionDrive.GetHypervisorConnectionByName(entityId);
                        HypervisorConnection sessionConnection = tuple.Item1;
                        // Here a password alone counts as a session hit. The service lookup is
                        // then skipped, HypervisorConnection stays null, and the check below
                        // returns InvalidHypervisorItemPath.
                        if ((sessionConnection != null) || (tuple.Item2 != null))
                        {
                            foundInSession = true;
                            base.VerboseWriter("Found a virtual connection.");
                            this.HypervisorConnection = tuple.Item1;
                            this.Password = tuple.Item2;
                        }
                    }
                }
                if (!foundInSession)
                {
                    record = isUid ? HypervisorConnection.GetHypervisorConnectionByUid(out HypervisorConnection serviceConnection, result, base.Proxy) : HypervisorConnection.GetHypervisorConnectionByName(out serviceConnection, entityId, base.Proxy);
                    this.HypervisorConnection = serviceConnection;
                }
                // After a session hit, record is still the initial Success, so only the null test
                // applies.
                if (!record.Matches<HostStatus>(HostStatus.Success) || (this.HypervisorConnection == null))
                {
                    base.VerboseWriter("Getting the connection specified in the path failed with result: " + record.ReturnValue);
                    return ReturnRecord.CreateRecord<HostStatus>(HostStatus.InvalidHypervisorItemPath);
                }
            }
            // FullPath is rebuilt from the connection name on each call, so connections from the
            // session drive and from the service get it in the same form.
            this.HypervisorConnection.FullPath = HostingUnitServiceSdkHelper.GeneratePathToConnection(this.HypervisorConnection.HypervisorConnectionName);
            string itemPath = HostingUnitServiceSdkHelper.ExtractHypervisorPath(this.LiteralPath, this.DriveInfoRoot);
            if (type == HostingUnitServiceSdkHelper.PathContainerType.HostingUnits)
            {
                // Joins with exactly one slash. For example, RootPath "/dc/cluster/" and itemPath
                // "/vm1" become "/dc/cluster" + "/" + "vm1" = "/dc/cluster/vm1".
                itemPath = this.HostingUnit.RootPath.TrimEnd(new char[] { '/' }) + "/" + itemPath.TrimStart(new char[] { '/' });
            }
            return this.PerformWork(this.HypervisorConnection, this.Password, itemPath);
        }

        protected string DriveInfoRoot { get; private set; }

        /// <summary>
        /// Set only on the HostingUnits branch.
        /// </summary>
        protected HostingUnit HostingUnit { get; private set; }

        protected HypervisorConnection HypervisorConnection { get; private set; }

        [PSObjectToLiteralPath, ValidateNotNull, Parameter(Position=0, Mandatory=true, ValueFromPipeline=true)]
        public string LiteralPath { get; set; }

        /// <summary>
        /// Comes only from the session drive; it is null for hosting-unit paths and for connections
        /// fetched from the service.
        /// </summary>
        protected SecureString Password { get; private set; }
    }
}
