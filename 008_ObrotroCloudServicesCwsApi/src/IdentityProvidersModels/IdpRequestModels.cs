using System.ComponentModel.DataAnnotations;
using Obrotro.CloudServices.ApiModels;
using Obrotro.CloudServices.ApiModels.Sanitize;
using Obrotro.CloudServices.ApiModels.Validation;

namespace Obrotro.CloudServices.Cws.Api.IdentityProvidersModels
{
    /// <summary>
    /// Creates one more identity provider instance of a type, under a nickname.
    /// </summary>
    public sealed class IdpCreateModel
    {
        [Required]
        [Sanitize]
        [Identifier]
        public string IdentityProviderType { get; set; }

        [Sanitize]
        [StringLength(64)]
        public string Nickname { get; set; }
    }

    /// <summary>
    /// Connects the customer to an identity provider of a type, under an auth domain.
    /// </summary>
    public sealed class IdpConnectModel
    {
        [Required]
        [Sanitize]
        [Identifier]
        public string IdentityProviderType { get; set; }

        [Sanitize]
        [Identifier]
        public string AuthDomainName { get; set; }
    }

    /// <summary>
    /// Per-field result of a Google credential check; a false flag marks the input that did not
    /// validate (as OktaResultModel does for Okta).
    /// </summary>
    public sealed class GoogleResultModel
    {
        public bool ValidClientEmail { get; set; }

        public bool ValidPrivateKey { get; set; }

        public bool ValidImpersonatedUser { get; set; }
    }

    /// <summary>
    /// The gateway client registered for an identity provider FQDN.
    /// </summary>
    public sealed class CipClientResultModel
    {
        public string CustomerId { get; set; }

        public string ClientId { get; set; }

        public string IssuerFqdn { get; set; }
    }

    /// <summary>
    /// The statuses of all a customer's identity providers.
    /// </summary>
    public sealed class IdentityProvidersStatus : CollectionResult<IdpStatusModel>
    {
    }
}
