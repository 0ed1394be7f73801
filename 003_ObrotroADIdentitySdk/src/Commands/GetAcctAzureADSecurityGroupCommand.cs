using System;
using System.Management.Automation;
using Obrotro.ADIdentity.DataModel;

namespace Obrotro.ADIdentity.Sdk.Commands
{
    /// <summary>
    /// Returns list of Azure AD security groups
    /// </summary>
    [Cmdlet(VerbsCommon.Get, "AcctAzureADSecurityGroup")]
    [OutputType(typeof(AzureADSecurityGroup))]
    public class GetAcctAzureADSecurityGroupCommand : CommonGetCmdletBase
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
        [Parameter(Mandatory = false)]
        [Obrotro.Fma.Sdk.Filtering.FilterParameter]
        public String GroupId { get; set; }
        /// <summary>
        /// <para type="description">
        /// Group name
        /// </para>
        /// </summary>
        [Parameter(Mandatory = false)]
        [Obrotro.Fma.Sdk.Filtering.FilterParameter]
        public String Name { get; set; }
        /// <summary>
        /// <para type="description">
        /// Search string is the display name(example "Wrk*"for search by group name)
        /// </para>
        /// </summary>
        [Parameter(Mandatory = false)]
        [Obrotro.Fma.Sdk.Filtering.FilterParameter]
        public String SearchString { get; set; }
        /// <summary>
        /// <para type="description">
        /// Whether the group has been assigned Entra ID roles
        /// </para>
        /// </summary>
        [Parameter(Mandatory = false)]
        [Obrotro.Fma.Sdk.Filtering.FilterParameter]
        public Boolean Assigned { get; set; }
        /// <summary>
        /// <para type="description">
        /// List only dynamic groups
        /// </para>
        /// </summary>
        [Parameter(Mandatory = false)]
        [Obrotro.Fma.Sdk.Filtering.FilterParameter]
        public Boolean Dynamic { get; set; }
        
        /// <summary>
        /// Constructor
        /// </summary>
        public GetAcctAzureADSecurityGroupCommand()
            : base()
        {
            // This sets the default page size to 100 groups. Because it is set in the constructor,
            // a value the user binds for MaxRecordCount still overrides it.
            MaxRecordCount = 100;
        }


        /// <summary>
        /// Returns list of all AzureAD security groups.
        /// </summary>
        protected override Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord Process()
        {
            AzureADSecurityGroup[] groups;
            // Switches that are not given arrive as false, and strings that are not given arrive
            // as null. The service therefore cannot tell "not given" apart from false, so an unset
            // Assigned or Dynamic is sent as false. MaxRecordCount caps how many groups come back.
            Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord result = Proxy.GetAzureADSecurityGroup(out groups, AccessToken, GroupId, Name, SearchString, Assigned,Dynamic,MaxRecordCount);
            if (result.IsSuccess)
            {
                // Passing true enumerates the array, so each group goes down the pipeline as its
                // own object rather than as one array.
                WriteObject(groups, true);
            }
            return result;
        }
    }
}
