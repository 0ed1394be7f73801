namespace Obrotro.Host.Sdk.Commands
{
    using System.Management.Automation;
    using Obrotro.Xaxd.Wcf.Client.Models;

    /// <summary>
    /// Cmdlet to Set admin connection server.
    /// </summary>
    [Cmdlet(VerbsCommon.Set, "HypAdminConnection")]
    [OutputType(typeof(void))]
    public class SetHypAdminConnectionCommand : PSCmdlet
    {
        /// <summary>
        /// Gets or sets the admin address to be used for accessing HypervisorManagement, MachineManagement, AsyncJobManagement and ZoneManagement services
        /// </summary>
        [Parameter]
        public string AdminAddress { get; set; }

        /// <summary>
        /// Gets or sets the user's bearer token to be used when calling the Admin HTTP endpoint
        /// </summary>
        [Parameter]
        [AllowNull]
        public string BearerToken { get; set; }

        /// <summary>
        /// Gets or sets the admin client IP
        /// </summary>
        [Parameter]
        public string AdminClientIP { get; set; }

        /// <summary>
        /// Gets or sets the trace parent
        /// </summary>
        [Parameter]
        [AllowNull]
        public string TraceParent { get; set; }

        /// <summary>
        /// Gets or sets the trace state
        /// </summary>
        [Parameter]
        [AllowNull]
        public string TraceState { get; set; }

        /// <inheritdoc />
        protected override void ProcessRecord()
        {
            // Without a session state no drive is changed and the cmdlet does nothing.
            if (this.SessionState != null)
            {
                PSDriveInfo drive = this.CurrentProviderLocation(ProviderHelper.ProviderId).Drive;
                var hypervisorDrive = drive as HypervisorDriveInfo;

                if (hypervisorDrive != null)
                {
                    // An empty or missing address leaves the current address and binding as they
                    // are.
                    if (!string.IsNullOrEmpty(this.AdminAddress))
                    {
                        hypervisorDrive.AdminAddress = this.AdminAddress;
                        // Setting an address also switches the drive to the authenticated HTTP
                        // admin binding.
                        hypervisorDrive.AdminBinding = SdkBinding.HttpAuthenticatedAdmin;
                    }
                    // On the current drive an explicitly bound null token, client IP or trace value is
                    // still assigned, which clears it.
                    if (this.MyInvocation.BoundParameters.ContainsKey(nameof(this.BearerToken)))
                    {
                        hypervisorDrive.BearerToken = this.BearerToken;
                    }
                    if (this.MyInvocation.BoundParameters.ContainsKey(nameof(this.AdminClientIP)))
                    {
                        hypervisorDrive.AdminClientIP = this.AdminClientIP;
                    }
                    if (this.MyInvocation.BoundParameters.ContainsKey(nameof(this.TraceParent)))
                    {
                        hypervisorDrive.TraceParent = this.TraceParent;
                    }
                    if (this.MyInvocation.BoundParameters.ContainsKey(nameof(this.TraceState)))
                    {
                        hypervisorDrive.TraceState = this.TraceState;
                    }
                }

                // also update any other open drives
                foreach (PSDriveInfo psDrive in drive.Provider.Drives)
                {
                    var hypervisorPsDrive = psDrive as HypervisorDriveInfo;
                    if (hypervisorPsDrive != null)
                    {
                        if (!string.IsNullOrEmpty(this.AdminAddress))
                        {
                            hypervisorPsDrive.AdminAddress = this.AdminAddress;
                            hypervisorPsDrive.AdminBinding =
                                SdkBinding.HttpAuthenticatedAdmin;
                        }
                        // Unlike the current drive, a null or empty token, client IP or trace value
                        // never clears the one on other drives.
                        if (!string.IsNullOrEmpty(this.BearerToken))
                        {
                            hypervisorPsDrive.BearerToken = this.BearerToken;
                        }
                        if (!string.IsNullOrEmpty(this.AdminClientIP))
                        {
                            hypervisorPsDrive.AdminClientIP = this.AdminClientIP;
                        }
                        if (!string.IsNullOrEmpty(this.TraceParent))
                        {
                            hypervisorPsDrive.TraceParent = this.TraceParent;
                        }
                        if (!string.IsNullOrEmpty(this.TraceState))
                        {
                            hypervisorPsDrive.TraceState = this.TraceState;
                        }
                    }
                }
            }
        }
    }
}
