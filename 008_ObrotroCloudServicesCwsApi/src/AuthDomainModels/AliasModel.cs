/*
 * Pairs an alias with its type, and both strings carry the Sanitize and Identifier attributes;
 * each read of Sample builds a new filled instance, which UpdatedCustomerModel.Sample nests in its
 * Aliases array.
 */
using Obrotro.CloudServices.ApiModels.Sanitize;
using Obrotro.CloudServices.ApiModels.Validation;

namespace Obrotro.CloudServices.Cws.Api.AuthDomainModels
{
    public class AliasModel
    {
        [Sanitize]
        [Identifier]
        public string Type { get; set; }

        [Sanitize]
        [Identifier]
        public string Alias { get; set; }

        internal static AliasModel Sample
        {
            get
            {
                return new AliasModel
                {
                    Alias = "acme123",
                    Type = "abcd"
                };
            }
        }
    }
}
