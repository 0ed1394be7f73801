/*
 * Extends an administrator result with the RBAC roles and the plain permission-and-scope policies
 * that apply to it.
 */
using System.Collections.Generic;

namespace Obrotro.CloudServices.Administrators.Client.Models
{
    public sealed class AdministratorAccessPolicyResult : AdministratorResult
    {
        public IEnumerable<RbacRole> RbacRoles { get; set; }
        public IEnumerable<Policy> Policies { get; set; }
    }
}
