using System;
using System.Management.Automation;
using Obrotro.ADIdentity.Sdk;
using Obrotro.Fma.Sdk.Filtering;

namespace Obrotro.ADIdentity.Sdk.Commands
{

    /// <summary>
    /// Gets AD Accounts from the specified domain and identity pool, or Gets the AD account contained in the specified identity pool zone.
    /// </summary>
    [Cmdlet(VerbsCommon.Get, "AcctADAccount", DefaultParameterSetName = "ByName")]
    [OutputType(typeof(IdentityInPool))]
    public class GetAcctADAccountCommand : CommonGetCmdletBase
    {
        /// <summary>
        /// <para type="description">
        /// an AD account sid
        /// </para>
        /// </summary>
        [FilterParameter]
        [Parameter(Mandatory = false)]
        public String ADAccountSid { get; set; }

        /// <summary>
        /// <para type="description">
        /// Domain name of the account
        /// </para>
        /// </summary>
        [FilterParameter]
        [Parameter(Mandatory = false)]
        public String Domain { get; set; }

        /// <summary>
        /// <para type="description">
        /// Identity pool name
        /// </para>
        /// </summary>
        [FilterParameter]
        [Parameter(Mandatory = false, ValueFromPipelineByPropertyName = true, ParameterSetName = "ByName")]
        [ValidateLength(1, 64)]
        public String IdentityPoolName { get; set; }

        /// <summary>
        /// <para type="description">
        /// Identity pool UID
        /// </para>
        /// </summary>
        [FilterParameter]
        [Parameter(Mandatory = false, ParameterSetName = "ByID")]
        public Guid IdentityPoolUid { get; set; }

        /// <summary>
        /// <para type="description">
        /// Identity state: Free or Used
        /// </para>
        /// </summary>
        [FilterParameter]
        [Parameter(Mandatory = false)]
        public ADIdentityState State { get; set; }

        /// <summary>
        /// <para type="description">
        /// Lock state: true or false
        /// </para>
        /// </summary>
        [FilterParameter]
        [Parameter(Mandatory = false)]
        public bool Lock { get; set; }
    }
}
