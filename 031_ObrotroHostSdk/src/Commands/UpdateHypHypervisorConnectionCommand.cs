/*
 * Refreshes the hypervisor connection supplied by the connection-based base cmdlet and writes
 * nothing. The optional logging id is passed straight through to the proxy.
 */
namespace Obrotro.Host.Sdk.Commands
{
    using System;
    using System.Management.Automation;
    using Obrotro.Fma.Sdk.CommonCmdlets;

    [Cmdlet(VerbsData.Update, "HypHypervisorConnection")]
    [OutputType(typeof(void))]
    public class UpdateHypHypervisorConnectionCommand : ConnectionBasedCmdlet
    {
        /// <summary>
        /// When omitted this stays null, and the proxy call receives null.
        /// </summary>
        [Parameter(Mandatory = false)]
        public Guid? LoggingId { get; set; }

        protected override ReturnRecord PerformWork(HypervisorConnection hypervisorConnection, System.Security.SecureString password)
        {
            return this.Proxy.RefreshHypervisorConnectionForConnection(
                hypervisorConnection,
                this.LoggingId);
        }
    }
}
