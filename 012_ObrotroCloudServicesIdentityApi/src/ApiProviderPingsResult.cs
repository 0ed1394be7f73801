namespace Obrotro.CloudServices.Identity.Api
{
    using System.Collections.Generic;
    using Newtonsoft.Json;

    /// <summary>
    /// View model for provider ping collection.
    /// </summary>
    public class ApiProviderPingsResult
    {
        /// <summary>
        /// A enumerable subset of all provider pings.
        /// </summary>
        public IEnumerable<ApiProviderPingResult> Items
        {
            get;
            set;
        }

        internal static ApiProviderPingsResult Sample
        {
            get
            {
                // The collection sample holds one ping sample, each built fresh with its own
                // forest configuration sample.
                ApiProviderPingsResult result = new ApiProviderPingsResult();
                result.Items = new ApiProviderPingResult[]
                {
                    ApiProviderPingResult.Sample
                };

                return result;
            }
        }
    }
}
