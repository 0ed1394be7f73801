using System;
using System.Management.Automation;

namespace Obrotro.ADIdentity.Sdk.Commands
{
    /// <summary>
    /// Adds specified AzureAD Security Group as a member to another AzureAD Security Group
    /// </summary>
    [Cmdlet(VerbsCommon.Add, "AcctAzureADSecurityGroupMember")]
    [OutputType(typeof(void))]
    public class AddAcctAzureADSecurityGroupMemberCommand : WcfCmdletBase
    {
        /// <summary>
        /// <para type="description">
        /// Access Token 
        /// </para>
        /// </summary>
        [Parameter(Mandatory = true, Position = 1)]
        [Obrotro.Fma.Sdk.Filtering.FilterParameter]
        public String AccessToken { get; set; }
        /// <summary>
        /// <para type="description">
        /// Group Id
        /// </para>
        /// </summary>
        [Parameter(Mandatory = true, Position = 2)]
        [Obrotro.Fma.Sdk.Filtering.FilterParameter]
        public String GroupId { get; set; }
        /// <summary>
        /// <para type="description">
        /// Reference Group Id
        /// </para>
        /// </summary>
        [Parameter(Mandatory = true, Position = 3)]
        [Obrotro.Fma.Sdk.Filtering.FilterParameter]
        public String RefGroupId { get; set; }

        /// <summary>
        /// Adds the reference group as a member of the AzureAD security group.
        /// </summary>
        protected override Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord Process()
        {
            // The service call's record is returned as is and nothing is written to the pipeline,
            // which matches the void output type. Both group ids are passed through unchecked, so
            // a bad id surfaces only as a failure status from the service.
            return Proxy.AddAzureADSecurityGroupMember(AccessToken, GroupId, RefGroupId);
        }
    }
}
