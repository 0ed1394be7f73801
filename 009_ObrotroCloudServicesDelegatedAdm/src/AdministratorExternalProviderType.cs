/*
 * External identity providers an administrator can come from, with Undefined at int.MaxValue.
 */
namespace Obrotro.CloudServices.DelegatedAdministration.Api.Models
{
    public enum AdministratorExternalProviderType
    {
        AzureAd,
        Ad,
        Okta,
        Google,
        Undefined = int.MaxValue
    }
}
