namespace Obrotro.CloudServices.Identity.Api
{
    using Newtonsoft.Json;

    /// <summary>
    /// View model for a Ping request.
    /// </summary>
    public class ApiProviderPingResult
    {
        /// <summary>
        /// Gets or sets the forest agent configuration that serviced the ping.
        /// </summary>
        public ApiGetForestResult ForestAgentConfiguration { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the ping was successful.
        /// </summary>
        public bool PingSuccess { get; set; }

        /// <summary>
        /// Gets or sets the corresponding error of the ping, if any.
        /// </summary>
        public string RequestError
        {
            get;
            set;
        }

        /// <summary>
        /// Gets a sample of the object.
        /// </summary>
        internal static ApiProviderPingResult Sample
        {
            get
            {
                // A successful ping reports an empty RequestError rather than null, so callers
                // should test for null or empty.
                var result = new ApiProviderPingResult
                {
                    ForestAgentConfiguration = ApiGetForestResult.Sample,
                    PingSuccess = true,
                    RequestError = ""
                };

                return result;
            }
        }
    }
}
