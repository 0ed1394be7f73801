/*
 * Holds the fields for creating an auth domain: three required identifier strings and two optional
 * dictionaries. Sample shows an Extensions entry keyed by AuthDomainExtensionKeys.ObviNex whose
 * value is an ObviNexExtensions object.
 */
using Obrotro.CloudServices.ApiModels.Sanitize;
using Obrotro.CloudServices.ApiModels.Validation;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace Obrotro.CloudServices.Cws.Api.AuthDomainModels
{
    public class AuthDomainCreateModel
    {
        /// <summary>
        /// Required from DataAnnotations leaves AllowEmptyStrings false, so it rejects null, empty
        /// and whitespace-only strings; the same holds for IdpType and Name.
        /// </summary>
        [Required]
        [Sanitize]
        [Identifier]
        public string IdpDisplayName { get; set; }

        [Required]
        [Sanitize]
        [Identifier]
        public string IdpType { get; set; }

        [Required]
        [Sanitize]
        [Identifier]
        public string Name { get; set; }

        [DictionaryContent]
        public IDictionary<string, string> IdpProperties { get; set; }

        /// <summary>
        /// Values are typed object, so if Newtonsoft reads JSON into this dictionary, a nested
        /// object arrives as a JObject rather than an ObviNexExtensions and must be converted by
        /// whoever uses it.
        /// </summary>
        [DictionaryContent]
        public Dictionary<string, object> Extensions { get; set; }

        internal static AuthDomainCreateModel Sample
        {
            get
            {
                return new AuthDomainCreateModel
                {
                    Extensions = new Dictionary<string, object>()
                    {
                        {
                            AuthDomainExtensionKeys.ObviNex, new ObviNexExtensions()
                            {
                                IdpConfigId = "82e10033-c04e-47bc-9393-f2dc913b5b01"
                            }
                        }
                    },
                    IdpDisplayName = "My Azure AD",
                    IdpProperties =
                        new Dictionary<string, string>
                        {
                            { "app", "ccxme" },
                            { "resources", "microsoft_graph" },
                            { "tid", "00000000-0000-0000-0000-000000000000" },
                        },
                    IdpType = "AzureAd",
                    Name = "Acme"
                };
            }
        }
    }
}
