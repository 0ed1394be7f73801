/*
 * Declares a Get cmdlet for Administrator objects and adds only parameters, each marked with
 * FilterParameter; all retrieval is inherited from PropertyFilteringGetCmdletBase.
 */
using Obrotro.Fma.Sdk.CommonCmdlets;
using Obrotro.Fma.Sdk.Filtering;
using System.Management.Automation;

namespace Obrotro.DelegatedAdmin.Sdk.Commands
{
    [Cmdlet(VerbsCommon.Get, "AdminAdministrator", DefaultParameterSetName = "Filter")]
    [OutputType(typeof(Administrator))]
    public class GetAdminAdministratorCommand : PropertyFilteringGetCmdletBase
    {
        [Parameter(Mandatory = false, ValueFromPipelineByPropertyName = true)]
        [FilterParameter]
        public string Sid { get; set; }

        /// <summary>
        /// Name is the only positional parameter and the only one taking whole pipeline values, so
        /// piping plain strings binds them here.
        /// </summary>
        [Parameter(Mandatory = false, Position = 1, ValueFromPipeline = true, ValueFromPipelineByPropertyName = true)]
        [FilterParameter]
        public string Name { get; set; }

        /// <summary>
        /// BuiltIn and Enabled are plain bools, so an unset value and false look the same.
        /// IsCloudGroup is bool? and stays null when not given.
        /// </summary>
        [Parameter(Mandatory = false)]
        [FilterParameter]
        public bool BuiltIn { get; set; }

        [Parameter(Mandatory = false)]
        [FilterParameter]
        public bool Enabled { get; set; }

        [Parameter(Mandatory = false)]
        [FilterParameter]
        public bool? IsCloudGroup { get; set; }

        [Parameter(Mandatory = false)]
        [FilterParameter]
        public string Metadata { get; set; }

        [Parameter(Mandatory = false)]
        [FilterParameter]
        public string UserIdentity { get; set; }

        [Parameter(Mandatory = false)]
        [FilterParameter]
        public UserIdentityType UserIdentityType { get; set; }
    }
}
