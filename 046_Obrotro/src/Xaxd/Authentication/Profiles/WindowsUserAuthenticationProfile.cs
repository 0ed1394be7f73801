using System.Xml.Serialization;
using Obrotro.Xaxd.Authentication.Interfaces;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace Obrotro.Xaxd.Authentication.Profiles
{
    public sealed class WindowsUserAuthenticationProfile
        : IAuthenticationProfile
    {
        /// <summary>
        /// Defaults to true, so a profile stays memory-only unless a setter or JSON input clears
        /// it.
        /// </summary>
        [JsonIgnore]
        [XmlIgnore]
        private bool _inMemoryOnly = true;
        [JsonIgnore]
        [XmlIgnore]
        private bool _autoImported;
        /// <summary>
        /// Fixed to Windows and getter-only, so it is written out but never read back.
        /// </summary>
        public AuthenticationProfileType AuthorizationProfileType
        {
            get { return AuthenticationProfileType.Windows; }
        }

        public string ProfileName { get; set; }

        public string StoreName { get; set; }

        #region InMemoryOnly Property
        [JsonIgnore]
        [XmlIgnore]
        public bool InMemoryOnly
        {
            get { return _inMemoryOnly; }
            set { _inMemoryOnly = value; }
        }

        /// <summary>
        /// Write-only twin of InMemoryOnly, so JSON input can set the flag while ToJson never
        /// writes it; the readable property is ignored for JSON and XML.
        /// </summary>
        [JsonProperty("InMemoryOnly")]
        public bool InMemoryOnlySetter
        {
            set { _inMemoryOnly = value; }
        }
        #endregion

        #region IsAutoImported Property

        /// <summary>
        /// Gets or sets a value indicating whether this <see cref="WindowsUserAuthenticationProfile"/>
        /// is automatically imported.
        /// </summary>
        /// <value>
        /// <c>true</c> if automatically imported; otherwise, <c>false</c>.
        /// </value>
        [JsonIgnore]
        [XmlIgnore]
        public bool IsAutoImported
        {
            get { return _autoImported; }
            set { _autoImported = value; }
        }

        /// <summary>
        /// Write-only like InMemoryOnlySetter: JSON input can set the flag, but ToJson never emits
        /// IsAutoImported.
        /// </summary>
        [JsonProperty("IsAutoImported")]
        public bool IsAutoImportedSetter
        {
            set { _autoImported = value; }
        }
        #endregion

        /// <summary>
        /// Serialize this object to Json
        /// </summary>
        public string ToJson()
        {
            // StringEnumConverter writes AuthorizationProfileType as its name, Windows, rather
            // than a number.
            return JsonConvert.SerializeObject(this, Formatting.Indented, new StringEnumConverter());
        }
    }
}
