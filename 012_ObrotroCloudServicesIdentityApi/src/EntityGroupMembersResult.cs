namespace Obrotro.CloudServices.Identity.Api
{
    using System.Collections.Generic;

    /// <summary>
    /// Get the set of default properties for a User or Group object of type ResourceLocation.
    /// </summary>
    public class EntityGroupMembersResult
    {
        /// <summary>
        /// An enumerable subset of group membership details.
        /// </summary>
        public IEnumerable<EntityBase> Items
        {
            get;
            set;
        }

        /// <summary>
        /// Continuation token for next query run.
        /// </summary>
        public string ContinuationToken
        {
            get;
            set;
        }

        /// <summary>
        /// Gets a sample of the object.
        /// </summary>
        public static EntityGroupMembersResult Sample
        {
            get
            {
                // Items holds EntityBase, so users and groups can share one list; a non-empty
                // ContinuationToken means more members remain.
                var result = new EntityGroupMembersResult
                {
                    Items = new List<EntityBase> { EntityUser.Sample, EntityGroup.Sample },
                    ContinuationToken = "1234"
                };

                return result;
            }
        }
    }
}
