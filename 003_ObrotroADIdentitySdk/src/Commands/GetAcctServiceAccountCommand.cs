using System;
using System.Management.Automation;
using Obrotro.ADIdentity.Sdk;
using Obrotro.Fma.Sdk.Filtering;

namespace Obrotro.ADIdentity.Sdk.Commands
{
    /// <summary>
    /// Gets service accounts within an optional scope or gets a service account by uid
    /// </summary>
    [Cmdlet(VerbsCommon.Get, "AcctServiceAccount")]
    [OutputType(typeof(ServiceAccount))]
    public class GetAcctServiceAccountCommand : CommonGetCmdletBase
    {
        /// <summary>
        /// <para type="description">
        /// Service Account Uid
        /// </para>
        /// </summary>
        [Parameter(Mandatory = false)]
        [FilterParameter]
        public Guid ServiceAccountUid { get; set; }

        /// <summary>
        /// <para type="description">
        /// IdentityProvider Uid
        /// </para>
        /// </summary>
        [Parameter(Mandatory = false)]
        [FilterParameter]
        public Guid IdentityProviderUid { get; set; }

        /// <summary>
        /// <para type="description">
        /// Healthy
        /// </para>
        /// </summary>
        [Parameter(Mandatory = false)]
        [FilterParameter]
        public bool IsHealthy { get; set; }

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
        /// Scope Name
        /// </para>
        /// </summary>
        [Parameter(Mandatory = false)]
        [FilterParameter]
        public String ScopeName { get; set; }
    }
}
