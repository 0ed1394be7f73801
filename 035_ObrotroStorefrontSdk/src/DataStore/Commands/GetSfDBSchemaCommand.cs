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
    /// This commandlet implements the corresponding web service API: GetSfDBSchema,
    /// and is associated with the DataStore service.
    /// </summary>
    [Cmdlet(VerbsCommon.Get, "SfDBSchema")]
    [OutputType(typeof(string))]
    public class GetSfDBSchemaCommand : GetDBSchemaCommand
    {

        /// <summary>
        /// The default constructor.
        /// </summary>
        public GetSfDBSchemaCommand()
            : base(ArthurConstants.Instance)
        {
        }


    }
}
