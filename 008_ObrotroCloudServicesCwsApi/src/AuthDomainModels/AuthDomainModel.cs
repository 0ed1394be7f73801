/*
 * Describes an existing auth domain with identifier strings, IdpProperties and loosely typed
 * Extensions; its public Sample is reused by UpdatedCustomerModel.Sample.
 */
using System.Collections.Generic;
using Obrotro.CloudServices.ApiModels.Sanitize;
using Obrotro.CloudServices.ApiModels.Validation;

namespace Obrotro.CloudServices.Cws.Api.AuthDomainModels
{
    public class AuthDomainModel
    {
        [Sanitize]
        [Identifier]
        public string Name { get; set; }

        [Sanitize]
        [Identifier]
        public string Product { get; set; }

        [Sanitize]
        [Identifier]
        public string IdpDisplayName { get; set; }

        [Sanitize]
        [Identifier]
        public string IdpType { get; set; }

        [DictionaryContent]
        public IDictionary<string, string> IdpProperties { get; set; }

        /// <summary>
        /// Unlike IdpProperties, this dictionary carries no attribute here, and Sample leaves it
        /// null, so readers must allow for a missing Extensions.
        /// </summary>
        public Dictionary<string, object> Extensions { get; set; }

        /// <summary>
        /// Public, whereas many Sample members in these files are internal; each read returns a new
        /// object, so callers may change it freely.
        /// </summary>
        public static AuthDomainModel Sample
        {
            get
            {
                return new AuthDomainModel()
                {
                    IdpType = "AzureAd",
                    Name = "Acme",
                    Product = "cc",
                    IdpDisplayName = "Obrotro Authentication",
                    IdpProperties = new Dictionary<string, string>()
                    {
                        {"tid", "00000000-0000-0000-0000-000000000000"},
                        {"app", "ccxme"},
                        {"resource", "microsoft_graph"}
                    }
                };
            }
        }
    }
}
