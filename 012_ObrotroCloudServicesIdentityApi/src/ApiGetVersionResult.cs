namespace Obrotro.CloudServices.Identity.Api
{
    using Newtonsoft.Json;

    /// <summary>
    /// View model for a GetVersion request.
    /// </summary>
    public class ApiGetVersionResult
    {
        /// <summary>
        /// Gets or sets the name of the Api that's being serviced.
        /// </summary>
        public string ServiceName { get; set; }

        /// <summary>
        /// Gets or sets the version of the api.
        /// </summary>
        public string ServiceVersion { get; set; }

        /// <summary>
        /// Gets or sets the name of the API provider.
        /// </summary>
        public string ProviderName { get; set; }

        /// <summary>
        /// Gets or sets the version of the API provider.
        /// </summary>
        public string ProviderVersion { get; set; }

        /// <summary>
        /// Gets or sets the version information of the dependencies.
        /// </summary>
        public string DependencyVersion { get; set; }

        /// <summary>
        /// Sample.
        /// </summary>
        internal static ApiGetVersionResult Sample
        {
            get
            {
                // The version strings are free text; DependencyVersion carries a label and a
                // version in one string rather than a parsed version.
                var result = new ApiGetVersionResult
                {
                    ServiceName = "Obrotro.CloudServices.Identity.Api",
                    ServiceVersion = "1.0.0.868",
                    ProviderName = "Obrotro.CloudServices.Identity.AdProvider",
                    ProviderVersion = "1.0.0.868",
                    DependencyVersion = "AD Agent: 1.0.0.868"
                };

                return result;
            }
        }
    }
}
