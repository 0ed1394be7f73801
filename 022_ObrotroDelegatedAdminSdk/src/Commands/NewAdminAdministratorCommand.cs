/*
 * Creates an administrator through NewCmdletBase<Administrator>, adding only parameters and the
 * service method to call. Name and Sid are mandatory in separate parameter sets, so a call
 * identifies the new administrator one way or the other. Enabled and IsHidden can be given with
 * either set.
 */
using Obrotro.Fma.Sdk.CommonCmdlets;
using Obrotro.Fma.Sdk.Filtering;
using System.Management.Automation;

namespace Obrotro.DelegatedAdmin.Sdk.Commands
{
    [Cmdlet(VerbsCommon.New, "AdminAdministrator", DefaultParameterSetName = "ByInputObject")]
    [OutputType(typeof(Administrator))]
    public class NewAdminAdministratorCommand : NewCmdletBase<Administrator>
    {
        [Parameter(Mandatory = false, ValueFromPipelineByPropertyName = true)]
        [FilterParameter]
        public bool Enabled { get; set; }

        [Parameter(Mandatory = false, ValueFromPipeline = false, ValueFromPipelineByPropertyName = true)]
        [FilterParameter]
        public bool IsHidden { get; set; }
        
        [Parameter(ParameterSetName = "ByName", Mandatory = true, Position = 1, ValueFromPipeline = false, ValueFromPipelineByPropertyName = true)]
        [FilterParameter]
        public string Name { get; set; }

        [Parameter(ParameterSetName = "BySid", Mandatory = true, ValueFromPipeline = false, ValueFromPipelineByPropertyName = true)]
        [FilterParameter]
        public string Sid { get; set; }
        
        /// <summary>
        /// Assigns the service method to ProxyCall, the delegate this command's base class holds.
        /// </summary>
        protected override void RegisterWcfProxy()
        {
            ProxyCall = Proxy.NewAdminAdministrator;
        }
    }
}
