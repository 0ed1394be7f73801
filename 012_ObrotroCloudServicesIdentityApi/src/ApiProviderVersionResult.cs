namespace Obrotro.CloudServices.Identity.Api
{
    using Newtonsoft.Json;

    /// <summary>
    /// View model for checking provider versions in a scoped domain.
    /// </summary>
    public class ApiProviderVersionResult
    {
        /// <summary>
        /// Gets or sets the ResourceLocation service servicing the call.
        /// </summary>
        public ApiGetForestResult ForestAgentConfiguration { get; set; }

        /// <summary>
        /// Gets or sets the object containing the version information of the ResourceLocation for this Forest.
        /// </summary>
        public ApiGetVersionResult ForestAgentVersion { get; set; }

        /// <summary>
        /// Gets or sets the corresponding error of the version check, if any.
        /// </summary>
        public string RequestError
        {
            get;
            set;
        }

        /// <summary>
        /// Gets a sample of the object.
        /// </summary>
        internal static ApiProviderVersionResult Sample
        {
            get
            {
                // RequestError is empty on success; ForestAgentVersion holds the version reported
                // by the forest agent named in ForestAgentConfiguration.
                var result = new ApiProviderVersionResult
                {
                    ForestAgentConfiguration = ApiGetForestResult.Sample,
                    ForestAgentVersion = ApiGetVersionResult.Sample,
                    RequestError = ""
                };

                return result;
            }
        }
    }
}
