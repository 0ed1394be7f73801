namespace Obrotro.CloudServices.Cws.Api
{
    /// <summary>
    /// The Azure AD domain property names (for CWS model use).
    /// </summary>
    public static class AzureAdDomainProperties
    {
        /// <summary>
        /// Indicates whether the domain is 'default' to be used to build user's default UPN.
        /// </summary>
        public const string IsDefault = "isDefault";
    }
}
