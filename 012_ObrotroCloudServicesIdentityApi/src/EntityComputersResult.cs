namespace Obrotro.CloudServices.Identity.Api
{
    using System.Collections.Generic;
    using System.ComponentModel.DataAnnotations;
    using Obrotro.CloudServices.ApiModels.Sanitize;
    using Obrotro.CloudServices.ApiModels.Validation;
    using Newtonsoft.Json;

    /// <summary>
    /// A collection of EntityComputer.
    /// </summary>
    public class EntityComputersResult
    {
        /// <summary>
        /// A enumerable subset of computer details.
        /// </summary>
        public IEnumerable<EntityComputer> Items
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
        public static EntityComputersResult Sample
        {
            get
            {
                // ContinuationToken stays null in the sample, meaning no further page.
                EntityComputersResult result = new EntityComputersResult();
                result.Items = new EntityComputer[]
                {
                    EntityComputer.Sample
                };

                return result;
            }
        }
    }
}
