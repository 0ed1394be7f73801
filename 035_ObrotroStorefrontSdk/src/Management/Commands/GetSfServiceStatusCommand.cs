using System.Management.Automation;
using Obrotro.Fma.Sdk.CommonCmdlets;
using Obrotro.Fma.Sdk.Utilities.Service;

namespace Obrotro.Storefront.Sdk.Management.Commands
{
    /// <summary>
    /// Represent a StoreFront PowerShell Commandlet of the same name.
    /// This commandlet implements the corresponding web service API: GetSfServiceStatus,
    /// and is associated with the Management service.
    /// </summary>
    [Cmdlet(VerbsCommon.Get, "SfServiceStatus")]
    [OutputType(typeof(ServiceStatusInfo))]
    public class GetSfServiceStatusCommand : GetServiceStatusCommand
    {
        /// <summary>
        /// The default constructor.
        /// </summary>
        public GetSfServiceStatusCommand()
            : base(Constants.Instance)
        {
        }
    }
}
