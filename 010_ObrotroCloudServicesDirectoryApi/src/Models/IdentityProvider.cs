namespace Obrotro.CloudServices.Directory.Api.Client.Models
{
    /// <summary>
    /// User provider identity options.
    /// </summary>
    public enum IdentityProvider
    {
        /// <summary>
        /// Query all identity providers.
        /// </summary>
        All = 0,
        /// <summary>
        /// Identity provider is Active Directory.
        /// </summary>
        AD,

        /// <summary>
        /// Identity provider is Active Azure Active Directory.
        /// </summary>
        AzureAD,

        /// <summary>
        /// Identity provider is Google.
        /// </summary>
        Google,

        /// <summary>
        /// Identity provider is Okta.
        /// </summary>
        Okta,

        /// <summary>
        /// Undefined.
        /// </summary>
        Undefined = int.MaxValue
    }
}
