/*
 * Collection response that wraps ApiGetSiteResult items in an enumerable, with an internal sample.
 */
namespace Obrotro.CloudServices.Identity.Api
{
    using System.Collections.Generic;
    using Newtonsoft.Json;

    /// <summary>
    /// View model for get.
    /// </summary>
    public sealed class ApiGetSitesResult
    {
        /// <summary>
        /// An enumerable subset of all sites.
        /// </summary>
        public IEnumerable<ApiGetSiteResult> Items
        {
            get;
            set;
        }

        /// <summary>
        /// The getter is internal, so only this assembly sees it. It returns a one-element array
        /// holding a fresh ApiGetSiteResult.Sample.
        /// </summary>
        internal static ApiGetSitesResult Sample
        {
            get
            {
                ApiGetSitesResult result = new ApiGetSitesResult();
                result.Items = new ApiGetSiteResult[]
                {
                                ApiGetSiteResult.Sample
                };

                return result;
            }
        }
    }
}
