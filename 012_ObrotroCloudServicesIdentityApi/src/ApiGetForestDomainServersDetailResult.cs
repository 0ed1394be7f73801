using System.Collections.Generic;

namespace Obrotro.CloudServices.Identity.Api
{
    /// <summary>
    /// Data model for Server Details
    /// </summary>
    public class ApiGetForestDomainServersDetailResult
    {
        /// <summary>
        /// Server Details Data array
        /// </summary>
        public IEnumerable<ApiGetServerDetailResult> Items { get; set; }

        /// <summary>
        /// Sample Data Model
        /// </summary>
        public static ApiGetForestDomainServersDetailResult Sample
        {
            get
            {
                // A wrapper holding one server detail sample.
                var result = new ApiGetForestDomainServersDetailResult();
                var items = new ApiGetServerDetailResult[] { ApiGetServerDetailResult.Sample };

                result.Items = items;
                return result;
            }
        }
    }
}
