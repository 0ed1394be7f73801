namespace Obrotro.Host.Sdk.Commands
{
    using System;
    using System.Management.Automation;
    using Obrotro.Fma.Sdk.CommonCmdlets;

    /// <summary>
    /// Registers a server with a HC with the config space
    /// </summary>
    [Cmdlet(VerbsLifecycle.Register, "HypPvsServer")]
    public class RegisterHypPvsServerCommand : WcfCmdletBase
    {
        /// <summary>
        /// Gets or sets the pvs site guid
        /// </summary>
        [Parameter(Mandatory = true, ValueFromPipeline = true)]
        [ValidateNotNull]
        public Guid SiteId { get; set; }

        /// <summary>
        /// Gets or sets the pvs site name
        /// </summary>
        [Parameter(Mandatory = true, ValueFromPipeline = true)]
        [ValidateNotNull]
        public string SiteName { get; set; }

        /// <summary>
        /// Gets or sets the pvs farm guid
        /// </summary>
        [Parameter(Mandatory = true, ValueFromPipeline = true)]
        [ValidateNotNull]
        public Guid FarmId { get; set; }

        /// <summary>
        /// Gets or sets the pvs farm name
        /// </summary>
        [Parameter(Mandatory = true, ValueFromPipeline = true)]
        [ValidateNotNull]
        public string FarmName { get; set; }

        /// <summary>
        /// Gets or sets the pvs server guid
        /// </summary>
        [Parameter(Mandatory = true, ValueFromPipeline = true)]
        [ValidateNotNull]
        public Guid ServerId { get; set; }

        /// <summary>
        /// Gets or sets the pvs server name
        /// </summary>
        [Parameter(Mandatory = true, ValueFromPipeline = true)]
        [ValidateNotNull]
        public string ServerName { get; set; }

        /// <summary>
        /// Gets or sets the pvs server address
        /// </summary>
        [Parameter(Mandatory = true, ValueFromPipeline = true)]
        [ValidateNotNull]
        public string ServerAddress { get; set; }

        /// <summary>
        /// Gets or sets the pvs server thumbprint
        /// </summary>
        [Parameter(Mandatory = true, ValueFromPipeline = true)]
        [ValidateNotNull]
        public string Thumbprint { get; set; }

        /// <inheritdoc cref="WcfCmdletBase.Process" />
        protected override ReturnRecord Process()
        {
            // These out values are filled by the server and are used only when the call succeeds.
            Guid hclServerId;
            string snapshotServiceUrl;
            // All eight values are mandatory and must not be null, so the server always receives a
            // complete site, farm and server identity.
            ReturnRecord result = this.Proxy.RegisterPvsServer(
                out hclServerId,
                out snapshotServiceUrl,
                this.SiteId,
                this.SiteName,
                this.FarmId,
                this.FarmName,
                this.ServerId,
                this.ServerName,
                this.ServerAddress,
                this.Thumbprint);

            if (result.Matches(HostStatus.Success))
            {
                // The server id returned is output under the name HclSiteId, in an anonymous
                // object that carries the snapshot service URL with it.
                var hclSite = new {SnapshotServiceUrl = snapshotServiceUrl, HclSiteId = hclServerId};
                this.WriteObject(hclSite);
            }

            // The record is returned whatever the outcome, so failures surface through the base
            // class and nothing is written.
            return result;
        }
    }
}
