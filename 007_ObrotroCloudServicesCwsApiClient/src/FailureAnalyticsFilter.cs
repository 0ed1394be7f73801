/*
 * Holds paging options for failure analytics and turns them into key/value parameter pairs.
 * ToParameters adds take only when it is positive and nextToken only when it is non-empty, so a
 * default filter yields an empty array. IncludeSucceeded is not part of ToParameters' output.
 */
using System.Collections.Generic;
using System.Globalization;

namespace Obrotro.CloudServices.Cws.ApiClient
{
    public class FailureAnalyticsFilter
    {
        public FailureAnalyticsFilter()
        {
        }

        /// <summary>
        /// Sets Take and NextToken. IncludeSucceeded keeps its default of false.
        /// </summary>
        public FailureAnalyticsFilter(int take, string nextToken)
        {
            Take = take;
            NextToken = nextToken;
        }

        public int Take { get; set; }

        public string NextToken { get; set; }

        public bool IncludeSucceeded { get; set; }

        internal KeyValuePair<string, string>[] ToParameters()
        {
            var parameters = new List<KeyValuePair<string, string>>();
            // Zero or negative Take is left out. With Take = 0 nothing is added, and with Take =
            // 25 the pair ("take", "25") is added. Invariant culture keeps the digits free of
            // locale formatting.
            if (Take > 0)
            {
                parameters.Add(new KeyValuePair<string, string>("take", Take.ToString(CultureInfo.InvariantCulture)));
            }

            if (!string.IsNullOrEmpty(NextToken))
            {
                parameters.Add(new KeyValuePair<string, string>("nextToken", NextToken));
            }

            return parameters.ToArray();
        }

        /// <summary>
        /// Returns a new filter on each get, so a caller changing it affects no one else, and its
        /// ToParameters result is empty.
        /// </summary>
        public static FailureAnalyticsFilter None
        {
            get
            {
                return new FailureAnalyticsFilter();
            }
        }
    }
}
