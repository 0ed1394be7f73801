using Newtonsoft.Json.Linq;

namespace Obrotro.RalveVan.Cloud.DataStore.Models
{
    /// <summary>
    /// Inherits output formatting from PatchParams and adds the key and patch body per entry.
    /// </summary>
    public class PatchParamsBulk : PatchParams
    {
        /// <summary>
        /// Used to build response in bulk API
        /// </summary>
        public string Key { get; set; }

        /// <summary>
        /// The Values
        /// </summary>
        public PatchValueAndConditionsParams ValuesAndConditions {set ; get; }
    }


    /// <summary>
    /// Conditions are checked per key before its values are merged.
    /// </summary>
    public class PatchValueAndConditionsParams
    {
        /// <summary>
        /// The Values or data which need to be inserted
        /// </summary>
        public JToken Values { get; set; }

        /// <summary>
        /// The Condition which need to be evaluated before inserting any values on the Key
        /// </summary>
        public string Conditions { get; set; }
    }
}
