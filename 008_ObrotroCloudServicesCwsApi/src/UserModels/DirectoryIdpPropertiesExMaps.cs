/*
 * Maps an identity-provider type name to the property key that provider uses for a given user
 * attribute, such as email or display name. Each map is a static, read-only wrapper over a
 * case-insensitive dictionary keyed by CwsIdentityProvider names, and is built once when the class
 * is first used. A provider that is missing from a map has no key for that attribute, and the
 * indexer throws KeyNotFoundException for it, while TryGetValue returns false.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Obrotro.CloudServices.Cws.Api.UserModels
{
    /// <summary>
    /// Provides maps for idp specific keys 
    /// </summary>
    /// <remarks>
    /// CWS users see their email properities as "Email", AAD users see "Mail", and Okta users see "email".
    /// </remarks>
    public sealed class DirectoryIdpPropertiesExMaps
    {
        /// <summary>
        /// With InvariantCultureIgnoreCase, both "azuread" and "AzureAD" find the entry. The
        /// ReadOnlyDictionary wrapper throws NotSupportedException on Add or on setting a value.
        /// </summary>
        public static IDictionary<string, string> IdpDomainNameKeyMap { get; } = new ReadOnlyDictionary<string, string>(new Dictionary<string, string>(StringComparer.InvariantCultureIgnoreCase)
        {
                { CwsIdentityProvider.AZUREAD.ToString(), "onPremisesDomainName" },
        });
        public static IDictionary<string, string> IdpEmailKeyMap { get; } = new ReadOnlyDictionary<string, string>(new Dictionary<string, string>(StringComparer.InvariantCultureIgnoreCase)
        {
                 { CwsIdentityProvider.AD.ToString(), "Email" },
                 { CwsIdentityProvider.AZUREAD.ToString(), "mail" },
                 { CwsIdentityProvider.OKTA.ToString(), "email" },
        });

        public static IDictionary<string, string> IdpUserPrincipalNameKeyMap { get; } = new ReadOnlyDictionary<string, string>(new Dictionary<string, string>(StringComparer.InvariantCultureIgnoreCase)
        {
                 { CwsIdentityProvider.AD.ToString(), "UserPrincipalName" },
                 { CwsIdentityProvider.AZUREAD.ToString(), "userPrincipalName" },
        });

        public static IDictionary<string, string> IdpUserDisplayNameKeyMap { get; } = new ReadOnlyDictionary<string, string>(new Dictionary<string, string>(StringComparer.InvariantCultureIgnoreCase)
        {
                 { CwsIdentityProvider.AD.ToString(), "DisplayName" },
                 { CwsIdentityProvider.AZUREAD.ToString(), "displayName" },
        });

        /// <summary>
        /// Only AD has an account-name key, so lookups for AZUREAD or OKTA miss.
        /// </summary>
        public static IDictionary<string, string> IdpUserAccountNameKeyMap { get; } = new ReadOnlyDictionary<string, string>(new Dictionary<string, string>(StringComparer.InvariantCultureIgnoreCase)
        {
                 { CwsIdentityProvider.AD.ToString(), "AccountName" }
        });
    }
}
