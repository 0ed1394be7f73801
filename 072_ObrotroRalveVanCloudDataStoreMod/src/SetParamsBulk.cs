using Newtonsoft.Json.Linq;

namespace Obrotro.RalveVan.Cloud.DataStore.Models
{
    /// <summary>
    /// Carries its own document so each key in a bulk set can differ.
    /// </summary>
    public  class SetParamsBulk : SetParamsBase
    {
        /// <summary>
        /// Used to build response in bulk API
        /// </summary>
        public string Key { set; get; }

        /// <summary>
        /// The Data or the Document which need to be inserted
        /// </summary>
        public JToken Document { set; get; }
    }
}
