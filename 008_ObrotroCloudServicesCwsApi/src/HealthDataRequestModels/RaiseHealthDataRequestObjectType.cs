namespace Obrotro.CloudServices.Cws.Api.HealthDataRequestModels
{
    /// <summary>
    /// Individual objects on RAiSE that can request health check data
    /// </summary>
    public enum RaiseHealthDataRequestObjectType
    {
        /// <summary>
        /// CUSTOMER
        /// </summary>
        Customer = 0,

        /// <summary>
        /// CONNECTORS
        /// </summary>
        EdgeServers = 1,

        /// <summary>
        /// RESOURCE LOCATIONS
        /// </summary>
        ResourceLocation = 2,
    }
}
