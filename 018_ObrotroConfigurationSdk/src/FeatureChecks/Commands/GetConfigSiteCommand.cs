namespace Obrotro.Configuration.Sdk.FeatureChecks.Commands
{
    using System.Management.Automation;
    using Obrotro.Fma.Sdk.CommonCmdlets;
    using Obrotro.Configuration.Sdk;

    /// <summary>
    ///     Returns the Site maintained in the Configuration Database if one is defined.
    /// </summary>
    [Cmdlet(VerbsCommon.Get, "ConfigSite")]
    [OutputType(typeof(Site))]
    public class GetConfigSiteCommand : WcfCmdletBase
    {
        /// <summary>
        ///      Execute the requested command logic.
        /// </summary>
        /// <returns>
        ///      Command operation result.
        /// </returns>
        protected override ReturnRecord Process()
        {
            Site site;
            // The site is only written on success; a failed record is returned unchanged so the
            // base class can report it.
            ReturnRecord rec = this.Proxy.GetSite(out site);
            if (rec.IsSuccess)
            {
                this.WriteObject(site);
            }

            // The record is returned even on success so the caller decides how to surface its
            // status.
            return rec;
        }
    }
}
