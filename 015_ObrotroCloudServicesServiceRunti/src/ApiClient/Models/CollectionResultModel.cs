using System.Collections.Generic;

namespace Obrotro.CloudServices.ServiceRuntime.ApiClient.Models
{
    /// <summary>
    /// Base of the list results the services return.
    /// </summary>
    public class CollectionResultModel<T>
    {
        public IEnumerable<T> Items { get; set; }
    }
}
