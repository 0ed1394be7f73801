namespace Obrotro.CloudServices.Identity.Api
{
    using System.Collections.Generic;
    using Newtonsoft.Json;

    /// <summary>
    /// View model for provider version collection.
    /// </summary>
    public class ApiProviderVersionsResult
    {
        /// <summary>
        /// A enumerable subset of all provider versions.
        /// </summary>
        public IEnumerable<ApiProviderVersionResult> Items
        {
            get;
            set;
        }

        internal static ApiProviderVersionsResult Sample
        {
            get
            {
                // The collection sample holds one version result, one per forest agent in the
                // listing.
                ApiProviderVersionsResult result = new ApiProviderVersionsResult();
                result.Items = new ApiProviderVersionResult[]
                {
                    ApiProviderVersionResult.Sample
                };

                return result;
            }
        }
    }
}
