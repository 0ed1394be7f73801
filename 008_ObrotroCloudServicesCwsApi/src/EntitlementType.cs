namespace Obrotro.CloudServices.Cws.Api
{
    /// <summary>
    /// The subscription type.
    /// </summary>
    public enum EntitlementType
    {
        /// <summary>
        /// Represents a production trial entitlement.
        /// </summary>
        ProductionTrial,

        /// <summary>
        /// Represents a production entitlement.
        /// </summary>
        Production,
        
        /// <summary>
        /// Represents a production trial entitlement created via partner portal.
        /// </summary>
        PartnerProductionTrial,

        /// <summary>
        /// Represents a production entitlement created via partner portal.
        /// </summary>
        PartnerProduction,

        /// <summary>
        /// Represents a default entitlement. The default entitlement is the production trial created at when the customer is first created.
        /// </summary>
        Default
    }
}
