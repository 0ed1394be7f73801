/*
 * Names one entity to retry by customer, entity id, entity type and entity state, with no
 * validation attributes.
 */
namespace Obrotro.CloudServices.Cws.Api.RetryOperationModels
{
    public sealed class RetryOperationModel
    {
        public string Customer { get; set; }
        public string EntityId { get; set; }
        public EntityType Type { get; set; }
        public EntityState State { get; set; }
    }
}
