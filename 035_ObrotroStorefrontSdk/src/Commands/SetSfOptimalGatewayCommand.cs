/*
 * Builds an OptimalGateway object from the cmdlet's parameters and sends it to the service proxy
 * together with the site id, resource path and farm. The farm travels as its own argument rather
 * than inside the gateway object. The service's record is returned as the result, and Process
 * writes no pipeline output.
 */
using System;
using System.Management.Automation;
using Obrotro.Fma.Sdk.CommonCmdlets;

namespace Obrotro.Storefront.Sdk.Commands
{
    [Cmdlet(VerbsCommon.Set, "SfOptimalGateway")]
    public class SetSfOptimalGatewayCommand : LoggingCmdletBase
    {
        #region Parameters

        [Parameter(Mandatory = true, ValueFromPipelineByPropertyName = true)]
        public long SiteId { get; set; }

        [Parameter(Mandatory = true, ValueFromPipelineByPropertyName = true)]
        [ValidateNotNullOrEmpty()]
        public String ResourcesVirtualPath { get; set; }

        [Parameter(Mandatory = true)]
        [ValidateNotNullOrEmpty()]
        public String[] HostNames { get; set; }

        [Parameter(Mandatory = true)]
        [ValidateNotNullOrEmpty()]
        public String[] StaUrls { get; set; }

        [Parameter(Mandatory = true)]
        [ValidateNotNullOrEmpty()]
        public String Farm { get; set; }

        /// <summary>
        /// When omitted this stays default(TimeSpan), which is zero; Process then substitutes one
        /// hour.
        /// </summary>
        [Parameter(Mandatory = false)]
        public TimeSpan StasBypassDuration { get; set; }

        [Parameter(Mandatory = false)]
        public SwitchParameter StasUseLoadBalancing { get; set; }

        [Parameter(Mandatory = false)]
        public SwitchParameter EnableSessionReliability { get; set; }

        [Parameter(Mandatory = false)]
        public SwitchParameter UseTwoTickets { get; set; }

        [Parameter(Mandatory = false)]
        public SwitchParameter EnabledOnDirectAccess { get; set; }

        #endregion

        protected override ReturnRecord Process()
        {
            // Switch parameters convert implicitly to bool, so any omitted switch is sent as
            // false. For the bypass duration, omitting it or passing 00:00:00 leaves zero, so one
            // hour is sent; passing 00:30:00 sends thirty minutes unchanged. An explicit zero
            // therefore cannot be told apart from leaving the parameter out.
            var optimalGateway = new OptimalGateway()
            {
                HostNames = HostNames,
                StaUrls = StaUrls,
                StasUseLoadBalancing = StasUseLoadBalancing,
                StasBypassDuration = StasBypassDuration == default(TimeSpan) ? TimeSpan.FromHours(1) : StasBypassDuration,
                EnableSessionReliability = EnableSessionReliability,
                UseTwoTickets = UseTwoTickets,
                EnabledOnDirectAccess = EnabledOnDirectAccess
            };

            return this.Proxy.SetOptimalGateway(SiteId, ResourcesVirtualPath, Farm, optimalGateway, LoggingId);
        }
    }
}
