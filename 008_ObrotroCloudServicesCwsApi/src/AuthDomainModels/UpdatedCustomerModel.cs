/*
 * Describes a customer with its aliases and auth domains; Sample nests AliasModel.Sample and
 * AuthDomainModel.Sample, each wrapped in a one-element array.
 */
using System.Collections.Generic;
using Obrotro.CloudServices.ApiModels.Sanitize;
using Obrotro.CloudServices.ApiModels.Validation;

namespace Obrotro.CloudServices.Cws.Api.AuthDomainModels
{
    public sealed class UpdatedCustomerModel
    {
        [Sanitize]
        [GuidDataType]
        public string Id { get; set; }

        [Sanitize]
        [Identifier]
        public string Name { get; set; }

        /// <summary>
        /// AuthDomainNames and AuthDomains are separate sequences; nothing in this class keeps the
        /// names in step with the AuthDomains entries.
        /// </summary>
        [Sanitize]
        public IEnumerable<string> AuthDomainNames { get; set; }

        [Sanitize]
        public IEnumerable<AuthDomainModel> AuthDomains { get; set; }

        [Sanitize]
        public IEnumerable<AliasModel> Aliases { get; set; }

        public static UpdatedCustomerModel Sample
        {
            get
            {
                var s = new UpdatedCustomerModel();
                s.Id = "84c448d-53b4-4fba-8d76-a37dd40bfa07";
                s.Name = "Acme";
                // Arrays satisfy the IEnumerable properties, and each read of Sample creates new
                // arrays and new nested samples.
                s.Aliases = new[] { AliasModel.Sample };
                s.AuthDomains = new[] { AuthDomainModel.Sample };
                s.AuthDomainNames = new[] { "acme" };
                return s;
            }
        }
    }
}
