using System.Collections.Generic;

namespace Obrotro.CloudServices.Administrators.Client.Models
{
    /// <summary>
    /// One page of administrators; pass ContinuationToken back to fetch the next page.
    /// </summary>
    public sealed class AdministratorsResult
    {
        /// <summary>
        /// Gets the administrative users.
        /// </summary>
        public IEnumerable<AdministratorResult> Items { get; set; }

        /// <summary>
        /// Gets the opaque value which can be used to fetch next page of results
        /// for the same request.
        /// </summary>
        public string ContinuationToken { get; set; }
    }
}
