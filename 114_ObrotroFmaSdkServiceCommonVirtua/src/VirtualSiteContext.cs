using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Threading;
using Obrotro.Fma.Sdk.InterServiceManager;
using Obrotro.Xaxd.Authentication.Interfaces;
using Obrotro.Xaxd.Authentication.Profiles;
using Obrotro.Xaxd.Cloud.AclStore;
using Obrotro.Fma.Sdk.ServiceCommon.Settings;
using Obrotro.Fma.Sdk.Utilities;
using Obrotro.Fma.Sdk.Utilities.Logging;
using Obrotro.Fma.Sdk.Utilities.Service;

namespace Obrotro.Fma.Sdk.ServiceCommon.VirtualSite
{
    /// <summary>
    /// Represents a Virtual Site (VS) call context. The object enables an inheritance-based extension pattern to support service-specific
    /// virtual site state management.
    /// </summary>
    public abstract class VirtualSiteContext : IDisposable, IVirtualSiteDescriptor, IFeatureHelper
    {
        /// <summary>
        /// Context lifetime event logging properties
        /// </summary>
        private static readonly Dictionary<string, object> _loggingProperties =
            new Dictionary<string, object>
            {
                ["EventSource"] = "AclStoreClient"
            };

        private readonly Guid _virtualSiteId;
        private readonly string _customerName;
        private string _siteDBConnectionString;
        /// <summary>
        /// The constructor does not fill this; it stays null until the setter assigns it.
        /// </summary>
        private SqlCredential _siteDBCredentials;
        private readonly string _serviceName;
        private readonly string _serviceKey;
        private readonly string _serviceInstanceId;
        private readonly string _eTag;
        private readonly string _routingTemplateUri;
        private readonly string _publicHttpAddress;
        private readonly IInterServiceManager _ism;
        private readonly Dictionary<string, string> _encryptionKeys;
        private readonly IVirtualSiteDBConnectionSettings _registry;
        /// <summary>
        /// Volatile only makes the flag's latest value visible across threads; it does not stop a
        /// member from running while another thread disposes.
        /// </summary>
        private volatile bool _disposed;
        private readonly ObviNexAuthenticationProfile _authProfile;
        private readonly Client _aclStoreClient;

        /// <summary>
        /// The log of the virtual site machinery: the base FMA logger.
        /// </summary>
        public static IFmaLog Log => Loggers.Base;

        /// <summary>
        /// The static AsyncLocal VirtualSiteContext slot identifier
        /// </summary>
        public const string VirtualSiteCallContextSlot = "FmaVirtualSiteContext";

        /// <summary>
        /// The value flows to continuations and tasks started after a set, but a value set or
        /// cleared inside an awaited async method is not seen by its caller once it returns.
        /// </summary>
        private static readonly AsyncLocal<VirtualSiteContext> virtualSiteContext = new AsyncLocal<VirtualSiteContext>();

