/*
 * Creates a virtual machine snapshot and writes the snapshot's provider path as a string.
 * PerformWork records the provider location prefix and starts the snapshot through the proxy,
 * keeping the returned operation id in a field. EndProcessing then polls the proxy with that id
 * every 100 ms until one of three things happens: the snapshot item is ready, a status other than
 * processing arrives, or the pipeline is stopping.
 */
namespace Obrotro.Host.Sdk.Commands
{
    using System;
    using System.Management.Automation;
    using System.ServiceModel;
    using System.Threading;

    using Obrotro.Fma.Sdk.CommonCmdlets;
    using Obrotro.Xaxd.Utils.Strings;


    /// <summary>
    /// PowerShell Cmdlet for creating new snapshots of virtual machines
    /// </summary>
    [Cmdlet(VerbsCommon.New, "HypVMSnapshot")]
    [OutputType(typeof(string))]
    public class NewHypVMSnapshotCommand : HostingUnitBasedCmdlet
    {
        #region Parameters

        /// <summary>
        /// Gets or sets the name of the snapshot
        /// </summary>
        [Parameter(Mandatory = true, Position = 1)]
        [ValidateNotNull]
        public string SnapshotName { get; set; }

        /// <summary>
        /// Gets or sets the description of the snapshot
        /// </summary>
        [Parameter(Mandatory = false, Position = 2)]
        public string SnapshotDescription { get; set; }

        /// <summary>
        /// Gets or sets the logging correlation Id used
        /// </summary>
        [Parameter(Mandatory = false)]
        public Guid? LoggingId{ get; set; }
        
        #endregion

        /// <summary>
        /// Stays the empty Guid unless the proxy hands back an operation id. EndProcessing treats
        /// the empty value as nothing to wait for.
        /// </summary>
        private Guid operationId;

        /// <summary>
        /// Set in PerformWork and put in front of the snapshot path in EndProcessing.
        /// </summary>
        private string providerLocationPrefix;

        #region FmaCmdletBase

        protected override ReturnRecord PerformWork(HypervisorConnection hypervisorConnection, System.Security.SecureString password, string itemPath)
        {
            providerLocationPrefix = HostingUnitServiceSdkHelper.ExtractProviderLocationPrefix(LiteralPath, DriveInfoRoot);

            ReturnRecord result;
            using (var passwordContainer = PasswordContainer.FromSecureString(password))
            {
                // The item path is escaped for the service before it is sent, and the operation id
                // comes back through the out parameter.
                result = Proxy.NewVMSnapshot(out operationId, hypervisorConnection, ProviderHelper.HclEscapeName(itemPath), passwordContainer?.Password, SnapshotName, SnapshotDescription, LoggingId);
            }
            return result;
        }

        protected override void EndProcessing()
        {
            if (operationId == default(Guid))
            {
                return; // not doing async operation
            }

            bool done = false;
            // Stopping ends the loop when the pipeline is being stopped, and no output is written
            // in that case.
            while (!done && !this.Stopping)
            {
                try
                {
                    HypervisorObject snapshot = null;
                    ReturnRecord snapshotResult;

                    using (var passwordContainer = PasswordContainer.FromSecureString(this.Password))
                    {
                        snapshotResult = this.Proxy.GetSnapshotItem(out snapshot, this.HypervisorConnection, operationId, passwordContainer?.Password);
                    }

                    if (snapshotResult.Matches(ReturnCode.Success))
                    {
                        var snapshotObjectPath = snapshot.ObjectPath;

                        done = true;

                        //escape any '%' characters in the path.
                        snapshotObjectPath = ProviderHelper.PowerShellEscapeName(snapshotObjectPath);
                        // After escaping, forward slashes in the object path become backslashes
                        // for the provider path.
                        snapshotObjectPath = ProviderHelper.EscapeAwareReplace(snapshotObjectPath, '/', '\\');

                        //return full path
                        if (this.HostingUnit != null)
                        {
                            // Drops as many leading characters as the hosting unit's root path
                            // has. For example, with root 'hu' and object path 'hu/vm' (now
                            // 'hu\vm', if nothing needed escaping), this leaves '\vm'.
                            snapshotObjectPath =
                                snapshotObjectPath.Substring(this.HostingUnit.RootPath.Length).TrimStart('/');
                        }

                        // Leading separators are trimmed before the join. For example, prefix
                        // 'P:\hu' and '\vm' give 'P:\hu\vm'.
                        snapshotObjectPath = providerLocationPrefix + @"\" + snapshotObjectPath.TrimStart('/', '\\');
                        
                        WriteObject(snapshotObjectPath);
                    }
                    else if (snapshotResult.ReturnValue != HostStatus.OperationProcessing.ToString())
                    {
                        this.ThrowTerminatingError(CreateErrorRecordForReturnRecord(snapshotResult));
                    }
                    else
                    {
                        //wait a bit before touching the SDK again
                        Thread.Sleep(100);
                    }
                }
                catch (CommunicationException communicationException)
                {
                    // Transport failures are reported as RemoteServerUnavailable and other
                    // exceptions as RemoteServerError; both end the cmdlet.
                    this.ThrowTerminatingError(SdkErrorRecord.CreateErrorRecord(communicationException, ReturnCode.RemoteServerUnavailable));
                }
                catch (Exception exception)
                {
                    this.ThrowTerminatingError(SdkErrorRecord.CreateErrorRecord(exception, ReturnCode.RemoteServerError));
                }
            }
        }
        
        #endregion
    }
}
