/*
 * Unregisters the server with the given id through one proxy call and returns that call's result
 * unchanged.
 */
namespace Obrotro.Host.Sdk.Commands
{
    using System;
    using System.Management.Automation;
    using Obrotro.Fma.Sdk.CommonCmdlets;

    [Cmdlet(VerbsLifecycle.Unregister, "HypPvsServer")]
    public class UnregisterHypPvsServerCommand : WcfCmdletBase
    {
        [Parameter(Mandatory = true, ValueFromPipeline = true)]
        [ValidateNotNull]
        public Guid ServerId { get; set; }

        protected override ReturnRecord Process()
        {
            return this.Proxy.UnregisterPvsServer(this.ServerId);
        }
    }
}
