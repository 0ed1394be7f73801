namespace Obrotro.CloudServices.Cws.Api
{
    /// <summary>
    /// The Azure AD application a connection uses when none is named.
    /// </summary>
    public static class AzureAdApplicationsHelper
    {
        /// <summary>
        /// The default application's name, CcPlatform; lower-cased ("ccplatform", the form
        /// IdpMaps stores) when asked.
        /// </summary>
        public static string DefaultApp(bool lowerCase)
        {
            var name = AzureAdApplications.CcPlatform.ToString();
            return lowerCase ? name.ToLowerInvariant() : name;
        }
    }
}
