/*
 * Holds the identity-provider connections configured for one customer, together with organization
 * and customer identifiers, a nickname and an optional GUID. The page model derives from it, and
 * its sample nests a connection sample.
 */
using System.Collections.Generic;
using Obrotro.CloudServices.ApiModels.Sanitize;
using Obrotro.CloudServices.ApiModels.Validation;
using System;


namespace Obrotro.CloudServices.Cws.Api.CustomersIdpConfigs
{
    public class IdpConfigsModel
    {
        [Sanitize]
        [OrgId]
        public string OrgId { get; set; }

        [Sanitize]
        [CustomerId(false)]
        public string CustomerId { get; set; }

        [Sanitize]
        [Collection]
        public List<IdpConnectionModel> IdpConfigs { get; set; }
        
        [Sanitize]
        public string IdpNickname { get; set; }
        
        [Sanitize]
        public Guid? Guid { get; set; }

		internal static IdpConfigsModel Sample
        {
            get
            {
                // System.Guid.Empty is fully qualified because the property named Guid is of type
                // Guid? and would otherwise be found first, and that type has no Empty member.
                return new IdpConfigsModel()
                {
                    OrgId = "123456",
                    CustomerId = "customer_test",
                    IdpConfigs = new List<IdpConnectionModel> { IdpConnectionModel.Sample },
                    IdpNickname = "customer_nickname",
                    Guid = System.Guid.Empty,
                };
            }
        }

    }
}
