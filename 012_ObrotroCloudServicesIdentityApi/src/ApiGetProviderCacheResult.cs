/*
 * Returns provider cache entries as plain strings, each carrying a key and a connection string
 * together in one text rather than as separate fields.
 */
using System.Collections.Generic;
using Newtonsoft.Json;


namespace Obrotro.CloudServices.Identity.Api
{
    /// <summary>
    /// ApiGetProviderCacheResult data model
    /// </summary>
    public class ApiGetProviderCacheResult
    {
        /// <summary>
        /// key-Connection String
        /// </summary>
        public IEnumerable<string> Items { get; set; }

        /// <summary>
        /// Sample Data model
        /// </summary>
        internal static ApiGetProviderCacheResult Sample
        {
            get
            {
                var result = new ApiGetProviderCacheResult();

                // The one sample entry shows the key and the connection string quoted inside a
                // single string.
                var item = new string[] { "Key: 'sampledemo:sample1:sample.example' ConnectionString: 'sb://identity-sample1.servicebus.example'" };
                result.Items = item;
                return result;
            }
        }
    }
}
