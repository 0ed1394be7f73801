/*
 * Gathers a data-store client's settings and builds the RestClient that carries its requests.
 * Service URI, control-plane id, customer id and credentials come from constructor arguments or a
 * named "local" authentication profile. On Windows they can also come from the LocalMachine
 * registry key. Public constructors chain into one of two workers, and every worker reads the
 * registry before creating RestClient, because the registry may change ServiceUri, ControlPlaneId,
 * CustomerId, the credentials and the lease timeout. On other platforms no registry read happens,
 * so only the passed values are used.
 */
using System;
using Obrotro.Xaxd.Authentication.Profiles;
using Obrotro.Xaxd.DistributedTracing;
using Obrotro.RalveVan.Cloud.DataStore.Models;
using Newtonsoft.Json;
using Obrotro.Xaxd.Exceptions;
using Obrotro.Xaxd.Authentication.Interfaces;
using Microsoft.Win32;
using System.Runtime.InteropServices;

namespace Obrotro.RalveVan.Cloud.DataStore.Client
{
    public abstract class DataStoreClientBase
    {
        /// <summary>
        /// Opened read-only under HKEY_LOCAL_MACHINE; source of both the lease-timeout override and
        /// fallback connection settings.
        /// </summary>
        private const string ConfigKey                  = @"Software\Obrotro\Config";
        public readonly ILogInstance Logger;

        /// <summary>
        /// Built once at the end of each worker constructor; SetTimeout and Serializer both forward
        /// to it.
        /// </summary>
        protected readonly RestClient DataStoreClient;

        /// <summary>
        /// Securitytokenmanager instance that will be used to supply a security token to the HttpClient when each request is made.
        /// If is null,no security token will be supplied and an anonymous call will be made.
        /// </summary>
        public ObviNexAuthenticationProfile Credentials { get; }
        public string ServiceUri { get; private set; }
        public string ControlPlaneId{ get; private set; }
        public string CustomerId { get; private set; }
        
        /// <summary>
        /// While the constructors run, DataStoreClient is still null, so the Serializer passed to
        /// RestClient is null.
        /// </summary>
        internal JsonSerializer Serializer
        {
            get { return DataStoreClient?.Serializer; }
            set { DataStoreClient.Serializer = value;}
        }

        /// <summary>
        /// Null URI, control-plane id and profile name take the no-profile path, so on Windows
        /// every setting must come from the registry.
        /// </summary>
        protected DataStoreClientBase(ILogInstance logger = null) : this(null, (string)null, logger)
        {
        }

        protected DataStoreClientBase(string serviceUri, string controlPlaneId, ILogInstance logger = null)
            : this(serviceUri, controlPlaneId, (string)null, logger)
        {
        }
        /// <summary>
        /// Default of 15 seconds. The field initializer runs before the constructor body, so a
        /// registry value can replace it before RestClient is created.
        /// </summary>
        private int ConnectionLeaseTimeoutSeconds = 15;
        protected DataStoreClientBase(string serviceUri, string controlPlaneId, string profileName, ILogInstance logger = null)
        {
            ServiceUri = serviceUri;
            ControlPlaneId = controlPlaneId;
            Logger = logger;

            // With a profile, the registry supplies only the lease timeout. Without one, an empty
            // in-memory profile is created and the registry fills in everything that was not
            // passed.
            if (!String.IsNullOrEmpty(profileName))
            {
                // The "as" cast yields null when the stored profile has another type, which is
                // reported the same way as a missing profile.
                Credentials =
                  AuthenticationProfileManager.Instance.GetStore("local")
                    .GetProfile(profileName) as ObviNexAuthenticationProfile;

                if (Credentials == null)
                {
                    var err = "DataStoreClient.DataStoreClientBase: Failed to load profile [" + profileName + "].";

                    Logger?.TraceErr(err);

                    throw new ArgumentException(err);
                }

                CustomerId = Credentials.CustomerId;

                if (RuntimeInformation.IsOSPlatform(OSPlatform.Windows))
                {
                    GetSiteAndServiceKeyParametersFromRegistry(true);
                }
            }
            else
            {
                // This profile starts with no service key, name or customer id; on Windows the
                // registry read fills them, and elsewhere they stay empty.
                Credentials = new ObviNexAuthenticationProfile() {InMemoryOnly = true};

                if (RuntimeInformation.IsOSPlatform(OSPlatform.Windows))
                {
                    GetSiteAndServiceKeyParametersFromRegistry(false);
                }
            }

            // CustomerId is still null here when no profile was given and the platform is not
            // Windows.
            DataStoreClient = new RestClient(ServiceUri, ControlPlaneId, CustomerId, null,
                null, null, Credentials, logger, Serializer, ConnectionLeaseTimeoutSeconds);
        }

        protected DataStoreClientBase(string serviceUri, ObviNexAuthenticationProfile credentials, ILogInstance logger = null)
          : this(serviceUri, null, credentials, logger)
        {
        }

        /// <summary>
        /// Passes false, so CustomerId is taken from the given credentials and only registry
        /// overrides are read; credentials must therefore be non-null.
        /// </summary>
        protected DataStoreClientBase(string serviceUri, string controlPlaneId, ObviNexAuthenticationProfile credentials, ILogInstance logger = null)
          : this(serviceUri, controlPlaneId, credentials, logger, false)
        {
        }

