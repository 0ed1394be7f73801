using System.Management.Automation;

using Obrotro.Fma.Sdk.CommonCmdlets;

using Obrotro.Storefront.Sdk;

using ArthurConstants = Obrotro.Storefront.Sdk.Constants;
using Obrotro.Storefront.Sdk.Management.Commands;

namespace Obrotro.Storefront.Sdk.Management.Commands
{
    /// <summary>
    /// Represent a StoreFront PowerShell Commandlet of the same name.
    /// This commandlet implements the corresponding web service API: GetSfService,
    /// and is associated with the Management service.
    /// </summary>
    [Cmdlet(VerbsCommon.Get, "SfService", DefaultParameterSetName = Sdk.ParameterSetName.AllScripts)]
    [OutputType(typeof(Service))]
    public class GetSfServiceCommand : GetServiceCommand
    {
        /// <summary>
        /// The default constructor.
        /// </summary>
        public GetSfServiceCommand()
            : base(ArthurConstants.Instance)
        {
        }
    }
}
