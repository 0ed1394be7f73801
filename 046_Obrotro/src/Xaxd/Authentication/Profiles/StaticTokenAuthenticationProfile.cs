using System.Xml.Serialization;
using Obrotro.Xaxd.Authentication.Interfaces;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Obrotro.Xaxd.Utils.Serialization;

namespace Obrotro.Xaxd.Authentication.Profiles
{
    /// <summary>
    ///     Static Token Authentication Profile
    /// </summary>
    public sealed class StaticTokenAuthenticationProfile : IAuthenticationProfile
    {
        /// <summary>
        ///     Constructor
        /// </summary>
        public StaticTokenAuthenticationProfile()
        {
        }


        /// <summary>
        ///     Build a new Static Token Authentication Profile
        /// </summary>
        /// <param name="configuration">A <see cref="Microsoft.Extensions.Configuration.IConfiguration"/>  from which to load the configuration items</param>
        public StaticTokenAuthenticationProfile(Microsoft.Extensions.Configuration.IConfiguration configuration)
        {
            // A missing key leaves StaticToken null; a null configuration throws.
            StaticToken = configuration.GetSection("Authentication:StaticToken").Value;
        }

        /// <summary>
        ///     Build a new Static Token Authentication Profile from a named Configuration Section
        /// </summary>
        /// <param name="configuration">A <see cref="Microsoft.Extensions.Configuration.IConfiguration"/> from which to load the configuration items</param>
        /// <param name="serviceName">A <see cref="string"/> specifying the name of the configuration section that contains
        ///     the relevant configuration items</param>
        public StaticTokenAuthenticationProfile(
            Microsoft.Extensions.Configuration.IConfiguration configuration, string serviceName)
            : this(configuration.GetSection(serviceName))
        {
        }

        /// <summary>
        ///     In Memory Only flag - this is mapped from the <see cref="JsonPropertyAttribute"/>
        /// </summary>
        [JsonProperty("InMemoryOnly")]
        // ReSharper disable once UnusedMember.Global
        public bool InMemoryOnlySetter
        {
            // Write-only alias so the JSON "InMemoryOnly" field can be read in while the public
            // property stays out of JSON and XML.
            set => _inMemoryOnly = value;
        }

        /// <summary>
        /// Defaults to true, so deserialized profiles stay in memory unless the JSON says
        /// otherwise.
        /// </summary>
        [JsonIgnore]
        [XmlIgnore]
        private bool _inMemoryOnly = true;
        /// <summary>
        ///     Indicates that the profile should be kept in memory only
        /// </summary>
        [JsonIgnore]
        [XmlIgnore]
        public bool InMemoryOnly
        {
            get => _inMemoryOnly;
            set => _inMemoryOnly = value;
        }

        /// <summary>
        /// Was this profile automatically imported
        /// </summary>
        [JsonProperty("IsAutoImported")]
        // ReSharper disable once UnusedMember.Global
        public bool IsAutoImportedSetter
        {
            // Same write-only pattern as InMemoryOnlySetter: the flag is read from JSON but never
            // written back.
            set => _autoImported = value;
        }

        [JsonIgnore]
        [XmlIgnore]
        private bool _autoImported = false;
        /// <summary>
        /// Was this profile automatically imported
        /// </summary>
        [JsonIgnore]
        [XmlIgnore]
        public bool IsAutoImported
        {
            get => _autoImported;
            set => _autoImported = value;
        }

        /// <summary>
        ///     Specifies Authorization Profile Type - always StaticToken
        /// </summary>
        public AuthenticationProfileType AuthorizationProfileType => AuthenticationProfileType.StaticToken;

        /// <summary>
        ///     Name of Profile
        /// </summary>
        // ReSharper disable once AutoPropertyCanBeMadeGetOnly.Global
        // ReSharper disable once UnusedAutoPropertyAccessor.Global
        public string ProfileName { get; set; }

        /// <summary>
        ///     Name of Profile Store
        /// </summary>
        // ReSharper disable once AutoPropertyCanBeMadeGetOnly.Global
        // ReSharper disable once UnusedAutoPropertyAccessor.Global
        public string StoreName { get; set; }
        /// <summary>
        ///     StaticToken
        /// </summary>
        [JsonEncrypt]
        public string StaticToken { get; set;  }

        /// <summary>
        ///     Outputs the <see cref="StaticTokenAuthenticationProfile"/> as JSON.
        /// </summary>
        /// <returns>A string containing the JSON representation of the Profile.</returns>
        public string ToJson()
        {
            // Both setter aliases are write-only, so neither InMemoryOnly nor IsAutoImported
            // appears in this output.
            return JsonConvert.SerializeObject(this, Formatting.Indented, new StringEnumConverter());
        }
    }
}
