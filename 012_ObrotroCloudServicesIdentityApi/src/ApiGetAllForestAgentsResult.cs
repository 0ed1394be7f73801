using System.Collections.Generic;

namespace Obrotro.CloudServices.Identity.Api
{
    /// <summary>
    /// ApiGetAllForestAgentsResult data model
    /// </summary>
    public sealed class ApiGetAllForestAgentsResult
	{
        /// <summary>
        /// List of items this result contains
        /// </summary>
		public IEnumerable<ApiGetAllForestAgentResult> Items { get; set; }

        /// <summary>
        /// Token for continuation. If NULL, complete result is returned
        /// </summary>
        public string ContinuationToken { get; set; }

        /// <summary>
        /// Sample data model.
        /// </summary>
        internal static ApiGetAllForestAgentsResult Sample
		{
			get
			{
				// A null ContinuationToken means the full result was returned. The sample sets a
				// token to show a partial page.
				var result = new ApiGetAllForestAgentsResult();
				// Holds a single agent from the single-agent sample.
				var items = new ApiGetAllForestAgentResult[] { ApiGetAllForestAgentResult.Sample };

				result.Items = items;
                result.ContinuationToken = "1234567890";
                return result;
			}
		}

	}
}
