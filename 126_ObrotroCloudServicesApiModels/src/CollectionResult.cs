using System.Collections.Generic;

namespace Obrotro.CloudServices.ApiModels
{
    /// <summary>
    /// Base of the API's list models: the items of one answer.
    /// </summary>
    public class CollectionResult<T>
    {
        public IEnumerable<T> Items { get; set; }
    }
}
