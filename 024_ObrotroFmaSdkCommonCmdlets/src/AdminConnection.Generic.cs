namespace Obrotro.Fma.Sdk.CommonCmdlets
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Linq;
    using System.Management.Automation;
    using System.Net;
    using System.Net.NetworkInformation;
    using System.Net.WebSockets;
    using System.Net.Sockets;
    using System.Runtime.InteropServices;
    using System.ServiceModel;
    using System.ServiceModel.Channels;
    using System.ServiceModel.Description;
    using System.Threading;
    using System.Xml;

    using Obrotro.Xaxd.Authentication.Interfaces;
    using Obrotro.Xaxd.Authentication.Profiles;
    using Obrotro.Xaxd.DistributedTracing.Instrumentation.Wcf;
    using Obrotro.Xaxd.RateLimiting.Wcf;
    using Obrotro.Xaxd.Utils.Networking;
    using Obrotro.Xaxd.Wcf.Client.Core;
    using Obrotro.Xaxd.Wcf.Client.Interfaces;
    using Obrotro.Xaxd.Wcf.Client.Models;
    using Obrotro.Fma.Sdk.Utilities;
    using Obrotro.Fma.Sdk.Utilities.Logging;
    using Microsoft.Extensions.Logging;
    using Microsoft.Win32;

    using IPGlobalProperties = System.Net.NetworkInformation.IPGlobalProperties;

    /// <summary>
    /// Manages WCF channel factories and proxies used by SDK cmdlets to talk to back-end services.
    ///
    /// Connections are cached per connection spec and reaped when they have been idle for a while.
    /// Each call adds the bearer token, trace context, client IP and any custom headers; CallAndRetry recreates the channel once when a call fails.
    /// </summary>
    /// <typeparam name="T">The type of the WCF Service Contract</typeparam>
    public partial class AdminConnection<T> : IDisposable
        where T : class
    {
        /// <summary>
        /// The maximum items that can be contained in any object graph received via WCF.
        /// <para>Many SDK calls transmit and/or receive large object graphs.</para>
        /// </summary>
        private const int MaxItemsInObjectGraph = 4000000;

        /// <summary>
        /// The max size of any string Content in WCF message. Default is 16384 bytes, 
        /// an increase over says 180 000 element log/VDA record payloads exceeding the limit.
        /// </summary>
        private const int MaxStringContentLength = 2 * 1024 * 1024;

        /// <summary>
        /// The maximum allowable length of any array in a WCF message.
        /// </summary>
        private const int MaxArrayLength = 5 * 1024 * 1024;

        /// <summary>
        /// The max size of any received WCF message.
        /// We need to effectively set this a lot higher than the default, because we serialize complete object graphs in WCF..
        /// ... particularly when receiving responses to GetAllRecords.. e.g. all Site Database Logging Events (37MB+ in customer example)
        /// </summary>
        private const int MaxReceivedMessageSize = 40960 * 1024;

        /// <summary>
        /// The default timeout for how long to wait for a response to a WCF 'call'.
        /// </summary>
        private const int SendTimeoutInSeconds = 600;

        /// <summary>
        /// How long to retain IWcfObject's that aren't being used.
        /// </summary>
        private const int IdleConnectionRetentionMins = 10;

        /// <summary>
        /// Try to reap old IWcfObject no more than every this number of minutes.
        /// </summary>
        private const int ReapPeriodMins = 2;

        /// <summary>
        /// The connection spec.
        /// </summary>
        private readonly ConnectionSpec connectionSpec;

        /// <summary>
        /// The contract description.
        /// </summary>
        private static readonly ContractDescription contractDescription = ContractDescription.GetContract(typeof(T));

        /// <summary>
        ///  Single shared instance of a client factory for looking up IWcfObject with specific ConnectionSpec's, i.e. different parameters
        /// </summary>
        private static readonly Dictionary<ConnectionSpec, ConnectionData> connectionsBySpec = new Dictionary<ConnectionSpec, ConnectionData>();

        /// <summary>
        /// The last time any connection was reaped.
        /// </summary>
        private static DateTime lastReapTime = DateTime.UtcNow;

        /// <summary>
        /// The log.
        /// </summary>
        private readonly IFmaLog log;

        /// <summary>
        /// The open timeout.
        /// </summary>
        private readonly TimeSpan openTimeout = TimeSpan.FromSeconds(60);

        /// <summary>
        /// The first IPv4 address of this host, retrieved once.
        /// </summary>
        private static readonly string hostIPv4Address = Dns.GetHostAddresses(Dns.GetHostName())
            .FirstOrDefault(addr => addr.AddressFamily == AddressFamily.InterNetwork)?.ToString() ?? string.Empty;

        /// <summary>
        /// The instance lock.
        /// </summary>
        private readonly object instanceLock = new object();

        /// <summary>
        /// The proxy factory.
        /// </summary>
        private ChannelFactory<T> proxyFactory;

        /// <summary>
        /// The proxy.
        /// </summary>
        private volatile T proxy;

        /// <summary>
        /// The custom headers.
        /// </summary>
        private IDictionary<string, string> customHeaders;

        /// <summary>
        /// Initializes a new instance of the <see cref="AdminConnection{T}"/> class.
        /// </summary>
        /// <param name="connectionSpec">
        /// The connection spec.
        /// </param>
        /// <param name="log">
        /// The log.
        /// </param>
        /// <exception cref="CommunicationException">
        /// Error communicating with endpoint
        /// </exception>
        private AdminConnection(ConnectionSpec connectionSpec, IFmaLog log)
        {
            this.log = log;
            log.TraceEntryExit("AdminConnection.AdminConnection: ConnectionSpec: {0}, IsCloud: {1}, IsRunningOnCloudConnector: {2}", connectionSpec, FmaEnv.IsCloud, FmaEnv.IsRunningOnCloudConnector);
            this.connectionSpec = connectionSpec;

            Exception failure = null;
            try
            {
                var binding = CreateBindingFromSdkBinding(connectionSpec.SdkBinding, connectionSpec.SecurityMode);
                // For example, server "srv", port 8080 and Address "Svc" give
                // "<scheme>://srv:8080/Svc" outside cloud mode; the binding supplies the scheme.
                string uriStr = string.Format(CultureInfo.InvariantCulture, "{0}://{1}:{2}", connectionSpec.SdkBinding.WcfTypeToAddressStart(), connectionSpec.ServerName, connectionSpec.Port);
                uriStr += "/";
                if (FmaEnv.IsCloud || FmaEnv.IsRunningOnCloudConnector)
                {
                    // if both the Obrotro Cloud profile and the URI's host are prefixed with the customerId... route to Obrotro/SdkRouter
                    bool isSameTenant = (((connectionSpec.AuthenticationProfile as ObviNexAuthenticationProfile) != null)
                                         && (connectionSpec.ServerName.StartsWith(((ObviNexAuthenticationProfile)connectionSpec.AuthenticationProfile).CustomerId, StringComparison.OrdinalIgnoreCase)));
                    // Same-tenant means the server name starts with the profile's CustomerId,
                    // ignoring case. For example, CustomerId "cust01" matches
                    // "cust01.example.net", and only a prefix match is needed. NetHttps goes to
                    // the V2 router path and every other binding to the original one. Other
                    // tenants keep connectionSpec.Address.
                    uriStr += connectionSpec.SdkBinding == SdkBinding.NetHttps ? (isSameTenant ? "Obrotro/SdkRouter/V2" : connectionSpec.Address) : (isSameTenant ? "Obrotro/SdkRouter" : connectionSpec.Address);
                }
                else
                {
                    uriStr += connectionSpec.Address;
                }

                log.TraceEntryExit("AdminConnection.AdminConnection: Uri: {0}", uriStr);
                var endpoint = new ServiceEndpoint(contractDescription, binding, new EndpointAddress(uriStr));

                // Create and cache ChannelFactory.  It's semi-expensive to create one.
                proxyFactory = new ChannelFactory<T>(endpoint);
                ConfigureChannelFactorySettings(connectionSpec.SdkBinding, proxyFactory, this.openTimeout, connectionSpec.VirtualSiteId, uriStr);

                proxy = proxyFactory.CreateChannel();

                var channel = (IClientChannel)proxy;
                // Opening here makes an unreachable server fail inside this constructor's catch
                // instead of on the first call.
                channel.Open();  // force a connection to be open at this point...
            }
            catch (Exception exception)
                when (exception is TimeoutException
                || exception is EndpointNotFoundException
                || exception is ServerTooBusyException
                || exception is WebSocketException
                || exception is InvalidOperationException)
            {
                // Only these exception types are wrapped into CommunicationException; any other
                // propagates unchanged.
                failure = exception;
            }

            if (failure != null)
            {
                throw new CommunicationException(
                    string.Format(CultureInfo.CurrentCulture, "Failed to connect to back-end server '{0}' on port {1} using binding {2}. The server may be off-line or may not be running the appropriate service", connectionSpec.ServerName, connectionSpec.Port, connectionSpec.SdkBinding),
                    failure);
            }
        }

        /// <summary>
        /// Gets the proxy.
        /// </summary>
        public T Proxy => this.proxy;

        /// <summary>
        /// Gets the bearer token.
        /// </summary>
        private string BearerToken => this.connectionSpec.BearerToken;

        /// <summary>
        /// Gets the admin client ip.
        /// </summary>
        private string AdminClientIP => this.connectionSpec.AdminClientIP;

        /// <summary>
        /// Gets the trace parent.
        /// </summary>
        private string TraceParent => this.connectionSpec.TraceParent;

        /// <summary>
        /// Gets the trace state.
        /// </summary>
        private string TraceState => this.connectionSpec.TraceState;

        /// <summary>
        /// Gets an existing or creates a new AdminConnection for the given parameters.
        /// </summary>
        /// <param name="serverPortString">Server Name and optional Port in the form host[:port]</param>
        /// <param name="endpointAddress">The endpoint address</param>
        /// <param name="binding">The WCF Binding Type to Use</param>
        /// <param name="authType">The authentication type.</param>
        /// <param name="bearerToken">The bearer token.</param>
        /// <param name="adminClientIP">The client IP address</param>
        /// <param name="traceParent">The W3C trace parent</param>
        /// <param name="traceState">The W3C trace state</param>
        /// <param name="log">The logger.</param>
        /// <param name="virtualSiteId">The virtual site id</param>
        /// <param name="authenticationProfile">The authentication profile.</param>
        /// <param name="securityMode">The security mode.</param>
        /// <returns>The <see cref="AdminConnection{T}"/> - the valid WCF connection.</returns>
        public static AdminConnection<T> GetAdminConnection(
            string serverPortString,
            string endpointAddress,
            SdkBinding? binding,
            CmdletAuthType authType,
            string bearerToken,
            string adminClientIP,
            string traceParent,
            string traceState,
            IFmaLog log,
            string virtualSiteId,
            IAuthenticationProfile authenticationProfile,
            SecurityMode? securityMode)
        {
            // For Obrotro Cloud and Azure AD profiles, a null or Message security mode becomes
            // None. Transport, or an explicit None, passes through unchanged, and other profiles
            // are never changed here.
            if (securityMode == null || securityMode == SecurityMode.Message)
            {
                if (authenticationProfile is ObviNexAuthenticationProfile || authenticationProfile is AzureAdAuthenticationProfile)
                {
                    securityMode = SecurityMode.None;
                }
            }

            return GetAdminConnectionInternal(serverPortString, endpointAddress, binding, authType, bearerToken, adminClientIP, traceParent, traceState, log, virtualSiteId, securityMode, authenticationProfile);
        }

        /// <summary>
        /// Refresh a WCF connection (extremely expensive call).
        /// </summary>
        /// <param name="ac">The original connection.</param>
        /// <param name="log">The log.</param>
        /// <returns>The <see cref="AdminConnection{T}"/>.</returns>
        public static AdminConnection<T> RefreshWcf(AdminConnection<T> ac, IFmaLog log)
        {
            ConnectionSpec cs = ac.connectionSpec;

            AdminConnection<T> wcfClient;
            lock (AdminConnection.StaticLock)
            {
                // The spec must still be cached; once it has been reaped, this indexer throws
                // KeyNotFoundException.
                ConnectionData connection = connectionsBySpec[cs];
                wcfClient = connection.ConnectionInstance;
                // The comparison is by reference. The cached instance is replaced only if it is
                // still the one the caller holds. If another caller refreshed it already, that
                // newer instance is returned without building another.
                if (wcfClient == ac)
                {
                    // we have a connection spec match and a matching reference..refresh it
                    var newWcfClient = new AdminConnection<T>(cs, log);
                    wcfClient = newWcfClient;
                    connectionsBySpec[cs] = new ConnectionData(newWcfClient);
                    // The replacement is built before the old instance is disposed, so if
                    // construction throws, the cache and ac are left as they were. Other holders
                    // of ac then get ObjectDisposedException from CallAndRetry.
                    ac.Dispose();
                }
            }

            return wcfClient;
        }

        /// <summary>
        /// Calling method which should call the WCF Service. 
        /// Handle common failure scenarios, regenerating the channel *just* once on a failure..
        /// </summary>
        /// <typeparam name="TResult">Type of the response </typeparam>
        /// <param name="operation">Call function </param>
        /// <returns>Response</returns>
        public TResult CallAndRetry<TResult>(Func<TResult> operation)
        {
            // proxyFactory is null only after Dispose, so this is the disposed check; Call has no
            // such check.
            if (proxyFactory == null)
            {
                throw new ObjectDisposedException("AdminConnection");
            }

            var channel = (IClientChannel)proxy;

            try
            {
                return this.Call(operation, channel);
            }
            catch
            {
                // Any exception from the first attempt triggers one channel rebuild and a second
                // run of the operation, including a fault returned by the service. The operation
                // must therefore tolerate being executed twice. A failure on the second attempt,
                // or from opening the new channel, reaches the caller.
                lock (this.instanceLock)
                {
                    // Don't abort the channel AND create a new one if another thread already did it.
                    if (channel == (IClientChannel)proxy)
                    {
                        // Only the first thread whose channel still matches the shared proxy
                        // replaces it, because the comparison runs under instanceLock. Abort is
                        // used rather than Close because the channel may be faulted, and Close on
                        // a faulted channel throws.
                        channel.Abort();
                        channel.Dispose();
                        Thread.Sleep(500);
                        proxy = proxyFactory.CreateChannel();
                        channel = (IClientChannel)proxy;
                        channel.Open();
                    }

                    channel = (IClientChannel)proxy;
                }

                // now try the operation with a presumably 'healthy' proxy..
                return this.Call(operation, channel);
            }
        }

        /// <summary>
        /// Generic Call
        /// </summary>
        /// <typeparam name="TResult">Type of the Response.</typeparam>
        /// <param name="operation">Call function</param>
        /// <returns>Repsonse</returns>
        public TResult Call<TResult>(Func<TResult> operation)
        {
            // This overload makes no retry and does no disposed check.
            return this.Call(operation, (IClientChannel)this.proxy);
        }

        /// <summary>
        /// Releases the channel and the channel factory.
        /// </summary>
        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Releases the channel and the channel factory.
        /// </summary>
        /// <param name="disposing">True if the object should be cleaned up</param>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (proxy != null)
                {
                    var channel = (IClientChannel)proxy;
                    // Abort avoids blocking on, or throwing from, a faulted channel during
                    // teardown.
                    channel.Abort();
                    channel.Dispose();
                }

                if (proxyFactory != null)
                {
                    try
                    {
                        // Close throws on a faulted factory; Abort then releases it without the
                        // graceful shutdown.
                        proxyFactory.Close();
                    }
                    catch
                    {
                        proxyFactory.Abort();
                    }
                    ((IDisposable)proxyFactory).Dispose();
                    // CallAndRetry treats a null proxyFactory as disposed; proxy itself stays set.
                    proxyFactory = null;
                }
            }
        }

        /// <summary>
        /// Gets an existing or creates a new AdminConnection for the given parameters.
        /// </summary>
        /// <param name="serverPortString">Server Name and optional Port in the form host[:port]</param>
        /// <param name="endpointAddress">The endpoint address</param>
        /// <param name="binding">The WCF Binding Type to Use</param>
        /// <param name="authType">The authentication type.</param>
        /// <param name="bearerToken">The bearer token.</param>
        /// <param name="adminClientIP">The client IP address</param>
        /// <param name="traceParent">The W3C trace parent</param>
        /// <param name="traceState">The W3C trace state</param>
        /// <param name="log">The logger.</param>
        /// <param name="virtualSiteId">The virtual site id</param>
        /// <param name="securityMode">The security mode.</param>
        /// <param name="authenticationProfile">The authentication profile.</param>
        /// <returns>The <see cref="AdminConnection{T}"/> - the valid WCF connection.</returns>
        private static AdminConnection<T> GetAdminConnectionInternal(
            string serverPortString,
            string endpointAddress,
            SdkBinding? binding,
            CmdletAuthType authType,
            string bearerToken,
            string adminClientIP,
            string traceParent,
            string traceState,
            IFmaLog log,
            string virtualSiteId,
            SecurityMode? securityMode,
            IAuthenticationProfile authenticationProfile)
        {
            // get any explicit server name and port
            string server = AdminConnection.LastServerUsed;
            int port = AdminConnection.LastPortUsed;

            int connectionPort = 0;
            // A null binding falls back to the last binding used.
            var bindingType = binding ?? AdminConnection.LastBindingUsed;

            if (!string.IsNullOrEmpty(serverPortString))
            {
                server = serverPortString;
                int lastColonPos = serverPortString.LastIndexOf(':');
                // The text after the last colon is treated as a port only when there is exactly
                // one colon or that colon follows a closing bracket. So "host:54123" gives server
                // "host" and port 54123, and "[fd00::10]:8080" gives "[fd00::10]" and 8080. A bare
                // IPv6 address such as "fd00::10", or a bracketed one without a port, is kept
                // whole as the server name and gets port 80. A colon at position 0 never counts as
                // a separator.
                if (lastColonPos > 0
                    && ((serverPortString.Split(new[] { ':' }).Length == 2) || serverPortString[lastColonPos - 1] == ']'))
                {
                    // server string contains an explicit port (like name or name:54123 or [fd00:100:15f::10])
                    server = serverPortString.Substring(0, lastColonPos);                    
                    string portString = serverPortString.Substring(lastColonPos + 1);
                    
                    bool success = false;
                    try
                    {
                        // Both port and connectionPort take the explicit value. connectionPort
                        // stays 0 otherwise, and below it is only used to tell an explicit ":80"
                        // from a defaulted 80.
                        port = connectionPort = int.Parse(portString, CultureInfo.InvariantCulture);
                        success = true;
                    }
                    catch (ArgumentNullException)
                    {
                        // failure to convert string to int
                    }
                    catch (FormatException)
                    {
                        // failure to convert string to int
                    }
                    catch (OverflowException)
                    {
                        // failure to convert string to int
                    }

                    if (!success)
                    {
                        // Input such as "host:", "host:abc" or "host:99999999999" ends here.
                        throw new AdminConnectionException(ReturnCode.InvalidPortNumber, ErrorCategory.InvalidArgument, serverPortString);
                    }
                }
                else
                {
                    // no explicit port, just a server name - use default port
                    port = AdminConnection.DefaultProxyPort;
                }
            }

            // switch to https endpoints if dictated by the Cloud Connector HKLM state
            if (FmaEnv.IsCloud || FmaEnv.IsRunningOnCloudConnector)
            {
                if (RuntimeInformation.IsOSPlatform(OSPlatform.Windows))
                {
                    using (RegistryKey hklm = Registry.LocalMachine.OpenSubKey("SOFTWARE\\Obrotro\\Config"))
                    {
                        if (hklm != null)
                        {
                            // When TLS is enabled and the caller did not explicitly ask for port
                            // 80, the binding becomes SecureWSHttp and the port moves to its secure
                            // counterpart. Port 80 becomes 443, and a port in 9000–9999 gains
                            // 10000, so 9090 becomes 19090. An explicit ":80" stays on plain HTTP.
                            // A port of 80 that came from the default or from LastPortUsed is
                            // still upgraded. The value is cast to int, so it is expected as a
                            // DWORD.
                            if ((int)hklm.GetValue("TlsEnabled", 0) != 0 && connectionPort != 80)
                            {
                                bindingType = SdkBinding.SecureWSHttp;

                                if (port == 80)
                                {
                                    port = 443;
                                }
                                else if (port >= 9000 && port < 10000)
                                {
                                    port += 10000;
                                }
                            }

                            // Port 443 selects SecureWSHttp even when TlsEnabled is zero, but only when
                            // the Config key exists.
                            if (port == 443)
                            {
                                bindingType = SdkBinding.SecureWSHttp;
                            }
                        }
                    }
                }
            }

            log.TraceEntryExit(
                "AdminConnection.GetAdminConnectionInternal: Address:{0}, Port: {1}, Binding: {2}, SecurityMode: {3}, VirtualSiteId: {4}, LastVirtualSiteIdUsed: {5}, IsCloud: {6}, IsRunningOnCloudConnector: {7}",
                server,
                port,
                bindingType,
                securityMode ?? SecurityMode.None,
                string.IsNullOrEmpty(virtualSiteId) ? "**not-set**" : virtualSiteId,
                string.IsNullOrEmpty(AdminConnection.LastVirtualSiteIdUsed) ? "**not-set**" : AdminConnection.LastVirtualSiteIdUsed,
                FmaEnv.IsCloud,
                FmaEnv.IsRunningOnCloudConnector);

            // get any explicit virtual site ID (i.e. use the last one used, then previous, then whatever in HKLM, don't use empty)
            string virtualSiteIdParam = virtualSiteId ?? AdminConnection.LastVirtualSiteIdUsed ?? GetSingleVirtualSiteIdFromHklm();
            string providedBearerToken = null;
            if (FmaEnv.IsCloud || FmaEnv.IsRunningOnCloudConnector)
            {
                // VirtualSiteBearerToken.Instance is one shared object, so the site id, token and
                // header name set here apply to everything in the process that reads it
                // afterwards. In the fallback chain above, only null moves on to the next source;
                // an empty string is kept.
                VirtualSiteBearerToken.Instance.VirtualSiteId = virtualSiteIdParam;

                // For Obrotro Cloud profiles, validate configuration and set tokens or headers.
                if (authenticationProfile is ObviNexAuthenticationProfile cloudProfile)
                {
                    if (cloudProfile.ProfileType == ObviNexProfileType.CloudToken)
                    {
                        string rawJwt = cloudProfile.ProfileName;
                        if (!string.IsNullOrWhiteSpace(rawJwt))
                        {
                            ((IBearerToken)VirtualSiteBearerToken.Instance).Token = rawJwt;
                            VirtualSiteBearerToken.Instance.HeaderName = "Authorization";
                        }
                    }
                }
                else
                {
                    // non-Obrotro-Cloud profiles: legacy platform behavior
                    ((IBearerToken)VirtualSiteBearerToken.Instance).Token = null;
                    VirtualSiteBearerToken.Instance.HeaderName = "TrustBearerToken";

                    // Unless the cmdlet passed a token explicitly, the previous request's token is
                    // reused. With BearerToken auth the given value, even null, becomes
                    // LastBearerTokenUsed below.
                    providedBearerToken = authType == CmdletAuthType.BearerToken ? bearerToken : AdminConnection.LastBearerTokenUsed;
                    log.TraceMsg("AdminConnection.GetAdminConnectionInternal: New Bearer Token: {0}, AuthType: {1}, LastBearerTokenUsed: {2}", providedBearerToken.ShortenBearerToken(), authType, AdminConnection.LastBearerTokenUsed.ShortenBearerToken());
                }
            }
            else
            {
                providedBearerToken = authType == CmdletAuthType.BearerToken ? bearerToken : AdminConnection.LastBearerTokenUsed;
                log.TraceMsg("AdminConnection.GetAdminConnectionInternal: New Bearer Token: {0}, AuthType: {1}, LastBearerTokenUsed: {2}", providedBearerToken.ShortenBearerToken(), authType, AdminConnection.LastBearerTokenUsed.ShortenBearerToken());
            }

            var connectionSpec = new ConnectionSpec(
                server,
                port,
                endpointAddress,
                bindingType,
                providedBearerToken,
                adminClientIP,
                traceParent,
                traceState,
                virtualSiteIdParam,
                securityMode,
                authenticationProfile);

            IEnumerable<AdminConnection<T>> disposableConnections = null;

            // lock because we need to potentially alter & use the shared static connectionsBySPec creating/reusing ConnectionSpec instance..
            AdminConnection<T> wcfClient;
            // StaticLock belongs to the non-generic AdminConnection, so lookups for every contract
            // type T serialise on it, while connectionsBySpec and lastReapTime are separate per T.
            // Creating a connection opens its channel while this lock is held, so an unreachable
            // server delays all other callers for up to the 60-second open timeout.
            lock (AdminConnection.StaticLock)
            {
                disposableConnections = ReapOldAdminConnections(log);

                // A new instance is built and cached only on a miss. If its constructor throws,
                // nothing is cached.
                if (!connectionsBySpec.TryGetValue(connectionSpec, out var connection))
                {
                    var newWcfClient = new AdminConnection<T>(connectionSpec, log);
                    wcfClient = newWcfClient;
                    connectionsBySpec[connectionSpec] = new ConnectionData(newWcfClient);
                }
                else
                {
                    wcfClient = connection.ConnectionInstance;
                    connection.TimeLastUsed = DateTime.UtcNow; // update the time only for connections that are being reused
                }

                // These values are updated only after a connection was found or created; if the
                // constructor throws, the previous values stay. They become the defaults for the
                // next call: an empty serverPortString reuses server and port, and a null binding
                // reuses the binding.
                AdminConnection.LastServerUsed = server;
                AdminConnection.LastPortUsed = port;
                AdminConnection.LastBindingUsed = bindingType;
                AdminConnection.LastBearerTokenUsed = providedBearerToken;
                AdminConnection.LastVirtualSiteIdUsed = virtualSiteIdParam;
            }

            // _after_ we've given up our lock on the static array of connections.. dispose old connections..
            if (disposableConnections != null)
            {
                // Disposing outside StaticLock keeps slow channel teardown from holding up other
                // callers. A caller that got a reaped instance earlier and still holds it gets
                // ObjectDisposedException from CallAndRetry, because Dispose clears proxyFactory.
                foreach (var disposableConnection in disposableConnections)
                {
                    try
                    {
                        disposableConnection.Dispose();
                    }
                    catch (Exception ex)
                    {
                        log.TraceErr("Failed during dispose of Admin connection : {0}", ex); // purposely ignore disposable exceptions in favor of always returning a valid connection
                    }
                }
            }

            return wcfClient;
        }

        /// <summary>
        /// Remove (from the static list) and return any connections not recently used.
        /// </summary>
        /// <param name="log">The log.</param>
        /// <returns>The <see cref="IEnumerable{IWcfObject}"/>.</returns>
        private static IEnumerable<AdminConnection<T>> ReapOldAdminConnections(IFmaLog log)
        {
            DateTime now = DateTime.UtcNow;
            // Reaping runs at most once per ReapPeriodMins (2) and removes entries idle longer
            // than IdleConnectionRetentionMins (10). On a reap, an entry last used 11 minutes
            // earlier is removed and one used 9 minutes earlier stays. Reaping happens only during
            // a lookup, so idle connections remain until the next request after the period.
            if ((now - lastReapTime).TotalMinutes > ReapPeriodMins)
            {
                var earliestRetainTime = now.AddMinutes(-IdleConnectionRetentionMins);

                // ToList copies the matches before Remove runs, because removing while enumerating
                // the dictionary would throw. The returned sequence is built from this copy.
                var connectionsToBeReapered = connectionsBySpec.Where(c => c.Value.TimeLastUsed < earliestRetainTime).ToList();
                log.TraceMsg("ReapOldAdminConnections: Found {0} old admin connections for removal", connectionsToBeReapered.Count);

                foreach (var connectionToRemove in connectionsToBeReapered)
                {
                    connectionsBySpec.Remove(connectionToRemove.Key);
                }

                lastReapTime = now;
                return connectionsToBeReapered.Select(cp => cp.Value.ConnectionInstance);
            }

            return Array.Empty<AdminConnection<T>>();
        }

        /// <summary>
        /// Creates the binding from sdk binding.
        /// </summary>
        /// <param name="bindingType">Type of the binding.</param>
        /// <param name="securityMode">Security mode, if any</param>
        /// <returns>The <see cref="Binding"/>.</returns>
        /// <exception cref="ArgumentException">WCF binding type not supported</exception>
        private static Binding CreateBindingFromSdkBinding(SdkBinding bindingType, SecurityMode? securityMode = null)
        {
            Binding binding;
            XmlDictionaryReaderQuotas readerQuotas;
            switch (bindingType)
            {
                case SdkBinding.NetTcp:
                    // A null mode defaults to Transport; the second argument turns reliable
                    // sessions off.
                    var netTcpBinding = new NetTcpBinding(securityMode ?? SecurityMode.Transport, false);
                    readerQuotas = netTcpBinding.ReaderQuotas;
                    netTcpBinding.MaxReceivedMessageSize = MaxReceivedMessageSize;
                    binding = netTcpBinding;
                    break;

                case SdkBinding.SecureWSHttp:
                case SdkBinding.WSHttp:
                    // WSHttp defaults to Message security and SecureWSHttp to Transport. SecureWSHttp then
                    // overrides any given mode, so None or Message still yields Transport. For the
                    // dual, named-pipe, basic, NetHttp(s) and MSMQ bindings the securityMode
                    // argument is ignored.
                    securityMode = securityMode ?? (bindingType == SdkBinding.WSHttp ? SecurityMode.Message : SecurityMode.Transport);

                    if (bindingType == SdkBinding.SecureWSHttp)
                    {
                        // force to secure...
                        securityMode = SecurityMode.Transport;
                    }

                    var wsHttpBinding = new WSHttpBinding((SecurityMode)securityMode, false);
                    readerQuotas = wsHttpBinding.ReaderQuotas;
                    wsHttpBinding.MaxReceivedMessageSize = MaxReceivedMessageSize;
                    // Requests go direct rather than through the system default web proxy.
                    wsHttpBinding.UseDefaultWebProxy = false;
                    wsHttpBinding.BypassProxyOnLocal = true;

                    if ((FmaEnv.IsCloud || FmaEnv.IsRunningOnCloudConnector) && RuntimeInformation.IsOSPlatform(OSPlatform.Windows))
                    {
                        using (RegistryKey hklm = Registry.LocalMachine.OpenSubKey("SOFTWARE\\Obrotro\\SDKProxy\\Snapin\\v1"))
                        {
                            // Without the SDKProxy snap-in key, WSHttp drops the security context
                            // session and SecureWSHttp sends no client credential.
                            if (hklm == null)
                            {
                                if (bindingType == SdkBinding.WSHttp)
                                {
                                    wsHttpBinding.Security.Message.EstablishSecurityContext = false;
                                }
                                else
                                {
                                    wsHttpBinding.Security.Transport.ClientCredentialType = HttpClientCredentialType.None;
                                }
                            }
                        }
                    }

                    binding = wsHttpBinding;
                    break;

                case SdkBinding.WSDualHttp:
                case SdkBinding.SecureWSDualHttp:
                    // For Dual-http, both WSDualHttpSecurityMode.None and WSDualHttpSecurityMode.Message are supported correctly. Reason: Applying security setting only at client.
                    var wsDualHttpBinding = new WSDualHttpBinding(WSDualHttpSecurityMode.Message);
                    readerQuotas = wsDualHttpBinding.ReaderQuotas;
                    wsDualHttpBinding.MaxReceivedMessageSize = MaxReceivedMessageSize;
                    binding = wsDualHttpBinding;
                    break;

                case SdkBinding.NetNamedPipe:
                    var namedPipeBinding = new NetNamedPipeBinding(NetNamedPipeSecurityMode.Transport);
                    readerQuotas = namedPipeBinding.ReaderQuotas;
                    namedPipeBinding.MaxReceivedMessageSize = MaxReceivedMessageSize;
                    binding = namedPipeBinding;
                    break;

                case SdkBinding.BasicHttp:
                    var basicHttpBinding = new BasicHttpBinding(BasicHttpSecurityMode.Message);
                    readerQuotas = basicHttpBinding.ReaderQuotas;
                    basicHttpBinding.MaxReceivedMessageSize = MaxReceivedMessageSize;
                    binding = basicHttpBinding;
                    break;

                case SdkBinding.NfSoapHttpAnonymousPolicy:
                    // Plain SOAP 1.1 over HTTP, anonymous: no security, whatever mode the connection
                    // spec carries (it turns a null mode into Message, which this binding never uses).
                    var anonymousHttpBinding = new BasicHttpBinding(BasicHttpSecurityMode.None);
                    readerQuotas = anonymousHttpBinding.ReaderQuotas;
                    anonymousHttpBinding.MaxReceivedMessageSize = MaxReceivedMessageSize;
                    binding = anonymousHttpBinding;
                    break;

                case SdkBinding.HttpAuthenticatedAdmin:
                    // SOAP 1.1 over HTTP, the caller's Windows credentials on the transport and no
                    // message security, whatever mode the connection spec carries.
                    var authenticatedHttpBinding = new BasicHttpBinding(BasicHttpSecurityMode.TransportCredentialOnly);
                    authenticatedHttpBinding.Security.Transport.ClientCredentialType = HttpClientCredentialType.Windows;
                    readerQuotas = authenticatedHttpBinding.ReaderQuotas;
                    authenticatedHttpBinding.MaxReceivedMessageSize = MaxReceivedMessageSize;
                    binding = authenticatedHttpBinding;
                    break;

                case SdkBinding.NetHttp:
                    var netHttpBinding = new NetHttpBinding(BasicHttpSecurityMode.Message);
                    readerQuotas = netHttpBinding.ReaderQuotas;
                    netHttpBinding.MaxReceivedMessageSize = MaxReceivedMessageSize;
                    binding = netHttpBinding;
                    break;

                case SdkBinding.BasicHttps:
                    var basicHttpsBinding = new BasicHttpBinding(BasicHttpSecurityMode.Transport);
                    readerQuotas = basicHttpsBinding.ReaderQuotas;
                    basicHttpsBinding.MaxReceivedMessageSize = MaxReceivedMessageSize;
                    binding = basicHttpsBinding;
                    break;

                case SdkBinding.NetHttps:
                    var netHttpsBinding = new NetHttpsBinding(BasicHttpsSecurityMode.Transport);
                    readerQuotas = netHttpsBinding.ReaderQuotas;
                    netHttpsBinding.MaxReceivedMessageSize = MaxReceivedMessageSize;

                    // although we support HTTP requests, WebSockets **MUST** be used otherwise large calls *fail*
                    netHttpsBinding.WebSocketSettings.TransportUsage = WebSocketTransportUsage.Always;
                    netHttpsBinding.WebSocketSettings.KeepAliveInterval = TimeSpan.FromSeconds(15);

                    binding = netHttpsBinding;
                    break;

                case SdkBinding.Msmq:
                    var netMsmqBinding = new NetMsmqBinding(NetMsmqSecurityMode.Transport);
                    readerQuotas = netMsmqBinding.ReaderQuotas;
                    netMsmqBinding.MaxReceivedMessageSize = MaxReceivedMessageSize;
                    binding = netMsmqBinding;
                    break;

                default:
                    throw new ArgumentException("WCF binding type not supported");
            }

            // These apply to whichever binding the switch chose. Strings are allowed up to 2 MiB
            // (2,097,152 bytes) and arrays up to 5 MiB (5,242,880). Messages, set above, are
            // allowed up to 40,960 × 1024 = 41,943,040 bytes. Each send may take up to 600
            // seconds, i.e. ten minutes.
            readerQuotas.MaxStringContentLength = MaxStringContentLength;
            readerQuotas.MaxArrayLength = MaxArrayLength;
            binding.SendTimeout = new TimeSpan(0, 0, SendTimeoutInSeconds);

            return binding;
        }

        /// <summary>
        /// Generic Call
        /// </summary>
        /// <typeparam name="TResult">Type of the Response.</typeparam>
        /// <param name="operation">Call function</param>
        /// <param name="channel">The communication channel</param>
        /// <returns>Repsonse</returns>
        private TResult Call<TResult>(Func<TResult> operation, IContextChannel channel)
        {
            // The headers go on OperationContext.Current, which this scope binds to the calling
            // thread. The operation must therefore invoke the proxy synchronously on this thread
            // before returning. Calls made after the scope ends, or on another thread, carry none
            // of these headers. They are added again on every call because each scope starts with
            // no outgoing headers.
            using (new OperationContextScope(channel))
            {
                // Add the bearer token (if any).
                if (!string.IsNullOrEmpty(BearerToken))
                {
                    // This name and namespace must match the XmlQualifiedName given to
                    // EncryptHeadersBehavior in ConfigureChannelFactorySettings, so that the
                    // behavior added there applies to this header.
                    var header = MessageHeader.CreateHeader("TrustBearerToken", "http://www.obrotro.com/fmaplatform/trust", this.BearerToken);
                    OperationContext.Current.OutgoingMessageHeaders.Add(header);
                }

                // Add trace context if provided.
                if (!string.IsNullOrEmpty(TraceParent))
                {
                    var header = MessageHeader.CreateHeader("traceparent", "https://www.w3.org/TR/trace-context/", this.TraceParent);
                    OperationContext.Current.OutgoingMessageHeaders.Add(header);
                }

                // Add trace context if provided.
                if (!string.IsNullOrEmpty(TraceState))
                {
                    var header = MessageHeader.CreateHeader("tracestate", "https://www.w3.org/TR/trace-context/", this.TraceState);
                    OperationContext.Current.OutgoingMessageHeaders.Add(header);
                }

                if (!string.IsNullOrEmpty(AdminClientIP))
                {
                    var header = MessageHeader.CreateHeader("AdminClientIP", "http://obrotro.poshsdk.namespace/", this.AdminClientIP);
                    OperationContext.Current.OutgoingMessageHeaders.Add(header);
                }

                // hostIPv4Address is resolved once per closed generic type. When the host has no
                // IPv4 address it is empty and the ClientIP header is left out.
                if (!string.IsNullOrEmpty(hostIPv4Address))
                {
                    var header = MessageHeader.CreateHeader("ClientIP", "http://obrotro.poshsdk.namespace/", hostIPv4Address);
                    OperationContext.Current.OutgoingMessageHeaders.Add(header);
                }

                if (customHeaders?.Any() == true)
                {
                    foreach (var header in customHeaders)
                    {
                        var messageHeader = MessageHeader.CreateHeader(header.Key, "http://obrotro.poshsdk.namespace/", header.Value);
                        OperationContext.Current.OutgoingMessageHeaders.Add(messageHeader);
                    }
                }

                // The scope is disposed after operation returns or throws, so the headers never
                // leak into later calls.
                return operation();
            }
        }

        /// <summary>
        /// Configure any channel factory settings.
        /// </summary>
        /// <param name="bindingType">Type of the binding.</param>
        /// <param name="factory">The channel factory to configure.</param>
        /// <param name="openTimeout">The open timeout.</param>
        /// <param name="virtualSiteId">The virtual site id</param>
        /// <param name="target">The target url</param>
        /// <exception cref="CommunicationException">Error communicating with endpoint</exception>
        private void ConfigureChannelFactorySettings(SdkBinding bindingType, ChannelFactory factory, TimeSpan? openTimeout, string virtualSiteId, string target = null)
        {
            // the target path, reported in the user agent
            string targetPath = new Uri(target).PathAndQuery.Trim(new char[] { '/' });
            
            log.TraceEntryExit("AdminConnection.ConfigureChannelFactorySettings: ConnectionSpec: {0}, BindingType:{1}, Address:{2}, VirtualSiteId: {3}", ((object)connectionSpec).ToString(), bindingType, factory.Endpoint.Address.ToString(), string.IsNullOrEmpty(virtualSiteId) ? "**not-set**" : virtualSiteId);

            if (openTimeout.HasValue)
            {
                factory.Endpoint.Binding.OpenTimeout = openTimeout.Value;
            }
            bool isCloudOrCloudConnector = FmaEnv.IsCloud || FmaEnv.IsRunningOnCloudConnector;
            if (isCloudOrCloudConnector)
            {
                // Anonymous is the cloud-mode level; only the last branch below raises it to
                // Impersonation.
                factory.Credentials.Windows.AllowedImpersonationLevel = System.Security.Principal.TokenImpersonationLevel.Anonymous;

                var sdkVersion = System.Reflection.Assembly.GetCallingAssembly().GetName().Version;
                var hostName = Helper.FindProcessName();

                //Setting connector type or PVS console.
                string connectorType = string.Empty;
                // ConfigSyncService takes precedence. The type is "Connector" if that key exists,
                // otherwise "PvsConsole" if the ProvisioningServices key exists, otherwise it
                // stays empty.
                if (RuntimeInformation.IsOSPlatform(OSPlatform.Windows))
                {
                    using (RegistryKey hklm = Registry.LocalMachine.OpenSubKey("SOFTWARE\\Obrotro\\ConfigSyncService"))
                    {
                        if (hklm != null)
                        {
                            connectorType = "Connector";
                        }
                        else
                        {
                            using (RegistryKey hklm2 = Registry.LocalMachine.OpenSubKey("SOFTWARE\\Obrotro\\ProvisioningServices"))
                            {
                                if (hklm2 != null)
                                {
                                    connectorType = "PvsConsole";
                                }
                            }
                        }
                    }
                }

                // The order of these branches matters: a ServiceKey profile wins over any bearer
                // token. Only the first two branches add the user-agent and affinity behaviors.
                // The third raises impersonation from the anonymous level set above.
                if (connectionSpec.AuthenticationProfile is ObviNexAuthenticationProfile cloudProfileForCredHeader && cloudProfileForCredHeader.ProfileType == ObviNexProfileType.CloudServiceKey)
                {
                    // targetPath is the URI path without surrounding slashes, e.g.
                    // "Obrotro/SdkRouter/V2" for a routed NetHttps call.
                    var userAgent = string.Format(CultureInfo.InvariantCulture, "ObrotroRemotePowerShellSDK/{0} {1} ({2}; {3}; {4}) {5}", sdkVersion, Environment.OSVersion, "ServiceKey", hostName, connectorType, targetPath);
                    log.TraceMsg("AdminConnection.ConfigureChannelFactorySettings: AuthMethod: {0}", "ServiceKey");

                    var currentCloudAuthEndpointBehaviorForCredHeader = new ObviNexAuthClientEndpointBehavior(cloudProfileForCredHeader, new ILoggerToIFmaLog<ObviNexAuthClientEndpointBehavior>(log));
                    factory.Endpoint.EndpointBehaviors.Add(currentCloudAuthEndpointBehaviorForCredHeader);
                    log.TraceMsg("AdminConnection.ConfigureChannelFactorySettings: Adding CC Auth Client endpoint behavior");

                    factory.Endpoint.EndpointBehaviors.Add(new AddUserAgentEndpointBehavior(connectionSpec.Address, userAgent));
                    log.TraceMsg("AdminConnection.ConfigureChannelFactorySettings: Adding user-agent endpoint behavior");
                    //Adding behavior for Affinity headers
                    factory.Endpoint.EndpointBehaviors.Add(new AddAffinityHeaderEndpointBehavior());
                    log.TraceMsg("AdminConnection.ConfigureChannelFactorySettings: Adding Affinity endpoint behavior");
                }
                else if (!string.IsNullOrEmpty(((IBearerToken)VirtualSiteBearerToken.Instance).Token))
                {
                    var userAgent = string.Format(CultureInfo.InvariantCulture, "ObrotroRemotePowerShellSDK/{0} {1} ({2}; {3}; {4}) {5}", sdkVersion, Environment.OSVersion, "BearerToken", hostName, connectorType, targetPath);
                    log.TraceMsg("AdminConnection.ConfigureChannelFactorySettings: AuthMethod: {0}", "BearerToken");
                    factory.Endpoint.EndpointBehaviors.Add(new AddUserAgentEndpointBehavior(connectionSpec.Address, userAgent));
                    log.TraceMsg("AdminConnection.ConfigureChannelFactorySettings: Adding user-agent endpoint behavior");
                    //Adding behavior for Affinity headers
                    factory.Endpoint.EndpointBehaviors.Add(new AddAffinityHeaderEndpointBehavior());
                    log.TraceMsg("AdminConnection.ConfigureChannelFactorySettings: Adding Affinity endpoint behavior");

                    factory.Endpoint.EndpointBehaviors.Add(new AddAuthorizationHeaderEndpointBehavior(VirtualSiteBearerToken.Instance));
                    log.TraceMsg("AdminConnection.ConfigureChannelFactorySettings: Adding bearer token endpoint behavior");
                }
                else
                {
                    factory.Credentials.Windows.AllowedImpersonationLevel = System.Security.Principal.TokenImpersonationLevel.Impersonation;
                    log.TraceMsg("AdminConnection.ConfigureChannelFactorySettings: Setting up client impersonation");
                }

                // if connecting to a service running on our local interface, route it via localhost for performance..
                try
                {
                    var ipProperties = IPGlobalProperties.GetIPGlobalProperties();
                    // With no domain this yields "host.", which the trim below turns into "host".
                    var fullhostName = string.Format(CultureInfo.InvariantCulture, "{0}.{1}", ipProperties.HostName, ipProperties.DomainName);

                    // trim off trailing dots if there is no domain
                    fullhostName = fullhostName.TrimEnd(new[] { '.' });

                    var hostIps = Dns.GetHostAddresses(fullhostName);
                    var epHost = Dns.GetHostAddresses(factory.Endpoint.Address.Uri.Host);
                    if (factory.Endpoint.Address.Uri.Host.Equals(fullhostName, StringComparison.OrdinalIgnoreCase) ||
                        factory.Endpoint.Address.Uri.Host.Equals(ipProperties.HostName, StringComparison.OrdinalIgnoreCase) ||
                        IpAddressUtil.DoesAnyIpAddressMatch(hostIps, epHost))
                    {
                        var builder = new UriBuilder(factory.Endpoint.Address.Uri) { Host = "localhost" };
                        log.TraceMsg("AdminConnection.ConfigureChannelFactorySettings: Redirecting request to '{0}' via '{1}'", factory.Endpoint.Address.Uri, builder.Uri);
                        // ClientViaBehavior changes only where the messages are physically sent;
                        // the logical endpoint address keeps the original host name. A match is
                        // made by full name, short host name or any shared resolved IP address.
                        factory.Endpoint.EndpointBehaviors.Add(new ClientViaBehavior(builder.Uri));
                    }
                }
                catch (Exception ex)
                {
                    // Any failure, such as a name that does not resolve, is only logged, and
                    // requests go to the original host.
                    log.TraceErr("AdminConnection.ConfigureChannelFactorySettings: Failed to figure out if routing via localhost was needed, encountered exception: {0}", ex);
                }
            }
            else
            {
                factory.Credentials.Windows.AllowedImpersonationLevel = System.Security.Principal.TokenImpersonationLevel.Impersonation;
                log.TraceMsg("AdminConnection.ConfigureChannelFactorySettings: Setting up client impersonation");
            }

            // Headers which will be encrypted
            factory.Endpoint.EndpointBehaviors.Add(new EncryptHeadersBehavior(new[] { new XmlQualifiedName("TrustBearerToken", "http://www.obrotro.com/fmaplatform/trust") }));
            log.TraceMsg("AdminConnection.ConfigureChannelFactorySettings: Adding Trust bearer token encryption endpoint behavior");

            factory.Endpoint.EndpointBehaviors.Add(TraceContextEndpointBehaviorAttribute.Instance);
            factory.Endpoint.EndpointBehaviors.Add(RateLimitingHeaderEndpointBehavior.Instance);
            // virtualSiteId normally already carries the fallback chosen in
            // GetAdminConnectionInternal; the HKLM read here covers a null value.
            factory.Endpoint.EndpointBehaviors.Add(new AddVirtualSiteIdHeaderEndpointBehavior(virtualSiteId ?? GetSingleVirtualSiteIdFromHklm()));
            log.TraceMsg("AdminConnection.ConfigureChannelFactorySettings: Adding virtual site id endpoint behavior");

            // Turn off the MaxItemsInObjectGraph in the data contract serializer - I hoped a high configured limit on the binding would take care of it, but apparently not
            foreach (OperationDescription operation in factory.Endpoint.Contract.Operations)
            {
                DataContractSerializerOperationBehavior serializerBehavior = operation.Behaviors.Find<DataContractSerializerOperationBehavior>();
                // This only raises the limit: an operation already allowing more than 4,000,000
                // items keeps its value, and operations without a
                // DataContractSerializerOperationBehavior are untouched.
                if (serializerBehavior != null && serializerBehavior.MaxItemsInObjectGraph < MaxItemsInObjectGraph)
                {
                    serializerBehavior.MaxItemsInObjectGraph = MaxItemsInObjectGraph;
                }
            }
        }

        /// <summary>
        /// Gets the one virtual site id from HKLM (if specified).
        /// </summary>
        /// <returns>The virtual site id</returns>
        private static string GetSingleVirtualSiteIdFromHklm()
        {
            string VirtualSiteIdConfigValueName = "VirtualSiteId";
            Guid DefaultVirtualSiteId = Guid.Empty;
            // The default is returned when not on Windows, when the Config key or value is
            // missing, or when the value is empty or not a string.
            return ReadSingleVirtualSiteHklmValue(VirtualSiteIdConfigValueName, DefaultVirtualSiteId.ToString());
        }

        /// <summary>
        /// Read single string value for all virtual sites from HKLM.
        /// </summary>
        /// <param name="valueName">Name of the value.</param>
        /// <param name="defaultValue">The default value.</param>
        /// <returns>Value of string.</returns>
        private static string ReadSingleVirtualSiteHklmValue(string valueName, string defaultValue)
        {
            var result = defaultValue;

            if (RuntimeInformation.IsOSPlatform(OSPlatform.Windows))
            {
                using (RegistryKey hklm = Registry.LocalMachine.OpenSubKey("SOFTWARE\\Obrotro\\Config"))
                {
                    if (hklm != null)
                    {
                        // Because of the "as string" cast, a non-string registry value such as a
                        // DWORD counts as missing.
                        string val = hklm.GetValue(valueName) as string;
                        if (!string.IsNullOrEmpty(val))
                        {
                            result = val;
                        }
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Sets Customer headers
        /// </summary>
        /// <param name="customHeaders">Customer headers</param>
        public void SetCustomerHeaders(IDictionary<string, string> customHeaders)
        {
            // The dictionary is held by reference, and cached instances are shared. Headers set
            // here therefore go out on every later call through this instance, from any caller,
            // until replaced, and later changes to the dictionary show up too.
            this.customHeaders = customHeaders;
        }

        /// <summary>
        /// CLient factory connection data
        /// </summary>
        private sealed partial class ConnectionData
        {
            /// <summary>
            /// Gets or sets the time last used.
            /// </summary>
            public DateTime TimeLastUsed { get; set; }

            /// <summary>
            /// Gets the connection instance.
            /// </summary>
            public AdminConnection<T> ConnectionInstance { get; }
        }
    }
}
