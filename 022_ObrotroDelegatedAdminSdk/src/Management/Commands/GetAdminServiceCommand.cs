using Obrotro.Fma.Sdk.CommonCmdlets;
using System.Management.Automation;
namespace Obrotro.DelegatedAdmin.Sdk.Management.Commands
{
    /// <summary>
    /// DAS-specific service get command.
    /// </summary>
    [Cmdlet(VerbsCommon.Get, "AdminService", DefaultParameterSetName = "AllScripts")]
    [OutputType(typeof(Service))]
    public class GetAdminServiceCommand : GetServiceCommand
    {
        /// <summary>
        /// Default constructor for DAS service.
        /// </summary>
        public GetAdminServiceCommand() : base(Constants.Instance) { }
    }
}
