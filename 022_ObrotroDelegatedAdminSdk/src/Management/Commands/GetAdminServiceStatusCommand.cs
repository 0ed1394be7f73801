using Obrotro.Fma.Sdk.CommonCmdlets;
using Obrotro.Fma.Sdk.Utilities.Service;
using System.Management.Automation;

namespace Obrotro.DelegatedAdmin.Sdk.Management.Commands
{
    /// <summary>
    /// DAS-specific service get status command.
    /// </summary>
    [Cmdlet(VerbsCommon.Get, "AdminServiceStatus")]
    [OutputType(typeof(ServiceStatusInfo))]
    public class GetAdminServiceStatusCommand : GetServiceStatusCommand
    {
        /// <summary>
        /// Default constructor for DAS service.
        /// </summary>
        public GetAdminServiceStatusCommand() : base(Constants.Instance) { }
    }
}
