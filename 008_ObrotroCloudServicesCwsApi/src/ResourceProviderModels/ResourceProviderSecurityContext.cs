namespace Obrotro.CloudServices.Cws.Api.ResourceProviderModels
{
    /// <summary>
    /// Identifies the resource provider security context.
    /// </summary>
    public enum ResourceProviderSecurityContext
    {
        /// <summary>
        /// The resource provider implements a partner authentication context.
        /// </summary>
        Partner = 0,

        /// <summary>
        /// The resource provider implements a tenant authentication context.
        /// </summary>
        Tenant = 1
    }
}
