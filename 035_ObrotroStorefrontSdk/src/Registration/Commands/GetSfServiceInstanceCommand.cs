using System.Management.Automation;

using Obrotro.Fma.Sdk.CommonCmdlets;

using Obrotro.Storefront.Sdk;

using ArthurConstants = Obrotro.Storefront.Sdk.Constants;

namespace Obrotro.Storefront.Sdk.Registration.Commands
{
    /// <summary>
    /// Represent a StoreFront PowerShell Commandlet of the same name.
    /// This commandlet implements the corresponding web service API: GetSfServiceInstance,
    /// and is associated with the Registration service.
    /// </summary>
    [Cmdlet(VerbsCommon.Get, "SfServiceInstance", DefaultParameterSetName = Sdk.ParameterSetName.AllScripts)]
    [OutputType(typeof(ServiceInstance))]
    public class GetSfServiceInstanceCommand : GetServiceInstanceCommand
    {
        /// <summary>
        /// The default constructor.
        /// </summary>
        public GetSfServiceInstanceCommand()
            : base(ArthurConstants.Instance)
        {
        }

    }
}
