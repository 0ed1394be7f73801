using System;
using System.Management.Automation;
using Obrotro.ADIdentity.Sdk;
using Obrotro.Fma.Sdk.Filtering;

namespace Obrotro.ADIdentity.Sdk.Commands
{
    /// <summary>
    /// Gets Identity pools within an optional scope or gets an identity pool by name or uid
    /// </summary>
    [Cmdlet(VerbsCommon.Get, "AcctIdentityPool")]
    [OutputType(typeof(IdentityPool))]
    public class GetAcctIdentityPoolCommand : CommonGetCmdletBase
    {
        /// <summary>
        /// <para type="description">
        /// Identity Pool Name
        /// </para>
        /// </summary>
        [Parameter(Mandatory = false, Position = 1)]
        [ValidateLength(1, 64)]
        [FilterParameter]
        public String IdentityPoolName { get; set; }

        /// <summary>
        /// <para type="description">
        /// Identity Pool Uid
        /// </para>
        /// </summary>
        [Parameter(Mandatory = false)]
        [FilterParameter]
        public Guid IdentityPoolUid { get; set; }

        /// <summary>
        /// <para type="description">
        /// Lock state: true or false
        /// </para>
        /// </summary>
        [FilterParameter]
        [Parameter(Mandatory = false)]
        public bool Lock { get; set; }

        /// <summary>
        /// <para type="description">
        /// Scope Uid
        /// </para>
        /// </summary>
        [Parameter(Mandatory = false)]
        [FilterParameter]
        public Guid ScopeId { get; set; }

        /// <summary>
        /// <para type="description">
        /// Scope name
        /// </para>
        /// </summary>
        [Parameter(Mandatory = false)]
        [FilterParameter]
        public String ScopeName { get; set; }
    }
}
