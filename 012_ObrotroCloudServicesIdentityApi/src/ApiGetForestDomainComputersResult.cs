using System.Collections.Generic;

namespace Obrotro.CloudServices.Identity.Api
{
    /// <summary>
    /// Get Computers for a given domain API Model
    /// </summary>
    public class ApiGetForestDomainComputersResult
    {
        /// <summary>
        /// Computer array
        /// </summary>
        public IEnumerable<ApiGetComputersResult> Items { get; set; }

        /// <summary>
        /// Sample Data Model
        /// </summary>
        public static ApiGetForestDomainComputersResult Sample
        {
            get
            {
                // A wrapper holding one computer sample.
                var result = new ApiGetForestDomainComputersResult();
                var items = new ApiGetComputersResult[] { ApiGetComputersResult.Sample };

                result.Items = items;
                return result;
            }
        }
    }
}
