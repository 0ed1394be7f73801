/*
 * Active Directory attribute names and the LDAP path prefix, kept as constants so directory
 * queries and property reads share one spelling. The values are LDAP display names, so several are
 * terse schema names rather than readable words.
 */
namespace Obrotro.Fma.Sdk.Identity.Common
{
    public static class ActiveDirectoryConstants
    {
        public const string LdapPrefix = "LDAP://";
        public const string ObjectSid = "objectSid";
        public const string ObjectGuid = "objectGUID";
        public const string ObjectClass = "objectClass";
        public const string SamAccountName = "sAMAccountName";
        public const string Name = "name";
        public const string Dns = "dNSHostName";
        public const string Upn = "userPrincipalName";
        public const string CN = "cn";
        public const string CanonicalName = "canonicalName";
        public const string DistinguishedName = "distinguishedName";
        public const string NetBiosName = "nETBIOSName";
        public const string ConfigurationNamingContext = "configurationNamingContext";

        public const string ServicePrincipalName = "servicePrincipalName";
        public const string StreetAddress = "streetAddress";
        /// <summary>
        /// The city is stored in the locality attribute "l" and the state or province in "st". "co"
        /// holds the country's display name and "c" its two-letter code.
        /// </summary>
        public const string City = "l";
        public const string State = "st";
        public const string Country = "co";
        public const string CountryShort = "c";
        public const string Mail = "mail";
        public const string TelephoneNumber = "telephoneNumber";
        public const string HomePhone = "homePhone";
        public const string Mobile = "mobile";
        public const string AccountExpires = "accountExpires";
        public const string MemberOf = "memberOf";
        public const string PwdLastSet = "pwdLastSet";
        public const string MaxPwdAge = "maxPwdAge";
        public const string UserAccountControl = "userAccountControl";
    }
}
