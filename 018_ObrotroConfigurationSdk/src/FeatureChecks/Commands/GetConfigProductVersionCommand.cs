namespace Obrotro.Configuration.Sdk.FeatureChecks.Commands
{
    using System.Management.Automation;
    using Obrotro.Fma.Sdk.CommonCmdlets;
    using Obrotro.Configuration.Sdk;

    /// <summary>
    ///     Returns product version names supported by the current deployment.
    /// </summary>
    [Cmdlet(VerbsCommon.Get, "ConfigProductVersion")]
    [OutputType(typeof(Site))]
    public class GetConfigProductVersionCommand : WcfCmdletBase
    {
        /// <summary>
        ///      Gets or sets the product code.
        /// </summary>
        /// <value>
        ///      The product code.
        /// </value>
        [Parameter(Position = 1, Mandatory = true)]
        [ValidateLength(1, 64)]
        public string ProductCode
        {
            get;
            set;
        }

        /// <summary>
        ///      Execute the requested command logic.
        /// </summary>
        /// <returns>
        ///      Command operation result.
        /// </returns>
        protected override ReturnRecord Process()
        {
            // Filled by the proxy call; it is only enumerated when the returned record reports
            // success, so a failed call never touches it.
            string[] productVersion;
            ReturnRecord rec = this.Proxy.GetProductVersion(out productVersion, this.ProductCode);
            if (rec.IsSuccess)
            {
                // Each version name is written as a separate string, so the pipeline receives one
                // object per version rather than a single array.
                foreach (string output in productVersion)
                {
                    this.WriteObject(output);
                }
            }

            return rec;
        }
    }
}
