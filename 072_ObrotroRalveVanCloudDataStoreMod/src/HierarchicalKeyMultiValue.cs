using System.Collections.Generic;

namespace Obrotro.RalveVan.Cloud.DataStore.Models
{
    public class HierarchicalKeyMultiValue : HierarchicalKeyMultiValueSlim
    {
        public HierarchicalKeyMultiValue()
        {
            // Starts empty rather than null so callers can add children without a check.
            Children = new List<HierarchicalKeyMultiValue>();
        }

        //Full path to this HKMV. No trailing slash
        public string Key { get; set; }


        /// <summary>
        /// Indicates whether this an object, we did not look at this aspect when implementing the MongoDb version
        /// </summary>
        public string Self { get; set; }

        /// <summary>
        /// Indicates the path of the parent key. Note that this HKMV need not exist anymore
        /// </summary>
        public string Parent { get; set; }

        /// <summary>
        /// Represents a link to reach the HKMV directly
        /// </summary>
        public string HRef { get; set; }

        /// <summary>
        /// The provider responsible for queries to this HKMV.
        /// Users who create a provider typically need to override this to identify their provider
        /// </summary>
        public string Provider { get; set; }

        /// <summary>
        /// Tells whether this value came from the store or one of the caches.
        /// </summary>
        public Origin Origin { get; set; }

        public string ETag { get; set; }

        /// <summary>
        /// Each child is a full HierarchicalKeyMultiValue, so the tree nests to any depth.
        /// </summary>
        public IList<HierarchicalKeyMultiValue> Children { get; set; }
    }
}