        private DataStoreClientBase(string serviceUri, string controlPlaneId,
            ObviNexAuthenticationProfile credentials, ILogInstance logger, bool getParamsFromRegistry)
        {
            ServiceUri = serviceUri;
            ControlPlaneId = controlPlaneId;
            Credentials = credentials;
            Logger = logger;

            // When true, missing URI, control-plane, customer and key settings are filled from the
            // registry instead of being read from the credentials.
            if (getParamsFromRegistry)
            {
                if (RuntimeInformation.IsOSPlatform(OSPlatform.Windows))
                {
                    GetSiteAndServiceKeyParametersFromRegistry(false);
                }
            }
            else
            {
                CustomerId = Credentials.CustomerId;

                if (RuntimeInformation.IsOSPlatform(OSPlatform.Windows))
                {
                    GetSiteAndServiceKeyParametersFromRegistry(true);
                }
            }

            DataStoreClient = new RestClient(ServiceUri, ControlPlaneId, CustomerId, null, 
                null, null, Credentials, logger, Serializer, ConnectionLeaseTimeoutSeconds);
        }



        public void SetTimeout(int requestTimeoutSeconds)
        {
            DataStoreClient.SetTimeout(requestTimeoutSeconds);
        }


        /// <summary>
        /// With OverridesOnly, only the lease timeout is read. Otherwise the method fills every
        /// empty setting from the registry and throws ArgumentException if URI, control-plane id,
        /// service key or service name is still empty.
        /// </summary>
        private void GetSiteAndServiceKeyParametersFromRegistry(bool OverridesOnly)
        {
            using (var bpmoRegKey = Registry.LocalMachine.OpenSubKey(ConfigKey, false))
            {
                try
                {
                    if (bpmoRegKey == null)
                    {
                        // With no registry key, an error is raised only when a needed value is
                        // missing. For example, a null ServiceUri throws, but fully supplied
                        // arguments and credentials just return.
                        if (!OverridesOnly)
                        {
                            if (ServiceUri == null || ControlPlaneId == null || (Credentials != null && (Credentials.ServiceKey == null || Credentials.ServiceName == null)))
                                throw new ArgumentException("Failed to load service key parameters because registry location [" + ConfigKey + "] could not be opened.");
                        }
                        return;
                    }

                    var leaseTime = bpmoRegKey.GetValue("ConnectionLeaseTimeoutSeconds");
                    if (leaseTime != null)
                    {
                        // The direct cast expects a DWORD value; any other type throws
                        // InvalidCastException, which the general catch turns into an
                        // ArgumentException.
                        ConnectionLeaseTimeoutSeconds = (int)leaseTime;
                        
                        Logger?.TraceErr($"Setting ConnectionLeaseTimeoutSeconds to {ConnectionLeaseTimeoutSeconds} seconds");
                    }

                    if (OverridesOnly)
                        return;

                    ServiceUri = !String.IsNullOrEmpty(ServiceUri) ? ServiceUri : ((string)bpmoRegKey.GetValue("DatastoreUri"))?.ToLowerInvariant();
                    ControlPlaneId = !String.IsNullOrEmpty(ControlPlaneId) ? ControlPlaneId : ((string)bpmoRegKey.GetValue("DatastoreControlPlaneId"))?.ToLowerInvariant();
                    CustomerId = !String.IsNullOrEmpty(Credentials.CustomerId) ? Credentials.CustomerId : ((string) bpmoRegKey.GetValue("TenantId"))?.ToLowerInvariant();

                    if (String.IsNullOrEmpty(ServiceUri))
                    {
                        string err = "DatastoreUri not specified or found at registry location [" + ConfigKey + "].";
                        Logger?.TraceErr(err);
                        throw new ArgumentException(err);
                    }

                    if (String.IsNullOrEmpty(ControlPlaneId))
                    {
                        var err = "DatastoreControlPlaneId not specified or found at registry location [" + ConfigKey + "].";
                        Logger?.TraceErr(err);
                        throw new ArgumentException(err);
                    }

                    // PrivateKey has no default, so if it is absent the value is null and the
                    // check below throws. ServiceName and InstanceId default to empty, and only an
                    // empty ServiceName is rejected.
                    Credentials.ServiceKey = !String.IsNullOrEmpty(Credentials.ServiceKey) ? Credentials.ServiceKey : (string)bpmoRegKey.GetValue("PrivateKey");

                    Credentials.ServiceName = !String.IsNullOrEmpty(Credentials.ServiceName) ? Credentials.ServiceName : (string)bpmoRegKey.GetValue("ServiceName", String.Empty);
                    Credentials.InstanceId = !String.IsNullOrEmpty(Credentials.InstanceId) ? Credentials.InstanceId : (string)bpmoRegKey.GetValue("InstanceId", String.Empty);
                    // Writes the chosen customer id back so the credentials and the client carry
                    // the same value.
                    Credentials.CustomerId = !String.IsNullOrEmpty(Credentials.CustomerId) ? Credentials.CustomerId : CustomerId;

                    if (String.IsNullOrEmpty(Credentials.ServiceKey))
                    {
                        throw new ArgumentException("ServiceKey not specified and PrivateKey not found at registry location [" + ConfigKey + "].");
                    }

                    if (String.IsNullOrEmpty(Credentials.ServiceName))
                    {
                        throw new ArgumentException("ServiceName not specified or found at registry location [" + ConfigKey + "].");
                    }
                }
                catch (ArgumentException e)
                {
                    // Argument errors are logged with a method prefix, then rethrown unchanged
                    // with "throw;".
                    string err = "DataStoreClient.GetServiceKeyParametersFromRegistry: " + e.Message;
                    Logger?.TraceErr(err);
                    throw;
                }
                catch (Exception e)
                {
                    // Other failures, such as a cast error or a null Credentials, are rethrown as
                    // ArgumentException with only their message. They are not logged and carry no
                    // inner exception.
                    throw new ArgumentException(e.Message);
                }
            }
        }
    }
}
