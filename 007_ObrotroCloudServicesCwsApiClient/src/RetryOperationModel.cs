/*
 * Names an entity to retry by customer and entity id, together with its EntityType and
 * EntityState.
 */
using System;

namespace Obrotro.CloudServices.Cws.ApiClient
{
    public sealed class RetryOperationModel
    {
        public string Customer { get; set; }

        public string EntityId { get; set; }

        public EntityType Type { get; set; }

        public EntityState State { get; set; }
    }
}
