namespace Obrotro.RalveVan.Cloud.DataStore.Models
{
    /// <summary>
    /// Adds the key per entry so each delete in a bulk call can be reported separately.
    /// </summary>
    public class DeleteParamsBulk : DeleteParamsBase
    {
        /// <summary>
        /// Used in bulk API to build response for each key
        /// </summary>
        public string Key { set; get; }
    }
}
