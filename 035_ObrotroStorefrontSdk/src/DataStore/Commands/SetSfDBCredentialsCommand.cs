using System.Security;
using System.Management.Automation;

using Obrotro.Fma.Sdk.CommonCmdlets;


using Obrotro.Storefront.Sdk;

using ArthurConstants = Obrotro.Storefront.Sdk.Constants;
using Obrotro.Storefront.Sdk.DataStore.Commands;

namespace Obrotro.Storefront.Sdk.DataStore.Commands
{
    /// <summary>
    /// Represent a StoreFront PowerShell Commandlet of the same name.
    /// This commandlet implements the corresponding web service API: SetSfDBCredentials,
    /// and is associated with the DataStore service.
    /// </summary>
    [Cmdlet(VerbsCommon.Set, "SfDBCredentials", DefaultParameterSetName = Sdk.ParameterSetName.Credentials)]
    public class SetSfDBCredentialsCommand : SetDBCredentialsCommand
    {
        /// <summary>
        /// The default constructor.
        /// </summary>
        public SetSfDBCredentialsCommand()
            : base(ArthurConstants.Instance)
        {
        } 
    }
}
