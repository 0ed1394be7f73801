/*
 * Holds the Azure AD app permission setting as a string.
 */
namespace Obrotro.CloudServices.Cws.ApiClient.Models.IdentityProviders
{
    public sealed class AzureAdConnectionSettings
    {
        public string AppPermission { get; set; }
    }
}
