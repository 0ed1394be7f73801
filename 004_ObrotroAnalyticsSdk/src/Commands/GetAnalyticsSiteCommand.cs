using Obrotro.Fma.Sdk.CommonCmdlets;
using System.Management.Automation;
using System.Security.Cryptography;
using System.Text;

namespace Obrotro.Analytics.Sdk.Commands
{
    /// <summary>
    /// Gets the Analytics Site;
    /// </summary>
    [Cmdlet("Get", "AnalyticsSite")]
    [OutputType(typeof(Site))]
    public class GetAnalyticsSiteCommand : WcfCmdletBase
    {
        protected override ReturnRecord Process()
        {
            var retVal = Proxy.GetSite(out var site, withDataDefinitionVersion: true);

            if (retVal.IsSuccess)
            {
                // A null or empty token is written out unchanged, without hashing.
                if (!string.IsNullOrEmpty(site.UniqueToken))
                {
                    using (var sha256 = SHA256.Create())
                    {
                        // The token is shown only as a SHA-256 hash, so the raw value never
                        // reaches the pipeline; the same token always gives the same output.
                        var tokenHash = sha256.ComputeHash(Encoding.UTF8.GetBytes(site.UniqueToken));

                        //At this point we need to change the fwd slash and back slash to the Zero Char (0)
                        site.UniqueToken = System.Convert.ToBase64String(tokenHash).Replace("/", "0").Replace(@"\", "0");
                    }
                }

                // The site is written only on success; on failure the ReturnRecord alone carries
                // the error.
                WriteObject(site);
            }

            return retVal;
        }
    }
}
