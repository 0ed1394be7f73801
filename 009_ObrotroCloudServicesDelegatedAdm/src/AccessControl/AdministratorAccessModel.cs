/*
 * Holds an administrator's access type with the policy models granted under it, and gives the pair
 * value equality so matching models compare equal.
 */
using System.Collections.Generic;
using System.Linq;

    namespace Obrotro.CloudServices.DelegatedAdministration.Api.Models.AccessControl
    {
        public sealed class AdministratorAccessModel
        {
            public AdministratorAccessType? AccessType { get; set; }

            public IEnumerable<AdministratorAccessPolicyModel> Policies { get; set; }

            public override bool Equals(object obj)
            {
                var administratorAccessModel = obj as AdministratorAccessModel;
                if (administratorAccessModel == null)
                    return false;

                // Policies are compared element by element, in order, using the policy model's own
                // Equals, so the same policies in a different order are not equal.
                return AccessType == administratorAccessModel.AccessType &&
                       Policies.SequenceEqual(administratorAccessModel.Policies);
            }

            public override int GetHashCode()
            {
                // XOR ignores order, so lists that are sequence-equal always give the same hash; a
                // null AccessType contributes 0 as the seed.
                return Policies.Aggregate(AccessType.GetHashCode(), (hash, s) => hash ^ s.GetHashCode());
            }
        }
    }