        /// <summary>
        /// Initializes a new instance of the VirtualSiteContext class, where
        /// vsDesc represents a virtual site descriptor, and ism represents a virtual-site aware ISM instance.
        /// </summary>
        /// <param name="vsDesc">virtual site descriptor</param>
        /// <param name="ism">ism</param>
        protected VirtualSiteContext(IVirtualSiteDescriptor vsDesc, IInterServiceManager ism)
        {
            this._virtualSiteId = vsDesc.VirtualSiteId;
            this._customerName = vsDesc.CustomerName;
            this._siteDBConnectionString = vsDesc.SiteDBConnectionString;
            this._serviceName = vsDesc.ServiceName;
            this._serviceKey = vsDesc.ServiceKey;
            this._serviceInstanceId = vsDesc.ServiceInstanceId;
            this._encryptionKeys = vsDesc.DbEncryptionKeys;
            this._registry = vsDesc.Registry;
            this._eTag = vsDesc.ETag;
            this._routingTemplateUri = vsDesc.RoutingTemplateUri;
            this._publicHttpAddress = vsDesc.PublicHttpAddress;
            this._ism = ism;

            // Outside the cloud no profile or ACL store client is built, so both properties return
            // null.
            if (FmaEnv.IsCloud)
            {
                // A profile is built only when both service name and key are present; with either
                // missing, the check below also skips the ACL store client.
                if (!string.IsNullOrEmpty(this._serviceName) && !string.IsNullOrEmpty(this._serviceKey))
                {
                    this._authProfile = new ObviNexAuthenticationProfile
                    {
                        InMemoryOnly = true,
                        ServiceName = this._serviceName,
                        InstanceId = this._serviceInstanceId,
                        ServiceKey = this._serviceKey,
                        CustomerId = this._customerName,
                        ProfileType = ObviNexProfileType.CloudServiceKey
                    };
                }

                DataStoreSettings.Get();
                if (ServiceSettings.Instance.DataStoreSettings != null && this._authProfile != null)
                {
                    var logger = new FmaExtensionsLogger(Loggers.Base, "Error",
                        _loggingProperties);
                    // This context owns the client and disposes it in Dispose. The 'as' cast
                    // leaves it null when the returned object is not a Client.
                    this._aclStoreClient =
                        ClientExtensionMethods.GetAclStoreClientConfiguration(ServiceSettings.Instance.DataStoreSettings.Uri.ToString(), this._authProfile, "default2",
                                TimeSpan.FromSeconds(60), logger)
                            .GetAclStoreClient() as Client;
                }
            }
        }

        /// <summary>
        /// VirtualSiteId property
        /// </summary>
        public Guid VirtualSiteId { get { return Validate()._virtualSiteId; } }

        /// <summary>
        /// CustomerName property
        /// </summary>
        public string CustomerName { get { return Validate()._customerName; } }

        /// <summary>
        /// Gets or sets the Site DataBase Connection String
        /// </summary>
        public string SiteDBConnectionString
        {
            get { return Validate()._siteDBConnectionString; }
            // The setter skips Validate, so it still succeeds after disposal while reads throw.
            set { _siteDBConnectionString = value; }
        }

        /// <summary>
        /// SiteDBCredentials property
        /// </summary>
        public SqlCredential SiteDBCredentials
        {
            get { return Validate()._siteDBCredentials; }
            // As with the connection string, only the getter checks for disposal.
            set { _siteDBCredentials = value; }
        }

        /// <summary>
        /// The descriptor to reflect the site database changes
        /// </summary>
        public string ETag { get { return Validate()._eTag; } }

        /// <summary>
        /// The SCL access route taken when accessing other services on behalf of this site
        /// </summary>
        public string RoutingTemplateUri { get { return Validate()._routingTemplateUri; } }

        /// <summary>
        /// ObviNexAuthenticationProfile property
        /// </summary>
        public ObviNexAuthenticationProfile ObviNexAuthenticationProfile { get { return Validate()._authProfile; } }

        /// <summary>
        /// AclStoreClient property
        /// </summary>
        public Client AclStoreClient { get { return Validate()._aclStoreClient; } }

        /// <summary>
        /// PublicHttpAddress property
        /// </summary>
        public string PublicHttpAddress { get { return Validate()._publicHttpAddress; } }

        /// <summary>
        /// ServiceInstanceId property
        /// </summary>
        public string ServiceInstanceId { get { return Validate()._serviceInstanceId; } }

        /// <summary>
        /// Optional service key
        /// </summary>
        public string ServiceKey { get { return Validate()._serviceKey; } }

        /// <summary>
        /// Optional service name
        /// </summary>
        public string ServiceName { get { return Validate()._serviceName; } }

        /// <summary>
        /// DbEncryptionKeys property
        /// </summary>
        public Dictionary<string, string> DbEncryptionKeys { get { return Validate()._encryptionKeys; } }

        /// <summary>
        /// Registry property
        /// </summary>
        public IVirtualSiteDBConnectionSettings Registry { get { return Validate()._registry; } }

        /// <summary>
        /// Ism property
        /// </summary>
        public IInterServiceManager Ism { get { return Validate()._ism; } }

        /// <summary>
        /// Gets or sets the desired state of the site
        /// </summary>
        public DesiredSiteState DesiredState { get; set; }

