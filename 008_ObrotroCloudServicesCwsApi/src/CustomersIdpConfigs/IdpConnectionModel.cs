/*
 * Models one identity-provider connection with value equality and supplies lookup tables that map
 * a provider type string to the property keys and default values its connection uses. IdpTypes
 * holds the provider strings and IdpMaps is keyed by them case-insensitively. The sample
 * connection builds its property dictionary from those map keys.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Obrotro.CloudServices.ApiModels.Sanitize;
using Obrotro.CloudServices.ApiModels.Validation;
using System.Runtime.ConstrainedExecution;

namespace Obrotro.CloudServices.Cws.Api.CustomersIdpConfigs
{
    public sealed class IdpConnectionModel
        : IEquatable<IdpConnectionModel>
    {
        [Sanitize]
        [Identifier]
        public string IdpType { get; set; }

        [Sanitize]
        [Identifier]
        public string ConnectedApp { get; set; }

        public bool ConnectionStatus { get; set; }

        [DictionaryContent]
        public Dictionary<string, string> IdpProperties { get; set; }


        /// <summary>
        /// Returns false for null and true for the same reference. Otherwise it compares
        /// ConnectedApp, ConnectionStatus and IdpType with case-sensitive string equality, then the
        /// properties. Both IdpProperties must be non-null, because Count is read without a check.
        /// </summary>
        public bool Equals(IdpConnectionModel other)
        {
            if (other == null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            // Equal counts plus no pair of this dictionary missing from the other means both hold
            // the same pairs. Except compares whole key-value pairs case-sensitively, so {a:1,b:2}
            // equals {b:2,a:1}, while {a:1} differs from {a:2}.
            return this.ConnectedApp == other.ConnectedApp &&
                this.ConnectionStatus == other.ConnectionStatus &&
                this.IdpType == other.IdpType &&
                this.IdpProperties.Count == other.IdpProperties.Count &&
                !this.IdpProperties.Except(other.IdpProperties).Any();
        }

        internal static IdpConnectionModel Sample
        {
            get
            {
                // The second and third keys come from the maps: IdpApplicationKeyMap["azuread"]
                // gives "app" and IdpResourcesKeyMap["azuread"] gives "resources".
                return new IdpConnectionModel
                {
                    IdpType = IdpTypes.AzureAd,
                    ConnectedApp = "CcXme",
                    ConnectionStatus = true,
                    IdpProperties = new Dictionary<string, string> {
                        { "tid","00000000-0000-0000-0000-000000000000" }, 
                        { IdpMaps.IdpApplicationKeyMap[IdpTypes.AzureAd], "CcXme" }, 
                        { IdpMaps.IdpResourcesKeyMap[IdpTypes.AzureAd], AzureAdResources.Microsoft_Graph.ToString()}
                    }
                };
            }
        }
    }


    public static class IdpMaps
    {
        /// <summary>
        /// Each map wraps a case-insensitive dictionary in a ReadOnlyDictionary. A lookup of
        /// "AzureAD" therefore finds the azuread entry, and writes through the IDictionary
        /// interface throw NotSupportedException.
        /// </summary>
        public static IDictionary<string, string> IdpApplicationKeyMap { get; } =
            new System.Collections.ObjectModel.ReadOnlyDictionary<string, string>(
            new Dictionary<string, string>(StringComparer.InvariantCultureIgnoreCase) 
            {  { IdpTypes.AzureAd, "app" },{ IdpTypes.Google, "app" }});

        /// <summary>
        /// Default values are enum member names lower-cased with the invariant culture.
        /// </summary>
        public static IDictionary<string, string> IdpDefaultApplicationMap { get; } =
            new System.Collections.ObjectModel.ReadOnlyDictionary<string, string>(
            new Dictionary<string, string>(StringComparer.InvariantCultureIgnoreCase)
            { { IdpTypes.AzureAd, AzureAdApplications.CcPlatform.ToString().ToLowerInvariant() }, { IdpTypes.Google, GoogleApplications.CcGoogle.ToString().ToLowerInvariant() } });

        /// <summary>
        /// Only azuread has an entry here and in IdpDefaultResourcesMap, so indexing either map
        /// with "google" or "saml" throws KeyNotFoundException.
        /// </summary>
        public static IDictionary<string, string> IdpResourcesKeyMap { get; } =
            new System.Collections.ObjectModel.ReadOnlyDictionary<string, string>(
            new Dictionary<string, string>(StringComparer.InvariantCultureIgnoreCase) 
            { { IdpTypes.AzureAd, "resources" } });

        public static IDictionary<string, string> IdpDefaultResourcesMap { get; } =
            new System.Collections.ObjectModel.ReadOnlyDictionary<string, string>(
            new Dictionary<string, string>(StringComparer.InvariantCultureIgnoreCase) 
            { { IdpTypes.AzureAd, AzureAdResources.Microsoft_Graph.ToString().ToLowerInvariant() } });

        public static IDictionary<string, string> IdpApplicationClientIdKeyMap { get; } =
            new System.Collections.ObjectModel.ReadOnlyDictionary<string, string>(
            new Dictionary<string, string>(StringComparer.InvariantCultureIgnoreCase) 
            { { IdpTypes.AzureAd, "appClientId" },{ IdpTypes.Google, "appClientId" } });
    }

    public sealed class IdpTypes
    {
        public const string AzureAd = "azuread";
        public const string Google = "google";
        /// <summary>
        /// The constants are lower-case, and saml appears in none of the IdpMaps tables.
        /// </summary>
        public const string Saml = "saml";
    }
}
