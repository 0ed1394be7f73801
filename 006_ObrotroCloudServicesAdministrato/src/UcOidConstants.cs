/*
 * Holds the UcOid prefixes per identity provider, along with the administrator type, filter and
 * access enums.
 */
namespace Obrotro.CloudServices.Administrators.Client.Models
{
    public static class UcOidConstants
    {
        /// <summary>
        /// Each provider prefix begins with OidPrefix and ends with a slash.
        /// </summary>
        public const string AzureAd = "OID:/azuread/";
        public const string Obrotro = "OID:/obrotro/";
        public const string Ad = "OID:/ad/";
        public const string Google = "OID:/google/";
        public const string OidPrefix = "OID:/";
    }
   
    public enum AdministratorType
    {
        AdministratorUser,
        AdministratorGroup
    }

    /// <summary>
    /// All sits at int.MaxValue, so an unset filter means User; the client methods pass All or
    /// Group explicitly as defaults.
    /// </summary>
    public enum AdministratorTypeFilter
    {
        User,
        Group,
        All = 0x7fffffff,
    }

    public enum AdministratorAccessType
    {
        Full,
        Custom,
        Undefined = 0x7fffffff
    }

    public enum AdministratorProviderTypeFilter
    {
        AzureAd,
        ObrotroSts,
        Ad,
        Google,
        Okta,
        All = 0x7fffffff
    }
}
