using System;
using System.Collections.Generic;

namespace Obrotro.CloudServices.Identity.Api
{
    /// <summary>
    /// Data model used with Get Users API service (ver 2.0)
    /// </summary>
    public class ApiGetForestDomainUsersResult
    {
        /// <summary>
        /// Array of User Data
        /// </summary>
        public IEnumerable<ApiGetUsersResult> Items { get; set; }

        /// <summary>
        /// Sample Data Model
        /// </summary>
        public static ApiGetForestDomainUsersResult Sample
        {
            get
            {
                // A wrapper holding one user sample.
                var result = new ApiGetForestDomainUsersResult();
                var items = new ApiGetUsersResult[] { ApiGetUsersResult.Sample };

                result.Items = items;
                return result;
            }
        }
    }
}
