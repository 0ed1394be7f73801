/*
 * Asks the server, through the proxy, whether StoreFront is installed and writes the single
 * boolean answer to the pipeline.
 */
using System.Management.Automation;

using Obrotro.Fma.Sdk.CommonCmdlets;
using Obrotro.Storefront.Sdk;

using ArthurConstants = Obrotro.Storefront.Sdk.Constants;
using Obrotro.Storefront.Sdk.Commands;

namespace Obrotro.Storefront.Sdk.Commands
{
    /// <summary>
    /// Cmdlet implements the IsStorefrontInstalled query.
    /// </summary>
    [Cmdlet(VerbsCommon.Get, "SfIsStorefrontInstalled")]
    [OutputType(typeof(bool))]
    public class GetSfIsStorefrontInstalledCommand : WcfCmdletBase
    {
        #region protected override methods

        /// <summary>
        /// Access server with cmdlet defined request.
        /// </summary>
        protected override ReturnRecord Process()
        {
            bool result;
            ReturnRecord results = Proxy.IsStorefrontInstalled(out result);
            if (!results.IsSuccess)
            {
                return results;
            }
            // The boolean is written only after a successful call. On failure the proxy's record
            // is returned with nothing written, so a caller gets either the answer or an error,
            // never both.
            this.WriteObject(result);
            return ReturnRecord.CreateRecord(ReturnCode.Success);
        }

        #endregion
    }
}
