namespace Obrotro.CloudServices.Cws.Api.OktaModels
{
    /// <summary>
    /// The const class for this namespace.
    /// </summary>
    public static class OktaConstants
    {
        /// <summary>
        ///     The service connection configuration name on Okta domain.
        /// </summary>
        public const string OktaDomainPropertyName = "oktaDomain";

        /// <summary>
        ///     The service connection configuration name on Okta client Id.
        /// </summary>
        public const string OktaClientIdPropertyName = "oktaClientId";

        /// <summary>
        ///     The service connection configuration name on Okta API token key.
        /// </summary>
        public const string OktaApiTokenKeyPropertyName = "oktaApiTokenKey";

        /// <summary>
        ///     The service connection configuration name on Okta client secret.
        /// </summary>
        public const string OktaClientSecretKeyPropertyName = "oktaClientSecretKey";

        /// <summary>
        ///     The Okta Client Secret Name.
        /// </summary>
        /// <remarks>It must match what is present in CWS config SecretStore</remarks>
        public const string OktaSecretNameGuid = @"2a74aee7-97d9-4655-81e8-6e11d2a95dcc";
    }
}
