/*
 * Groups per-entity retry results under one customer id. The customer is marked with Sanitize and
 * CustomerId, and the items with Sanitize and Collection.
 */
using System.Collections.Generic;
using Obrotro.CloudServices.ApiModels.Sanitize;
using Obrotro.CloudServices.ApiModels.Validation;

namespace Obrotro.CloudServices.Cws.Api.RetryOperationModels
{
    public sealed class RetryOperationsResultModel
    {
        [Sanitize]
        [CustomerId]
        public string Customer { get; set; }

        /// <summary>
        /// Each element is a RetryOperationResultModel whose EntityId carries its own Sanitize and
        /// GuidDataType attributes.
        /// </summary>
        [Sanitize]
        [Collection]
        public IList<RetryOperationResultModel> Items { get; set; }

        internal static RetryOperationsResultModel Sample
        {
            get
            {
                // The sample pairs one successful Subscription result with one failed Workspace
                // result under the customer "acme".
                return new RetryOperationsResultModel
                {
                    Customer = "acme",
                    Items = new List<RetryOperationResultModel>()
                    {
                        new RetryOperationResultModel
                        {
                            // These ids are GUID-formatted so that they fit the GuidDataType
                            // attribute on EntityId.
                            EntityId = "8fd094be-554f-4640-b3cf-6888719b997a",
                            Type = EntityType.Subscription,
                            Success = true
                        },
                        new RetryOperationResultModel
                        {
                            EntityId = "8fd094be-554f-4640-b3cf-6888719b997b",
                            Type = EntityType.Workspace,
                            Success = false
                        }
                    }
                };
            }
        }
    }
}