        /// <summary>
        /// Gets or sets the current site state
        /// </summary>
        public CurrentSiteState CurrentState { get; set; }

        /// <summary>
        /// Implements the IFeatureHelper.IsEnabled method.
        /// </summary>
        /// <param name="feature">the site feature</param>
        public abstract bool IsEnabled(SiteFeature feature);

        /// <summary>
        /// Gets the per async code path context of VirtualSiteContext.
        /// </summary>
        public static VirtualSiteContext Current
        {
            get
            {
                var vsc = virtualSiteContext.Value;
                if (vsc != null)
                {
                    return vsc;
                }

                // Throws rather than returning null; FetchVirtualSiteContextGuid is the
                // non-throwing way to check for an empty slot.
                throw new VirtualSiteContextNotSetException("VirtualSiteContext.Current.get: No virtual site context set");
            }

            set
            {
                var id = Environment.CurrentManagedThreadId;
                if (value != null)
                {
                    // A non-null value is accepted only into an empty slot, even when it is the
                    // same context; replacing one means setting null first.
                    var currentContext = virtualSiteContext.Value;
                    if (currentContext != null)
                    {
                        throw new VirtualSiteContextAlreadySetException("VirtualSiteContext.Current.set: Context already set, new: {0}, current: {1}", value, currentContext);
                    }
                    // A disposed context is rejected before it reaches the slot.
                    value.Validate();
                    StaticLogHelper<StaticFmaLogBuilder>.TraceMsg("Thread[#{0}]: Set {1}", id, value);
                }
                else
                {
                    StaticLogHelper<StaticFmaLogBuilder>.TraceMsg("Thread[#{0}]: Clear VirtualSiteContext", id);
                }

                // Null is always accepted, even on an empty slot. Only the current async flow sees
                // the change.
                virtualSiteContext.Value = value;
            }
        }

        /// <summary>
        /// Gets the virtual site context Guid from the thread local storage. Returns null
        /// if the thread local variablewas not set
        /// </summary>
        public static Guid? FetchVirtualSiteContextGuid()
        {
            // Returns null only when the slot is empty; a disposed context still in the slot makes
            // VirtualSiteId throw.
            return virtualSiteContext.Value?.VirtualSiteId;
        }

        /// <summary>
        /// Helper implicit conversion operator for the VirtualSiteContext instance
        /// </summary>
        /// <param name="vsc">VirtualSiteContext</param>
        public static implicit operator Guid(VirtualSiteContext vsc)
        {
            // A null context maps to Guid.Empty, but a disposed one throws.
            return vsc?.VirtualSiteId ?? Guid.Empty;
        }

        /// <summary>
        /// Implements the dispose pattern for the VirtualSiteContext type
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Overrides the ToString method
        /// </summary>
        public override string ToString()
        {
            // Reads fields directly without Validate, because the disposal exception formats this
            // object and a validating ToString would throw again while that message is built.
            return $"VirtualSiteContext[Id={_virtualSiteId}:{_customerName??"<unknown>"}:{CurrentState}]";
        }

        /// <summary>
        /// Validates the instance of this virtual site context
        /// </summary>
        public VirtualSiteContext Validate()
        {
            if (_disposed)
            {
                throw new VirtualSiteContextDisposedException("VirtualSiteContext: Attempted use of disposed context: {0}", this);
            }

            return this;
        }

        /// <summary>
        /// When overridden in a derived class, implements the dispose pattern for the VirtualSiteContext type
        /// </summary>
        /// <param name="disposing">disposing</param>
        protected virtual void Dispose(bool disposing)
        {
            // Repeat calls do nothing. Disposing does not clear the async slot, so Current can
            // still return this context, whose validated members then throw.
            if (!_disposed)
            {
                if (disposing)
                {
                    // CurrentState is an auto-property with no Validate, so it stays readable
                    // after disposal and ToString shows Inactive.
                    CurrentState = CurrentSiteState.Inactive;
                    (this._aclStoreClient as IDisposable)?.Dispose();
                }

                _disposed = true;
            }
        }
    }
}
