namespace Obrotro.CloudServices.Cws.Api.GoogleModels
{
    /// <summary>
    /// The const class for this namespace.
    /// </summary>
    public static class GoogleConstants
    {
        /// <summary>
        ///     The service connection configuration name on client email.
        /// </summary>
        public const string GoogleClientEmailPropertyName = "GoogleClientEmail";

        /// <summary>
        ///     The service connection configuration name on Google Private Key secret GUID.
        /// </summary>
        public const string GooglePrivateKeyUuidPropertyName = "GooglePrivateKeyUuid";

        /// <summary>
        ///     The service connection configuration name on Impersonated user.
        /// </summary>
        public const string GoogleImpersonatedUserPropertyName = "GoogleImpersonatedUser";

        /// <summary>
        ///     The service connection configuration name on Customer Id.
        /// </summary>
        public const string GoogleCustomerIdPropertyName = "GoogleCustomerId";

        /// <summary>
        ///     The Google Client Secret Name.
        /// </summary>
        /// <remarks>It must match what is present in CWS config SecretStore</remarks>
        public const string GoogleSecretNameGuid = @"b2e8753b-6559-482d-8239-1e271de3ad9c";
    }
}
