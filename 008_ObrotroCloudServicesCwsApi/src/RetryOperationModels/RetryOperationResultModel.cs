/*
 * Reports the outcome of one retry: an entity id marked with GuidDataType, its entity type and a
 * Success flag.
 */
using Obrotro.CloudServices.ApiModels.Sanitize;
using Obrotro.CloudServices.ApiModels.Validation;

namespace Obrotro.CloudServices.Cws.Api.RetryOperationModels
{
    public sealed class RetryOperationResultModel
    {
        [Sanitize]
        [GuidDataType]
        public string EntityId { get; set; }

        public EntityType Type { get; set; }

        public bool Success { get; set; }
    }
}
