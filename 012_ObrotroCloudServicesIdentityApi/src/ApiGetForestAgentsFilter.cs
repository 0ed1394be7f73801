namespace Obrotro.CloudServices.Identity.Api
{
    using System.Diagnostics.CodeAnalysis;

    /// <summary>
    /// Defines the filter options that are sent as query string parameters for getting agents for the current forest. 
    /// </summary>
    [SuppressMessage("Microsoft.Performance", "CA1812:AvoidUninstantiatedInternalClasses", Justification = "Model class")]
    public sealed class ApiGetForestAgentsFilter
    {
        /// <summary>
        /// Gets or sets content from Continuation header field that was received in response to GET for managed Domain(s).
        /// </summary>
        public string ContinuationToken { get; set; }

        /// <summary>
        ///  Gets or sets count indicating the number of resources to return. The actual number of resources returned by API calls may be fewer for the following reasons... 
        /// </summary>
        public int? Take { get; set; }

        /// <summary>
        /// Gets or sets Created Date Time.
        /// </summary>
        public string CreatedDate { get; set; }

        /// <summary>
        /// To get the sample request instance of <see cref="ApiGetForestAgentsFilter"/> class. 
        /// </summary>
        public static ApiGetForestAgentsFilter Sample
        {
            get
            {
                // Sample values only; CreatedDate is a plain string, so its format is not checked
                // by this class.
                return new ApiGetForestAgentsFilter { ContinuationToken = "123456789", Take = 10, CreatedDate = "2016-06-15T15:33:00" };
            }
        }
    }
}
