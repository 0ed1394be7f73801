/*
 * Describes a query for domain configurations by identity provider, with optional admin and forest
 * identifiers.
 */
namespace Obrotro.CloudServices.Cws.Api.DomainModels
{
    using Obrotro.CloudServices.ApiModels.Sanitize;
    using Obrotro.CloudServices.ApiModels.Validation;
    using System.ComponentModel.DataAnnotations;

    public sealed class GetDomainConfigurationsModel
    {
        /// <summary>
        /// Required never fails on a non-nullable enum, since the value cannot be null. An omitted
        /// Provider takes the enum's zero value.
        /// </summary>
        [Required]
        public CwsIdentityProvider Provider { get; set; }

        [Sanitize]
        [Identifier]
        public string Admin { get; set; }

        [Sanitize]
        [Identifier]
        public string Forest { get; set; }


		internal static GetDomainConfigurationsModel Sample
        {
            get
            {
                return new GetDomainConfigurationsModel()
                {
                    Provider = CwsIdentityProvider.AD,
                    Forest = "hulktrustedforests"
                };
            }
        }
    }
}
