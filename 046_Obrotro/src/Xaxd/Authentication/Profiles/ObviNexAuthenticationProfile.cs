using System;
using System.Security;
using System.Xml.Serialization;
using Obrotro.Xaxd.Authentication.Interfaces;
using Obrotro.Xaxd.Utils.Serialization;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.Primitives;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace Obrotro.Xaxd.Authentication.Profiles
{
    /// <summary>
    /// The class containing the authentication configuration for all Obrotro Cloud and Beta.
    /// </summary>
    public sealed class ObviNexAuthenticationProfile : IObviNexAuthenticationProfile
    {
        /// <summary>
        /// For each setting the Cwc path is checked before the ObviNex path, and the first
        /// non-null value wins.
        /// </summary>
        private const string CWC_SERVICE_KEY = "Authentication:Cwc:ServiceKey";
        private const string OBVINEX_SERVICE_KEY = "Authentication:ObviNex:ServiceKey";
        private const string CWC_SERVICE_NAME_PATH = "Authentication:Cwc:ServiceName";
        private const string OBVINEX_SERVICE_NAME_PATH = "Authentication:ObviNex:ServiceName";
        private const string CWC_INSTANCE_ID_PATH = "Authentication:Cwc:InstanceId";
        private const string OBVINEX_INSTANCE_ID_PATH = "Authentication:ObviNex:InstanceId";
        /// <summary>
        /// Customer id lookup order: Cwc TenantId, Cwc CustomerId, ObviNex TenantId,
        /// ObviNex CustomerId.
        /// </summary>
        private const string CWC_CUSTOMER_ID_PATH = "Authentication:Cwc:TenantId";
        private const string CWC_ADMIN_CUSTOMER_ID_PATH = "Authentication:Cwc:CustomerId";
        private const string OBVINEX_CUSTOMER_ID_PATH = "Authentication:ObviNex:TenantId";
        private const string OBVINEX_ADMIN_CUSTOMER_ID_PATH = "Authentication:ObviNex:CustomerId";

        [JsonIgnore]
        [XmlIgnore]
        private bool _inMemoryOnly;

        [JsonIgnore]
        [XmlIgnore]
        private bool _autoImported;

        [JsonIgnore]
        [XmlIgnore]
        private string _apiKey;

        [JsonIgnore]
        [XmlIgnore]
        private string _secretKey;

        [JsonIgnore]
        [XmlIgnore]
        private string _serviceKey;

        [JsonIgnore]
        [XmlIgnore]
        private string _bearerToken;

        /// <summary>
        /// Kept so InvokeChanged can read the service key again after a reload.
        /// </summary>
        private readonly IConfiguration _configuration;

        /// <summary>
        /// The json serialization configuration.
        /// </summary>
        private static readonly JsonSerializerSettings JsonSettings = new JsonSerializerSettings
        {
            NullValueHandling = NullValueHandling.Ignore,
            Converters =
            {
                new StringEnumConverter()
            }
        };

        /// <inheritdoc />
        public string ProfileName { get; set; }

        /// <inheritdoc />
        public string StoreName { get; set; }

        /// <inheritdoc cref="AuthenticationProfileType" />
        public AuthenticationProfileType AuthorizationProfileType => AuthenticationProfileType.ObviNex;

        /// <summary>
        /// Has no getter: "InMemoryOnly" is read from JSON but not written by ToJson.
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
        /// Has no getter: "IsAutoImported" is read from JSON but not written by ToJson.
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

        /// <inheritdoc />
        /// <remarks>
        /// This property gets or sets the <see cref="ObviNexProfileType"/> of the authentication profile.
        /// </remarks>
        public ObviNexProfileType ProfileType { get; set; }

        /// <summary>
        /// Gets or sets the customer identifier for Obrotro Cloud authentication
        /// allowing multiple configurations to be supported by the Authentication Service.
        /// </summary>
        public string CustomerId { get; set; }
        
        /// <summary>
        /// Gets or sets the API key for Obrotro Cloud authentication
        /// allowing multiple configurations to be supported by the Authentication Service.
        /// </summary>
        public string ApiKey
        {
            get => _apiKey;
            set => _apiKey = value;
        }

        /// <summary>
        /// Gets or sets the secret key for Obrotro Cloud authentication
        /// allowing multiple configurations to be supported by the Authentication Service.
        /// </summary>
        [JsonEncrypt]
        public string SecretKey
        {
            get => _secretKey;
            set => _secretKey = value;
        }

        /// <summary>
        /// Gets or sets the service key value for Obrotro Cloud authentication
        /// allowing multiple configurations to be supported by the Authentication Service.
        /// </summary>
        [JsonEncrypt]
        public string ServiceKey
        {
            get => _serviceKey;
            set => _serviceKey = value;
        }

        /// <summary>
        /// Gets or sets the bearer token value for Obrotro Cloud authentication
        /// allowing multiple configurations to be supported by the Authentication Service.
        /// </summary>
        [JsonEncrypt]
        public string BearerToken
        {
            get => _bearerToken;
            set => _bearerToken = value;
        }

        /// <summary>
        /// Gets or sets the service name value for Obrotro Cloud service key based authentication.
        /// </summary>
        public string ServiceName { get; set; }

        /// <summary>
        /// Gets or sets the instance id used as the "ObrotroInstance" claim value
        /// for Obrotro Cloud service key based authentication.
        /// </summary>
        public string InstanceId { get; set; }

        /// <summary>
        /// Gets or sets the route template for Obrotro Cloud authentication 
        /// that allows the Authentication Service CIF to apply the route that is being requested.
        /// </summary>
        public string RouteTemplate { get; set; }

        /// <summary>
        /// Gets the route template for Obrotro Cloud authentication 
        /// that allows the Authentication Service CIF to apply the route that is being requested.
        /// </summary>
        /// <remarks>
        /// In addition to the route template, this property ensures that the value
        /// of the CustomerContextId is always included in a route.
        /// </remarks>
        [JsonIgnore]
        [XmlIgnore]
        public string CustomerRouteTemplate => RouteTemplate.EndsWith("/[customer]", StringComparison.OrdinalIgnoreCase)
            ? RouteTemplate
            : $"{RouteTemplate}/[customer]";

        /// <summary>
        /// Event triggered upon change in token reload.
        /// </summary>
        public event EventHandler ServiceKeyChanged;

        /// <inheritdoc />
        /// <remarks>
        /// Creates a default instance of <see cref="ObviNexAuthenticationProfile"/>.
        /// </remarks>
        public ObviNexAuthenticationProfile()
        {
        }

        /// <summary>
        /// Creates an instance of <see cref="ObviNexAuthenticationProfile"/> populated from settings.
        /// </summary>
        /// <param name="configuration">An <see cref="IConfiguration"/> instance</param>
        public ObviNexAuthenticationProfile(IConfiguration configuration)
        {
            // Only null falls through ??, so an empty Cwc value still wins over a set
            // ObviNex value.
            ServiceKey = configuration?.GetSection(CWC_SERVICE_KEY)?.Value 
                         ?? configuration?.GetSection(OBVINEX_SERVICE_KEY)?.Value;

            ServiceName = configuration?.GetSection(CWC_SERVICE_NAME_PATH)?.Value
                          ?? configuration?.GetSection(OBVINEX_SERVICE_NAME_PATH)?.Value;

            InstanceId = configuration?.GetSection(CWC_INSTANCE_ID_PATH)?.Value
                         ?? configuration?.GetSection(OBVINEX_INSTANCE_ID_PATH)?.Value;

            CustomerId = configuration?.GetSection(CWC_CUSTOMER_ID_PATH)?.Value 
                         ?? configuration?.GetSection(CWC_ADMIN_CUSTOMER_ID_PATH)?.Value
                         ?? configuration?.GetSection(OBVINEX_CUSTOMER_ID_PATH)?.Value
                         ?? configuration?.GetSection(OBVINEX_ADMIN_CUSTOMER_ID_PATH)?.Value;

            // A profile built from configuration is always of the CloudServiceKey type and in-memory
            // only.
            ProfileType = ObviNexProfileType.CloudServiceKey;

            InMemoryOnly = true;

            /* subscribe to any configuration changes */
            ChangeToken.OnChange(() => configuration.GetReloadToken(), () => 
            {
                // ChangeToken.OnChange subscribes to each new reload token after the previous one
                // fires, so every reload runs InvokeChanged. The returned registration is not
                // kept, so the subscription lasts as long as the configuration's tokens fire.
                InvokeChanged();
            });

            /* save the configuration as it may have not been fully
             * initialized. This will allow the Authentication Service
             * to detect any changes after a configuration is saved
             * and a period of time has elapsed.
             */
            _configuration = configuration;
        }

        /// <summary>
        /// Creates an instance of <see cref="ObviNexAuthenticationProfile"/> populated
        /// from environment variables and secrets in the secrets directory
        /// and retrieved as a section in the supplied configuration.
        /// </summary>
        /// <param name="configuration">An <see cref="IConfiguration"/> instance</param>
        /// <param name="serviceName">an environment variable that represents the service name of the
        /// application utilizing this library.</param>
        public ObviNexAuthenticationProfile(IConfiguration configuration, string serviceName)
            : this(configuration.GetSection(serviceName))
        {
        }

        /// <inheritdoc />
        public string ToJson()
        {
            // Uses JsonSettings: null fields are left out and enums are written by name, for
            // example ProfileType as "CloudServiceKey". The other profiles' ToJson keep nulls.
            return JsonConvert.SerializeObject(this, Formatting.Indented, JsonSettings);
        }

        /// <summary>
        /// Triggers the <see cref="ServiceKey"/> to reload the secret file.
        /// </summary>
        private void InvokeChanged()
        {
            // Captured before the re-read so an unchanged key raises no event.
            var before = this.ServiceKey;

            // Same precedence as the constructor, so a reload reads the key from the same path
            // that set it.
            var newValue = _configuration?.GetSection(CWC_SERVICE_KEY)?.Value
                           ?? _configuration?.GetSection(OBVINEX_SERVICE_KEY)?.Value;

            // String == compares values. Two nulls are equal too, so a reload that changes other
            // settings but not the key does nothing.
            if (newValue == before)
            {
                return;
            }

            // Assigned before the event is raised so handlers see the new key. A key removed from
            // configuration becomes null and still raises the event.
            this.ServiceKey = newValue;
            this.OnServiceKeyChanged(EventArgs.Empty);
        }

        /// <summary>
        /// Raises the ServiceKeyChanged Event
        /// </summary>
        /// <param name="e">A <see cref="EventArgs"/></param>
        private void OnServiceKeyChanged(EventArgs e)
        {
            // ?. reads the delegate once, so a handler that unsubscribes between the null check
            // and the call cannot cause a null invoke. Handlers run on whichever thread fired the
            // reload token.
            this.ServiceKeyChanged?.Invoke(this, e);
        }
    }
}
