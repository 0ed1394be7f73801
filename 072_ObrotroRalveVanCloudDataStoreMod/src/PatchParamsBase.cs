using Newtonsoft.Json.Linq;

namespace Obrotro.RalveVan.Cloud.DataStore.Models
{
    /// <summary>
    /// ArrayHandling defaults to Concat, the first MergeArrayHandling member, when not set.
    /// </summary>
    public class PatchParamsBase
    {
        /// <summary>
        /// This is the behavior of the HKMV after the PATCH operation, see JToken.Merge
        /// When an HTTP PATCH is invoked on a key this parameter will ask JArrays to be concatenated if set to true (default) 
        /// Else it will be honored as a complete replacement.
        /// This has no meaning for a GET :)
        /// </summary>
        public MergeArrayHandling ArrayHandling { get; set; }

    }
}
