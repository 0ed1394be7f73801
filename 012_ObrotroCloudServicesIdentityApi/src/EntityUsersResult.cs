namespace Obrotro.CloudServices.Identity.Api
{
    using System.Collections.Generic;
    using System.ComponentModel.DataAnnotations;
    using Obrotro.CloudServices.ApiModels.Sanitize;
    using Obrotro.CloudServices.ApiModels.Validation;
    using Newtonsoft.Json;

    /// <summary>
    /// A collection of EntityUser.
    /// </summary>
    public class EntityUsersResult
    {
        /// <summary>
        /// A enumerable subset of user details.
        /// </summary>
        public IEnumerable<EntityUser> Items
        {
            get;
            set;
        }

        /// <summary>
        /// Defined for certain queries, pass to subsequent query for next set of results. Encoded for safe transmitting over wire via json.
        /// </summary>
        [Sanitize]
        [ShortString]
        public string ContinuationToken { get; set; }

        /// <summary>
        /// Gets a sample of the object.
        /// </summary>
        public static EntityUsersResult Sample
        {
            get
            {
                // ContinuationToken stays null in the sample; when set it is sanitized and
                // length-limited as a short string.
                EntityUsersResult result = new EntityUsersResult();
                result.Items = new EntityUser[]
                {
                    EntityUser.Sample
                };

                return result;
            }
        }
    }
}
