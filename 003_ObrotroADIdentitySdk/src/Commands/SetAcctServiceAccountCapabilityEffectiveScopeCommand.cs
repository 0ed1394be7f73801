/*
 * A cmdlet that sends one service account's UID, a capability name and an effective scope to the
 * proxy and returns its result, writing nothing to the pipeline. Capability and EffectiveScope are
 * optional, so either may reach the proxy as null.
 */
using System;
using System.Management.Automation;
using Obrotro.Fma.Sdk.CommonCmdlets;

namespace Obrotro.ADIdentity.Sdk.Commands
{
    [Cmdlet(VerbsCommon.Set, "AcctServiceAccountCapabilityEffectiveScope")]
    [OutputType(typeof(void))]
    public class SetAcctServiceAccountCapabilityEffectiveScopeCommand : LoggingCmdletBase
    {
        [Parameter(Mandatory = true,
            ParameterSetName = "ByID",
            ValueFromPipelineByPropertyName = true)]
        public Guid ServiceAccountUid { get; set; }

        [Parameter()]
        public string Capability { get; set; }

        [Parameter()]
        public string EffectiveScope { get; set; }

        protected override ReturnRecord Process()
        {
            return this.Proxy.SetServiceAccountCapabilityEffectiveScope(
                ServiceAccountUid,
                Capability,
                EffectiveScope,
                LoggingId);
        }
    }
}
