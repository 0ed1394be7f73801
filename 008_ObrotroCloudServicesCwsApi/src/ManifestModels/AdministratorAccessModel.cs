/*
 * Pairs an optional administrator access type with its access policies and gives the pair value
 * equality.
 */
using System.Collections.Generic;
using System.Linq;

namespace Obrotro.CloudServices.Cws.Api.ManifestModels
{
    public sealed class AdministratorAccessModel
    {
        public AdministratorAccessType? AccessType { get; set; }

        public IEnumerable<AdministratorAccessPolicyModel> Policies { get; set; }

        public override bool Equals(object obj)
        {
            if (!(obj is AdministratorAccessModel))
            {
                return false;
            }

            var other = (AdministratorAccessModel) obj;

            // Policies are compared in order through their own Equals, which checks Name,
            // ServiceName and Checkable. SequenceEqual needs both Policies lists to be non-null.
            return AccessType == other.AccessType && Policies.SequenceEqual(other.Policies);
        }

        public override int GetHashCode()
        {
            // XOR does not depend on policy order, so lists that are equal in sequence hash alike.
            // A null AccessType hashes to 0.
            return Policies.Aggregate(AccessType.GetHashCode(), (hash, value) => hash ^ value.GetHashCode());
        }
    }
}
