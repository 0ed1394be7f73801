using System.Management.Automation;

using Obrotro.Fma.Sdk.CommonCmdlets;

using Obrotro.Storefront.Sdk;

using ArthurConstants = Obrotro.Storefront.Sdk.Constants;
using Obrotro.Storefront.Sdk.DataStore.Commands;


namespace Obrotro.Storefront.Sdk.DataStore.Commands
{
    /// <summary>
    /// Represent a StoreFront PowerShell Commandlet of the same name.
    /// This commandlet implements the corresponding web service API: GetSfDBConnection,
    /// and is associated with the DataStore service.
    /// </summary>
    [Cmdlet(VerbsCommon.Get, "SfDBConnection", DefaultParameterSetName = Sdk.ParameterSetName.AllScripts)]
    [OutputType(typeof(string))]
    public class GetSfDBConnectionCommand : GetDBConnectionCommand
    {
        /// <summary>
        /// The default constructor.
        /// </summary>
        public GetSfDBConnectionCommand()
            : base(ArthurConstants.Instance)
        {
        }


    }
}
