using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using Obrotro.CloudServices.ApiModels.Sanitize;
using Obrotro.CloudServices.ApiModels.Validation;

namespace Obrotro.CloudServices.Cws.Api.AdministratorModels
{
    /// <summary>
    /// Supported external provider types.
    /// </summary>
    public enum AdministratorExternalProviderTypes
    {
        /// <summary>
        /// Azure Admin provider type.
        /// </summary>
        AzureAd
    }

    /// <summary>
    /// Pending AADC administrator invite (model)
    /// </summary>
    public class PendingAdministratorInviteExternalModel
    {
        /// <summary>
        /// Backing field for Email. It only ever holds the lower-cased value or null, so two
        /// spellings of one address compare equal after assignment.
        /// </summary>
        private string _email;

        /// <summary>
        /// Administrator email - normalized to lower case.
        /// </summary>
        [Required]
        [Sanitize]
        [EmailAddress]
        public string Email
        {
            get { return _email; }
            // ToLowerInvariant avoids culture-specific casing, so an address lowers the same way
            // on every server culture. The null-conditional keeps null as null, which leaves
            // Required to reject it rather than throwing here.
            set { _email = value?.ToLowerInvariant(); }
        }

        /// <summary>
        /// Administrator First Name
        /// </summary>
        [Sanitize]
        [Name]
        public string FirstName { get; set; }

        /// <summary>
        /// Administrator Last Name
        /// </summary>
        [Sanitize]
        [Name]
        public string LastName { get; set; }

        /// <summary>
        /// The external provider type.
        /// </summary>
        [Required]
        public AdministratorExternalProviderTypes ExternalProviderType { get; set; }

        /// <summary>
        /// External provider id.
        /// </summary>
        [Sanitize]
        [GuidDataType]
        public string ExternalProviderId { get; set; }

        /// <summary>
        /// The administrator's id in the external provider that this administrator is to be linked with.
        /// </summary>
        [Required]
        [Sanitize]
        [Identifier]
        public string ExternalUserId { get; set; }

        /// <summary>
        /// Generic external provider properties.
        /// </summary>
        [DictionaryContent]
        public IDictionary<string, object> ExternalProviderProperties { get; set; }

        /// <summary>
        /// External auth domain.
        /// </summary>
        [Sanitize]
        [Identifier]
        public string ExternalProviderAuthDomain { get; set; }

        /// <summary>
        /// list of 3rd party identity providers configured
        /// </summary>
        [Sanitize]
        [Collection(MaxLength = 10)]
        public IList<string> IdentityProviders { get; set; }

        #region Sample Data

        /// <summary>
        /// Provides an example administrator.
        /// </summary>
        internal static PendingAdministratorInviteExternalModel Sample
        {
            get
            {
                // Email is set through the setter, so an upper-case sample value would also come
                // back lower-cased. IdentityProviders holds two entries, within the Collection
                // limit of 10. ExternalProviderType is the only defined enum value.
                return
                    new PendingAdministratorInviteExternalModel
                    {
                        Email = "user@email.com",
                        ExternalProviderId = "73b9337c-53b4-4fba-8d76-a37dd40bfa07",
                        ExternalProviderProperties = new Dictionary<string, object>
                        {
                            {"tid", "73b9337c-53b4-4fba-8d76-a37dd40bfa07"},
                            {"displayName", "My Azure AD"}
                        },
                        ExternalProviderType = AdministratorExternalProviderTypes.AzureAd,
                        ExternalUserId = "17n703s1-53b4-4fba-8d76-a37dd40bfa07",
                        ExternalProviderAuthDomain = "acme",
                        LastName = "John",
                        FirstName = "Doe",
                        IdentityProviders = new List<string>{"citrixsts", "azuread"}
                    };
            }
        }

        #endregion
    }
}
