namespace Obrotro.CloudServices.Cws.Api
{
    /// <summary>
    /// The const class for this namespace.
    /// </summary>
    public static class AzureAdConst
    {
        /// <summary>
        /// type of an event for IdP configuration is done.  The subscription ID is in the AppEvent.ServiceData as (string).
        /// </summary>
        public const string IdpConfigEvent = "IdpConfigEvent";
    }
}
