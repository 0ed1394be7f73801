namespace Obrotro.CloudServices.Directory.Api.Client.Models
{
    /// <summary>
    /// Paging and filter options sent as QueryParams. The constructor presets Skip and Take, so a
    /// new instance never starts with them null.
    /// </summary>
    public class FilterOptions
    {
        public static class QueryOptionDefaults
        {
            public const int Skip = 0;
            /// <summary>
            /// 99 here differs from the take default of 100 in GetUsersFromGroups; the two are
            /// independent.
            /// </summary>
            public const int Take = 99;
        }
        /// <summary>
        /// Setting Skip and Take to null afterwards removes them from the request.
        /// </summary>
        public FilterOptions()
        {
            Skip = QueryOptionDefaults.Skip;
            Take = QueryOptionDefaults.Take;
        }

        /// <summary>
        /// LDAP filter. Optional.
        /// </summary>
        public string? Filter { get; set; }

        /// <summary>
        /// Number of directory elements to skip before returning the results. Optional. Default: 0
        /// </summary>
        public int? Skip { get; set; }

        /// <summary>
        /// Max number of directory elements to return. Optional. Default 99 (see <seealso cref="QueryOptionDefaults"/>).
        /// </summary>
        public int? Take { get; set; }

        /// <summary>
        /// Continuation token for next page of results. Next, skip and take cannot be sent together in the same request. Optional. Default: null
        /// </summary>
        public string? Next { get; set; }

        /// <summary>
        /// Include groups. Optional. Default: false
        /// </summary>
        public bool IncludeGroups { get; set; }
    }
}
