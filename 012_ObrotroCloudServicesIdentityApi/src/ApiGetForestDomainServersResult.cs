using System;
using System.Collections.Generic;

namespace Obrotro.CloudServices.Identity.Api
{
    /// <summary>
    /// Data model for installed Server list for a domain
    /// </summary>
    public class ApiGetForestDomainServersResult
    {
        /// <summary>
        /// Array of Server information
        /// </summary>
        public IEnumerable<ApiGetServerResult> Items { get; set; }

        /// <summary>
        /// Sample Data Model
        /// </summary>
        public static ApiGetForestDomainServersResult Sample
        {
            get
            {
                // A wrapper holding one server sample.
                var result = new ApiGetForestDomainServersResult();
                var items = new ApiGetServerResult[] { ApiGetServerResult.Sample };

                result.Items = items;
                return result;
            }
        }
    }
}
