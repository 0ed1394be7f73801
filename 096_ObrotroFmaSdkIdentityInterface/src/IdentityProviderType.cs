/*
 * Lists kinds of identity provider. Each member has a Description attribute whose text matches its
 * name, so a description lookup and ToString give the same string.
 */
using System.ComponentModel;

namespace Obrotro.Fma.Sdk.Identity.Interface
{
    public enum IdentityProviderType
    {
        [Description("AD")]
        AD,
        [Description("AzureAD")]
        AzureAD,
        [Description("Okta")]
        Okta,
        [Description("Google")]
        Google,
        [Description("All")]
        All,
        [Description("AllowList")]
        AllowList,
        [Description("SharedKey")]
        SharedKey
    }
}
