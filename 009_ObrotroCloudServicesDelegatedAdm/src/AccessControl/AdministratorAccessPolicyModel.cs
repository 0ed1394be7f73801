/*
 * Describes one policy an administrator can hold for a service, with display text, a checkable
 * state and scope choices, and defines equality on its identifying fields only.
 */
using System;

    namespace Obrotro.CloudServices.DelegatedAdministration.Api.Models.AccessControl
    {
        public sealed class AdministratorAccessPolicyModel
        {
            public string Name { get; set; }

            public string ServiceName { get; set; }

            public string DisplayName { get; set; }

            public PolicyProperty<bool> Checkable { get; set; }

            public AdministratorAccessScopeChoices ScopeChoices { get; set; }

            public override bool Equals(object obj)
            {
                var policy = obj as AdministratorAccessPolicyModel;
                if (policy == null) return false;
                // Name and ServiceName match ignoring case under the invariant culture, and
                // Checkable is compared through PolicyProperty's Equals; DisplayName and
                // ScopeChoices play no part in equality.
                return string.Equals(Name, policy.Name, StringComparison.InvariantCultureIgnoreCase)
                       && string.Equals(ServiceName, policy.ServiceName, StringComparison.InvariantCultureIgnoreCase)
                       && Equals(Checkable, policy.Checkable);
            }

            public override int GetHashCode()
            {
                // Uses the same case-insensitive comparer as Equals, so names such as "Reader" and
                // "READER" give one hash; a null string or a null Checkable counts as 0.
                return (ServiceName == null ? 0 : StringComparer.InvariantCultureIgnoreCase.GetHashCode(ServiceName)) * 397 ^ (Name == null ? 0 : StringComparer.InvariantCultureIgnoreCase.GetHashCode(Name)) * 397 ^ (Checkable?.GetHashCode() ?? 0);
            }
        }
    }
