using System;
using System.Security;
using System.Xml.Serialization;
using Obrotro.Xaxd.Authentication.Interfaces;
using Obrotro.Xaxd.Utils.Serialization;
using Obrotro.Xaxd.Utils.Strings;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace Obrotro.Xaxd.Authentication.Profiles
{
    /// <summary>
    /// The class containing the authentication configuration for Azure AD authentication.
    /// </summary>
    public sealed class AzureAdAuthenticationProfile : IAuthenticationProfile
    {
        [JsonIgnore]
        [XmlIgnore]
        private bool _inMemoryOnly;

        [JsonIgnore]
        [XmlIgnore]
        private bool _autoImported;

        [JsonIgnore]
        [XmlIgnore]
        private SecureString _clientSecret;

        /// <inheritdoc />
        public string ProfileName { get; set; }

        /// <inheritdoc />
        public string StoreName { get; set; }

        /// <inheritdoc cref="AuthenticationProfileType" />
        public AuthenticationProfileType AuthorizationProfileType => AuthenticationProfileType.AzureAD;

        /// <summary>
        /// Has no getter: Newtonsoft fills the field from "InMemoryOnly" when reading JSON, but
        /// does not write this flag from ToJson.
        /// </summary>
        [JsonProperty("InMemoryOnly")]
        public bool InMemoryOnlySetter
        {
            set => _inMemoryOnly = value;
        }

        /// <inheritdoc />
        [JsonIgnore]
        [XmlIgnore]
        public bool InMemoryOnly { get => _inMemoryOnly; set => _inMemoryOnly = value; }


        /// <summary>
        /// Has no getter, like InMemoryOnlySetter: "IsAutoImported" is read from JSON but not
        /// written by ToJson.
        /// </summary>
        [JsonProperty("IsAutoImported")]
        public bool IsAutoImportedSetter
        {
            set => _autoImported = value;
        }

        /// <inheritdoc />
        [JsonIgnore]
        [XmlIgnore]
        public bool IsAutoImported { get => _autoImported; set => _autoImported = value; }

        /// <summary>
        /// Gets or sets the directory identifier for azure application authentication.
        /// </summary>
        public string DirectoryId { get; set; }

        /// <summary>
        /// Gets or sets the resource identifier for azure application authentication.
        /// </summary>
        public string ResourceId { get; set; }

        /// <summary>
        /// Gets or sets the client identifier for azure application authentication.
        /// </summary>
        public string ClientId { get; set; }

        /// <summary>
        /// Gets or sets the client secret for azure application authentication.
        /// </summary>
        public string ClientSecret
        {
            // The secret is held in a SecureString field and turned back into a managed string on
            // every read.
            get => _clientSecret.ToManagedString();
            set => _clientSecret = value.ToSecureString();
        }

        /// <summary>
        /// Gets or sets the callback uri for azure application authentication.
        /// </summary>
        public Uri CallbackUri { get; set; }

        /// <inheritdoc />
        public string ToJson()
        {
            // Enums are written by name, for example AuthorizationProfileType as "AzureAD".
            // Default settings keep nulls, so an unset DirectoryId is written as null.
            return JsonConvert.SerializeObject(this, Formatting.Indented, new StringEnumConverter());
        }
    }
}
