using System;

namespace Obrotro.CloudServices.Cws.Api.ManifestModels
{
    /// <summary>
    /// Administrator access policy model.
    /// </summary>
    public sealed class AdministratorAccessPolicyModel
    {
        /// <summary>
        /// Access Policy name.
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Host service name.
        /// </summary>
        public string ServiceName { get; set; }

        /// <summary>
        /// Display Name.
        /// </summary>
        public string DisplayName { get; set; }

        /// <summary>
        /// Wether the access policy can be checked, according to the service manifest.
        /// </summary>
        public PolicyProperty<bool> Checkable { get; set; }

        /// <summary>
        /// Possible scope choice.
        /// </summary>
        public AdministratorAccessScopeChoices ScopeChoices { get; set; }

        /// <summary>
        /// Implementing Equals.
        /// </summary>
        /// <param name="obj">Param to compare with.</param>
        /// <returns>True if it's same.</returns>
        public override bool Equals(object obj)
        {
            // Compares Name and ServiceName ignoring case, plus Checkable; DisplayName and
            // ScopeChoices are ignored.
            if (!(obj is AdministratorAccessPolicyModel))
            {
                return false;
            }

            var other = (AdministratorAccessPolicyModel)obj;
            return string.Equals(Name, other.Name, StringComparison.InvariantCultureIgnoreCase) && string.Equals(ServiceName, other.ServiceName, StringComparison.InvariantCultureIgnoreCase) && Equals(Checkable, other.Checkable);
        }

        /// <summary>
        /// Implementing GetHashCode
        /// </summary>
        /// <returns>Hashcode of the object.</returns>
        public override int GetHashCode()
        {
            // Hashes the same fields case-insensitively so equal policies hash alike; a null field
            // counts as 0.
            return (ServiceName != null ? StringComparer.InvariantCultureIgnoreCase.GetHashCode(ServiceName) : 0) * 397 ^ (Name != null ? StringComparer.InvariantCultureIgnoreCase.GetHashCode(Name) : 0) * 397 ^ (Checkable?.GetHashCode() ?? 0);
        }
    }
}
