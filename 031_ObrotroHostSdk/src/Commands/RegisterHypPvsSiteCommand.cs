namespace Obrotro.Host.Sdk.Commands
{
    using System;
    using System.Management.Automation;
    using Obrotro.Fma.Sdk.CommonCmdlets;

    /// <summary>
    /// Registers a site with the HC config space
    /// </summary>
    [Cmdlet(VerbsLifecycle.Register, "HypPvsSite")]
    public class RegisterHypPvsSiteCommand : WcfCmdletBase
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
        /// Gets or sets the resource location guid
        /// </summary>
        [Parameter(Mandatory = true, ValueFromPipeline = true)]
        [ValidateNotNull]
        public Guid ResourceLocation { get; set; }

        /// <inheritdoc cref="WcfCmdletBase.Process" />
        protected override ReturnRecord Process()
        {
            // All five values are mandatory, and the call produces no pipeline output apart from
            // the returned record.
            return Proxy.RegisterPvsSite(SiteId, SiteName, FarmId, FarmName, ResourceLocation);
        }
    }
}
