using System;
using System.Management.Automation;
using Obrotro.ADIdentity.DataModel;

namespace Obrotro.ADIdentity.Sdk.Commands
{
    /// <summary>
    /// Gets list of members of an AzureAD Security Group
    /// </summary>
    [Cmdlet(VerbsCommon.Get, "AcctAzureADSecurityGroupMember")]
    [OutputType(typeof(AzureADSecurityGroup))]
    public class GetAcctAzureADSecurityGroupMemberCommand : CommonGetCmdletBase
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
        /// Constructor
        /// </summary>
        public GetAcctAzureADSecurityGroupMemberCommand()
            : base()
        {
            // This sets the default cap of 100 members; a MaxRecordCount passed on the command
            // line replaces it.
            MaxRecordCount = 100;
        }

        /// <summary>
        /// Returns list of members of an AzureAD Security Group.
        /// </summary>
        protected override Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord Process()
        {
            AzureADSecurityGroup[] groups;
            // Members come back typed as AzureADSecurityGroup, which agrees with the declared
            // output type.
            Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord result = Proxy.GetAzureADSecurityGroupMember(out groups, AccessToken, GroupId, MaxRecordCount);
            if (result.IsSuccess)
            {
                // The array is enumerated so that each member is emitted on its own.
                WriteObject(groups, true);
            }
            return result;
        }
    }
}
