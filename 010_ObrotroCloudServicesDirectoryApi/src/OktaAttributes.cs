namespace Obrotro.CloudServices.Directory.Api.Client
{
    /// <summary>
    /// List of attribute names for Okta.
    /// </summary>
    public static class OktaAttributes
    {
        /// <summary>
        /// Okta user provider type.
        /// </summary>
        public const string ProviderType = "providerType";
        /// <summary>
        /// Gateway name. Optional.
        /// </summary>
        public const string ProviderName = "providerName";
    }
}
