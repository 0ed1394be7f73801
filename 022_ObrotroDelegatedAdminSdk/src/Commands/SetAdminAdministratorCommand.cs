/*
 * Updates administrators through SetCmdletBase<Administrator>. They are chosen by piped objects,
 * by SID, or by name, and Enabled is the only settable field. The Sid and Name arrays reach the
 * base through its IdPropertyInternal and NamePropertyInternal hooks, and SetAdminAdministrator is
 * registered as the service call.
 */
using Obrotro.Fma.Sdk.CommonCmdlets;
using Obrotro.Fma.Sdk.Filtering;
using System.Management.Automation;

namespace Obrotro.DelegatedAdmin.Sdk.Commands
{
    [Cmdlet(VerbsCommon.Set, "AdminAdministrator", DefaultParameterSetName = "ByInputObject")]
    [OutputType(typeof(Administrator))]
    public class SetAdminAdministratorCommand : SetCmdletBase<Administrator>
    {
        [Parameter(ParameterSetName = "ByInputObject", Position = 1, Mandatory = true, ValueFromPipeline = true)]
        public Administrator[] InputObject { get; set; }

        [Parameter(ParameterSetName = "ById", Mandatory = true, ValueFromPipelineByPropertyName = true)]
        public string[] Sid { get; set; }
        /// <summary>
        /// SIDs serve as the IDs that identify administrators in the ById set.
        /// </summary>
        protected override System.Array IdPropertyInternal
        {
            get { return Sid; }
        }

        [Parameter(ParameterSetName = "ByName", Position = 1, Mandatory = true, ValueFromPipelineByPropertyName = true)]
        public string[] Name { get; set; }
        protected override string[] NamePropertyInternal
        {
            get { return Name; }
        }

        [Parameter(Mandatory = false)]
        [FilterParameter]
        public bool Enabled { get; set; }

        protected override void RegisterWcfProxy()
        {
            ProxyCall = Proxy.SetAdminAdministrator;
        }
    }
}
