using System.Collections.Generic;

namespace Obrotro.CloudServices.Identity.Api
{
    /// <summary>
    /// Represents the result of getting a paginated result of forests in a tenant
    /// </summary>
    public class ApiGetForestsResult
    {
        /// <summary>
        /// Result of all forests in a tenant
        /// </summary>
        public IEnumerable<ApiGetForestResult> Items { get; set; }

        /// <summary>
        /// Sample data model.
        /// </summary>
        internal static ApiGetForestsResult Sample
        {
            get
            {
                // A wrapper holding one forest. This result has no continuation token.
                var result = new ApiGetForestsResult();
                var item = new ApiGetForestResult[] { ApiGetForestResult.Sample };
                result.Items = item;
                return result;
            }
        }
    }
}
