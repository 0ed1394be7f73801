using System.Management.Automation;

using Obrotro.Fma.Sdk.CommonCmdlets;
using Obrotro.Fma.Sdk.Utilities.Service;
using Obrotro.Storefront.Sdk;

using ArthurConstants = Obrotro.Storefront.Sdk.Constants;
using Obrotro.Storefront.Sdk.DataStore.Commands;
using Obrotro.Storefront.Sdk.DataStore;

namespace Obrotro.Storefront.Sdk.DataStore.Commands
{
    /// <summary>
    /// Represent a StoreFront PowerShell Commandlet of the same name.
    /// This commandlet implements the corresponding web service API: SetSfDBConnection,
    /// and is associated with the DataStore service.
    /// </summary>
    [Cmdlet(VerbsCommon.Set, "SfDBConnection", DefaultParameterSetName = "DB Connections")]
    [OutputType(typeof(ServiceStatusInfo))]
    public class SetSfDBConnectionCommand : SetDBConnectionCommand
    {
        /// <summary>
        ///  The default constructor
        /// </summary>
        public SetSfDBConnectionCommand()
            : base(ArthurConstants.Instance)
        { 
        }

    }
}
