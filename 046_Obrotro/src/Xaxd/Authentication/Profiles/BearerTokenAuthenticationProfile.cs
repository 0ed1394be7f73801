/*
 * Holds a bearer token profile that can be built empty, from configuration, or from a named
 * configuration section, and writes itself out as indented JSON. The InMemoryOnly and
 * IsAutoImported flags live in private fields that both the readable properties and the write-only
 * setters update.
 */
using System.Xml.Serialization;
using Obrotro.Xaxd.Authentication.Interfaces;
using Microsoft.Extensions.Configuration;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;


namespace Obrotro.Xaxd.Authentication.Profiles
{
    /// <summary>
    /// This class manages Bearer token
    /// </summary>
    public sealed class BearerTokenAuthenticationProfile : IAuthenticationProfile
    {
        /// <summary>
        /// Starts true, so a new profile stays in memory only unless a caller or a deserialized
        /// value clears it.
        /// </summary>
        [JsonIgnore, XmlIgnore] private bool _inMemoryOnly = true;

        [JsonIgnore, XmlIgnore] private bool _autoImported;

        /// <inheritdoc cref="AuthenticationProfileType" />
        public AuthenticationProfileType AuthorizationProfileType => AuthenticationProfileType.Bearer;

        /// <inheritdoc/>
        public string ProfileName { get; set; }

        /// <inheritdoc/>
        public string StoreName { get; set; }
        /// <summary>
        /// Gets or sets the bearer token.
        /// </summary>
        public string BearerToken { get; set; }


        /// <summary>
        /// Having only a setter, this property can be filled when reading JSON but is never
        /// written, and the readable InMemoryOnly is ignored, so the flag is left out of ToJson
        /// output.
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


        [JsonProperty("IsAutoImported")]
        public bool IsAutoImportedSetter
        {
            set => _autoImported = value;
        }

        /// <inheritdoc />
        [JsonIgnore]
        [XmlIgnore]
        public bool IsAutoImported { get => _autoImported; set => _autoImported = value; }

        public BearerTokenAuthenticationProfile() { }

        public BearerTokenAuthenticationProfile(IConfiguration configuration)
        {
            // Reads "Authentication:BearerToken" relative to the given configuration, so a missing
            // key leaves BearerToken null.
            this.BearerToken = configuration.GetSection("Authentication:BearerToken").Value;
        }

        /// <summary>
        /// Passes the section named serviceName on, so the token comes from
        /// "serviceName:Authentication:BearerToken".
        /// </summary>
        public BearerTokenAuthenticationProfile(IConfiguration configuration, string serviceName) : this(configuration.GetSection(serviceName))
        {

        }
        /// <inheritdoc />
        public string ToJson()
        {
            return JsonConvert.SerializeObject(this, Formatting.Indented, new StringEnumConverter());
        }
    }
}
