namespace Obrotro.CloudServices.Identity.Api
{
    using System.Collections.Generic;
    using Obrotro.CloudServices.Handlers.Identity;
    using Newtonsoft.Json.Linq;

    /// <summary>
    /// Get the collection of set of Entity objects.
    /// </summary>
    public sealed class EntityObject
    {
        /// <summary>
        /// A JSON list object.
        /// </summary>
        public IList<JObject> Items { get; set; }

        /// <summary>
        /// Continuation token for next request.
        /// </summary>
        public ActiveDirectoryContinuationToken ContinuationToken { get; set; }
    }
}
