using System.Collections.Generic;

namespace Obrotro.CloudServices.Identity.Api
{
    /// <summary>
    /// Data model for the Container list for a Domain
    /// </summary>
    public class ApiGetForestDomainContainersResult
    {
        /// <summary>
        /// List of Container details
        /// </summary>
        public IEnumerable<ApiGetContainersResult> Items { get; set; }

        /// <summary>
        /// Sample Data Model
        /// </summary>
        public static ApiGetForestDomainContainersResult Sample
        {
            get
            {
                // A wrapper holding one container sample.
                var result = new ApiGetForestDomainContainersResult();
                var items = new ApiGetContainersResult[] { ApiGetContainersResult.Sample };

                result.Items = items;
                return result;
            }
        }
    }
}
