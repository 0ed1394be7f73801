/*
 * Lists retry operations, each one naming a customer, an entity id, an entity type and an entity
 * state. An internal sample builds two contrasting entries.
 */
using System.Collections.Generic;

namespace Obrotro.CloudServices.Cws.Api.RetryOperationModels
{
    public sealed class GetRetryOperationsModel
    {
        public IList<RetryOperationModel> Items { get; set; }

        internal static GetRetryOperationsModel Sample
        {
            get
            {
                return new GetRetryOperationsModel()
                {
                    Items = new List<RetryOperationModel>()
                    {
                        new RetryOperationModel
                        {
                            // The two entries differ only in the last character of EntityId. One
                            // shows a Subscription in Creating state, the other a Workspace in
                            // FailedUpdate state.
                            Customer = "acme1",
                            EntityId = "8fd094be-554f-4640-b3cf-6888719b997a",
                            Type = EntityType.Subscription,
                            State = EntityState.Creating
                        },
                        new RetryOperationModel
                        {
                            Customer = "acme2",
                            EntityId = "8fd094be-554f-4640-b3cf-6888719b997b",
                            Type = EntityType.Workspace,
                            State = EntityState.FailedUpdate
                        }
                    }
                };
            }
        }
    }

}
