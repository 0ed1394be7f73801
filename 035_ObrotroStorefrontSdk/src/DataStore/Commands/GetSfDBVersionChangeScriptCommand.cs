using System.Management.Automation;

using Obrotro.Fma.Sdk.CommonCmdlets;
using Obrotro.Storefront.Sdk;

using ArthurConstants = Obrotro.Storefront.Sdk.Constants;
using Obrotro.Storefront.Sdk.Commands;
using Obrotro.Storefront.Sdk.DataStore.Commands;

namespace Obrotro.Storefront.Sdk.DataStore.Commands
{
    /// <summary>
    /// Represent a StoreFront PowerShell Commandlet of the same name.
    /// This commandlet implements the corresponding web service API: GetSfDBVersionChangeScript,
    /// and is associated with the DataStore service.
    /// </summary>
    [Cmdlet(VerbsCommon.Get, "SfDBVersionChangeScript")]
    [OutputType(typeof(PSObject))]
    public class GetSfDBVersionChangeScriptCommand : GetDBVersionChangeScriptCommand
    {
        /// <summary>
        /// The default constructor.
        /// </summary>
        public GetSfDBVersionChangeScriptCommand()
            : base(ArthurConstants.Instance)
        {
        }
    }
}
