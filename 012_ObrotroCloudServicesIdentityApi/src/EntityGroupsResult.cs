namespace Obrotro.CloudServices.Identity.Api
{
    using System.Collections.Generic;
    using System.ComponentModel.DataAnnotations;
    using Obrotro.CloudServices.ApiModels.Sanitize;
    using Obrotro.CloudServices.ApiModels.Validation;
    using Newtonsoft.Json;

    /// <summary>
    /// A collection of EntityGroup.
    /// </summary>
    public class EntityGroupsResult
    {
        /// <summary>
        /// A enumerable subset of ad group details.
        /// </summary>
        public IEnumerable<EntityGroup> Items
        {
            get;
            set;
        }

        /// <summary>
        /// Gets a sample of the object.
        /// </summary>
        public static EntityGroupsResult Sample
        {
            get
            {
                // The sample wraps one group sample; this result carries no continuation token.
                EntityGroupsResult result = new EntityGroupsResult();
                result.Items = new EntityGroup[]
                {
                    EntityGroup.Sample
                };

                return result;
            }
        }
    }
}
