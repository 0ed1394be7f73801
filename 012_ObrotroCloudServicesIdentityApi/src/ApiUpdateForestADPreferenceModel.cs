namespace Obrotro.CloudServices.Identity.Api
{
    using Obrotro.CloudServices.Identity.Monitor.Contracts;
    using Newtonsoft.Json;

    /// <summary>
    /// Model for web with AgentType.
    /// </summary>
    public class ApiUpdateForestADPreferenceModel
    {
        /// <summary>
        /// Gets or sets the ad route preference.
        /// </summary>
        public AdAgentType AdRoutePreference
        {
            get;
            set;
        }

        /// <summary>
        /// Gets a sample of the object.
        /// </summary>
        internal static ApiUpdateForestADPreferenceModel Sample
        {
            get
            {
                // AdRoutePreference is an enum, so a missing value in a request deserializes to
                // the enum's default member.
                var result = new ApiUpdateForestADPreferenceModel
                {
                    AdRoutePreference = AdAgentType.VNET
                };

                return result;
            }
        }
    }
}
