/*
 * Looks up service instances in a service registry over either gRPC or REST, chosen once by
 * Settings.UseGrpc, and keeps a time-limited cache of everything found. A lookup builds an
 * endpoint name of the form serviceType:binding:interfaceType:version from the query and sends it
 * to the registry through the matching client. Each endpoint in the reply becomes a
 * ServiceInstance. Non-empty results are merged into the cache; when a lookup yields nothing,
 * whether from an empty reply, a caught exception or a timeout, the whole cache is returned
 * instead. The cache empties itself when read more than Settings.MaxCacheAgeInMin minutes after
 * its last refresh, Initialized turns true after the first lookup that returns anything, and
 * Dispose releases whichever client was created.
 */
using Obrotro.Xaxd.Cloud.ServiceRegistry;
using Obrotro.Xaxd.Grpc.Client.Core;
using Obrotro.Xaxd.Rest.Client.Interfaces;
using Obrotro.Xaxd.Signer.Client;
using Obrotro.Fma.Sdk.InterServiceManager.ServiceDiscovery;
using Obrotro.Fma.Sdk.InterServiceManager.Types;
using Obrotro.Fma.Sdk.ServiceCommon.Settings;
using Obrotro.Fma.Sdk.Utilities;
using Obrotro.Fma.Sdk.Utilities.Logging;
using Obrotro.Xaxd.Authentication.Profiles;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using ServiceRegistry = Obrotro.Xaxd.Cloud.ServiceRegistry;
using GrpcServiceRegistryV1 = Obrotro.Xaxd.Cloud.ServiceRegistry.Grpc.ServiceRegistryV1;
using Obrotro.Diagnostics.Tracing;
using Obrotro.Fma.Sdk.ServiceCommon.Logging;

namespace Obrotro.Fma.Sdk.ServiceCommon.ServiceDiscovery
{
    /// <summary>
    /// Serves IServiceDiscovery against one registry address. The constructor creates exactly one
    /// transport, and every later lookup goes through GetServiceInstancesAsync, which dispatches on
    /// the same UseGrpc flag so the client it calls is the one that exists.
    /// </summary>
    public sealed class ServiceRegistryDiscovery : IServiceDiscovery, IDisposable
    {
        /// <summary>
        /// This is to be used to construct ServiceName, and has value 'Process.GetCurrentProcess.ProcessName'
        /// </summary>
        static readonly string ProcessName = Process.GetCurrentProcess().ProcessName;

        /// <summary>
        /// REST client; set only when Settings.UseGrpc is false, otherwise null, and disposed in
        /// Dispose.
        /// </summary>
        readonly ServiceRegistry.Client _client;

        /// <summary>
        /// gRPC stub built over _channel; set only when Settings.UseGrpc is true, otherwise null.
        /// </summary>
        readonly GrpcServiceRegistryV1.ServiceRegistryV1Client _grpcClient;

        /// <summary>
        /// Channel owned by this instance in gRPC mode; it is shut down synchronously in Dispose.
        /// </summary>
        readonly Grpc.Core.Channel _channel;
        /// <summary>
        /// Copied from Settings.Anonymous; when true the client gets a NullRequestSigner even if
        /// trust settings are supplied.
        /// </summary>
        readonly bool _anonymous;
        /// <summary>
        /// Lets Dispose(bool) run its release work once; volatile so a write on one thread is seen
        /// by reads on other threads.
        /// </summary>
        volatile bool _disposed;

        /// <summary>
        /// Current cache bag. The shown code never adds to it in place: the CachedServiceInstances
        /// setter and the expiry check each swap in a whole new bag with Interlocked.Exchange, so a
        /// reader holding the old bag keeps a consistent snapshot.
        /// </summary>
        ConcurrentBag<ServiceInstance> _cachedServiceInstances;

        /// <summary>
        /// UTC time of the last swap of _cachedServiceInstances. Cache age is measured from here,
        /// so every successful merge restarts the clock for all cached entries, old and new alike.
        /// </summary>
        DateTime _cachedUtcTime;

        /// <summary>
        /// Constructor for <see cref="ServiceRegistryDiscovery"/>
        /// </summary>
        /// <param name="settings">Service registry discovery settings</param>
        public ServiceRegistryDiscovery(ServiceRegistryDiscoverySettings settings)
            : this(settings, ObviNexTrustSettings.Get(null))
        { }

        /// <summary>
        /// Constructor for <see cref="ServiceRegistryDiscovery"/>
        /// </summary>
        /// <param name="settings">Service registry discovery settings</param>
        /// <param name="obviNexTrustSettings">Settings for authentication with Obrotro Cloud</param>
        public ServiceRegistryDiscovery(ServiceRegistryDiscoverySettings settings, ObviNexTrustSettings obviNexTrustSettings)
        {
            // A null settings object fails here with ArgumentNullException, before settings.Uri is
            // read on the next line.
            Settings = settings ?? throw new ArgumentNullException(nameof(settings));
            // Starts from the configured registry address so that scheme, port and path are kept
            // when only the host is replaced below.
            var builder = new UriBuilder(settings.Uri);
            if (settings is { })
            {
                // Must be assigned before the client configuration is built, because the
                // RequestSigner choice below reads _anonymous.
                _anonymous = settings.Anonymous;
                if (settings.GatewayAddress is { })
                {
                    // GatewayAddress replaces only the host part of the address the client uses;
                    // Settings.Uri itself is unchanged and is still what later log lines report.
                    builder.Host = settings.GatewayAddress.ToString();
                }
            }

            // Logs the effective address, after any gateway host substitution.
            StaticLogHelper<StaticFmaLogBuilder>.TraceEntryExit("ServiceRegistryDiscovery.ServiceRegistryDiscovery: Creating client to service registry at '{0}'", builder.ToString());

            // Requests are signed with a profile built from the trust settings only when those
            // settings are non-null and the instance is not anonymous; otherwise a
            // NullRequestSigner is used. The cast on the last branch gives both arms of the
            // conditional the common type IRequestSigner.
            var clientConfiguration = new ServiceRegistryClientConfiguration
            {
                BaseAddress = builder.Uri,
                ClientName = Process.GetCurrentProcess().ProcessName,
                RequestSigner = obviNexTrustSettings is { } && !_anonymous
                                ? new ObviNexRequestSigner(new ObviNexAuthenticationProfile
                                                               {
                                                                   ServiceKey = obviNexTrustSettings.ServiceKey,
                                                                   ServiceName = obviNexTrustSettings.ServiceName,
                                                                   InstanceId = obviNexTrustSettings.InstanceId,
                                                                   CustomerId = obviNexTrustSettings.CustomerId,
                                                                   InMemoryOnly = true
                                                               })
                                : new NullRequestSigner() as IRequestSigner
            };

            // Goes through the private setter, which creates an empty bag and stamps
            // _cachedUtcTime with now, so the cache age counts from construction rather than from
            // DateTime.MinValue.
            CachedServiceInstances = new List<ServiceInstance>();

            // Exactly one transport is created here; UseGrpc is read again on each lookup to pick
            // the matching Impl method, so both reads must agree for the non-null client to be the
            // one used.
            if (settings.UseGrpc)
            {
                // The TLS root certificate settings go into ExtendedConfiguration before the
                // channel is created from this configuration; the REST branch does not set them.
                clientConfiguration.ExtendedConfiguration["RootCertificateThumbprint"] = settings.TlsRootCertificateThumbprint;
                clientConfiguration.ExtendedConfiguration["RootCertificate"] = settings.TlsRootCertificateFile;

                // Application is using gRPC, we need to create ServiceRegistryV1.ServiceRegistryV1Client instance.
                _channel = ChannelHelper.CreateCoreChannel(clientConfiguration);
                _grpcClient = new GrpcServiceRegistryV1.ServiceRegistryV1Client(_channel);
            }
            else
            {
                // Application is using REST, we need to create ServiceRegistry.Client instance.
                _client = new ServiceRegistry.Client(clientConfiguration);
            }
        }

        /// <summary>
        /// The settings for this service discovery
        /// </summary>
        public ServiceRegistryDiscoverySettings Settings { get; }

        /// <summary>
        /// Snapshot of all instances gathered so far across every query of this object. The getter
        /// returns a new List each time, so callers can change it without touching the cache.
        /// </summary>
        public IList<ServiceInstance> CachedServiceInstances
        {
            get
            {
                // Expiry is checked lazily on read. Example: with MaxCacheAgeInMin = 10 and the
                // last swap at 10:00, a read at 10:11 finds an age of 11 minutes, swaps in an
                // empty bag, resets the timestamp and returns an empty list; a read at 10:09
                // returns the cached items.
                if (DateTime.UtcNow - _cachedUtcTime > TimeSpan.FromMinutes(Settings.MaxCacheAgeInMin))
                {
                    Interlocked.Exchange(ref _cachedServiceInstances, new ConcurrentBag<ServiceInstance>());
                    _cachedUtcTime = DateTime.UtcNow;
                }
                // ToList copies the bag's current contents; ConcurrentBag makes no promise about
                // the order of those items.
                return _cachedServiceInstances.ToList();
            }

            private set
            {
                // Replaces the whole bag with one built from value and restarts the age clock;
                // value must not be null, since the ConcurrentBag constructor rejects a null
                // collection.
                Interlocked.Exchange(ref _cachedServiceInstances, new ConcurrentBag<ServiceInstance>(value));
                _cachedUtcTime = DateTime.UtcNow;
            }
        }

        /// <summary>
        /// Name of the service discovery; a simple name, preferably using Pascal casing
        /// </summary>
        public string Name
        {
            // Fixed identifier, independent of the settings.
            get { return "svcregistry-discovery"; }
        }

        /// <summary>
        /// Return true if ServiceRegistryDiscovery's uri and virtual site id have been validated and at least one service instance has been discovered from the service registy.
        /// </summary>
        public bool Initialized { get; private set; }

        /// <summary>
        /// Gets the service instances
        /// </summary>
        /// <param name="virtualSiteId">The virtual site ID</param>
        /// <param name="serviceType">An optional service type name</param>
        /// <param name="binding">An optional service binding</param>
        /// <param name="interfaceType">An optional interface type name</param>
        /// <param name="version">An optional version</param>
        /// <returns>The service instances</returns>
        public IEnumerable<ServiceInstance> GetServiceInstances(string virtualSiteId, string serviceType = null,
                                                                string binding = null, string interfaceType = null,
                                                                int? version = null)
        {
            // The source is disposed when the synchronous wait ends; its timer cancels the token
            // after Settings.TimeoutInSec seconds.
            using (var cts = new CancellationTokenSource())
            {
                // CancelAfter takes milliseconds, hence the factor: TimeoutInSec = 30 gives 30000
                // ms. A cancelled query is caught inside the Impl methods and becomes an empty
                // result, so a timeout produces the cached fallback rather than an exception.
                cts.CancelAfter(Settings.TimeoutInSec * 1000);
                // Blocks the calling thread until the asynchronous lookup completes.
                return GetServiceInstancesAsync(virtualSiteId, serviceType, binding, interfaceType, version, cts.Token).GetAwaiter().GetResult();
            }
        }

        /// <summary>
        /// Gets the service instances in an asynchronous fashion
        /// </summary>
        /// <param name="virtualSiteId">The virtual site ID</param>
        /// <param name="serviceType">An optional service type name</param>
        /// <param name="binding">An optional service binding</param>
        /// <param name="interfaceType">An optional interface type name</param>
        /// <param name="version">An optional version</param>
        /// <param name="cancellationToken">Cancellation token</param>
        /// <returns>The service instances</returns>
        public Task<IEnumerable<ServiceInstance>> GetServiceInstancesAsync(string virtualSiteId, string serviceType = null,
                                                                           string binding = null, string interfaceType = null,
                                                                           int? version = null, CancellationToken cancellationToken = default)
        {
            // Dispatches on the same UseGrpc flag the constructor used, so the transport called is
            // the one whose client was created.
            return Settings.UseGrpc
                   ? GetServiceInstancesGrpcImplAsync(virtualSiteId, serviceType, binding, interfaceType, version, cancellationToken)
                   : GetServiceInstancesRestImplAsync(virtualSiteId, serviceType, binding, interfaceType, version, cancellationToken);
        }

        /// <summary>
        /// Return a string that represents the current <see cref="ServiceRegistryDiscovery"/>
        /// </summary>
        /// <returns>A string that represents the current <see cref="ServiceRegistryDiscovery"/></returns>
        public override string ToString()
        {
            // Relies on the settings type's own ToString for the detail.
            return $"ServiceRegistryDiscovery({Settings})";
        }

        // This method is called when the container that is using an instance of this class is disposed of.
        public void Dispose()
        {
            // Passes true so the client or channel is released.
            Dispose(true);

            // This object will be cleaned up by the Dispose method. Therefore, you should call GC.SupressFinalize to take this object off the finalization queue and prevent finalization code from executing a second time.
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Method to discover the service instance from ServiceRegistry service in an gRPC call
        /// </summary>
        /// <param name="virtualSiteId">Virtual site id</param>
        /// <param name="serviceType">The type of the service.</param>
        /// <param name="binding">The service binding</param>
        /// <param name="interfaceType">The service contract interface</param>
        /// <param name="version">The service version</param>
        /// <param name="cancellationToken">Cancellation Token</param>
        /// <returns></returns>
        private async Task<IEnumerable<ServiceInstance>> GetServiceInstancesGrpcImplAsync(string virtualSiteId, string serviceType = null, string binding = null, string interfaceType = null, int? version = null, CancellationToken cancellationToken = default)
        {
            // Start time for the whole lookup, query plus conversion, used for the
            // CompletionTimeInSec fields below.
            var beginTime = DateTime.UtcNow;
            StringBuilder sb = new StringBuilder();
            // Builds the registry endpoint name serviceType:binding:interfaceType:version, with *
            // for each omitted part. Example: serviceType "Broker" and version 2 with nothing else
            // gives Broker:*:*:2. Invariant culture keeps the version digits free of locale
            // formatting.
            sb.AppendFormat(CultureInfo.InvariantCulture, "{0}:{1}:{2}:{3}", serviceType ?? "*", binding ?? "*", interfaceType ?? "*", version?.ToString(CultureInfo.InvariantCulture) ?? "*");
            var endpointRequest = new ServiceRegistry.Grpc.QueryServiceInstanceByEndpointRequestV1()
                                      {
                                          EndpointName = sb.ToString(),
                                          ServiceRegistryId = virtualSiteId
                                      };
            // A failed or cancelled query yields a null reply, which the converter turns into an
            // empty list, so transport errors do not throw out of this line; a malformed GUID in
            // the reply can still throw during conversion.
            var newlyCachedInstances = ConvertToServiceInstancesGrpcImpl(await QueryServiceInstanceByEndpointGrpcImplAsync(virtualSiteId, endpointRequest, cancellationToken).ConfigureAwait(false));
            var count = newlyCachedInstances.Count.ToString(CultureInfo.InvariantCulture);
            // The log fields below use Seconds, the seconds component of this span.
            var completionTime = DateTime.UtcNow - beginTime;

            // Only a non-empty result updates the cache; an empty result leaves both the cache and
            // its timestamp as they are.
            if (newlyCachedInstances.Count > 0)
            {
                // Union keeps existing entries first and drops newcomers equal to them under
                // ServiceInstance's equality; assigning through the setter restarts the cache age.
                // The method still returns only the newly found instances, not the merged cache.
                CachedServiceInstances = CachedServiceInstances.Union(newlyCachedInstances).ToList();

                // Don't log entire list of cached service instances because of potentially large numbers of instances (e.g., they may exceed MaxSplunkMessageBytes)
                StaticLogHelper<StaticFmaLogBuilder>.TraceMsg("ServiceRegistryDiscovery endpoints: ServiceName: {0}, Uri: {1}, VirtualSiteId: {2}, EndpointServiceType: {3}, EndpointBinding: {4}, EndpointInterfaceType: {5}, EndpointVersion: {6}, EndpointName: {7}, EndpointsCount: {8}, CompletionTimeInSec: {9}",
                                                              ProcessName, 
                                                              Settings.Uri, 
                                                              virtualSiteId, 
                                                              serviceType, 
                                                              binding, 
                                                              interfaceType, version?.ToString(CultureInfo.InvariantCulture), 
                                                              endpointRequest.EndpointName, 
                                                              count, 
                                                              completionTime.Seconds.ToString(CultureInfo.InvariantCulture));
            }
            else
            {
                // With nothing new, the result becomes the entire cache, which holds instances
                // from all earlier queries of this object, not only those matching this endpoint
                // name; it is empty if the getter just found the cache expired.
                newlyCachedInstances = CachedServiceInstances;
                count = newlyCachedInstances.Count.ToString(CultureInfo.InvariantCulture);
                // A warning is logged when cached instances can stand in, an error when there is
                // nothing at all to return.
                if (newlyCachedInstances.Count > 0)
                {
                    TraceModule<SplunkTraceModuleInstaller>.TraceWarning(
                        new TC
                        {
                            "*Event",
                            { "Uri", Settings.Uri.ToString() },
                            { "ProcessName", ProcessName },
                            { "VirtualSiteId", virtualSiteId },
                            { "EndpointName", endpointRequest.EndpointName },
                            { "EndpointsCount", count },
                            { "CompletionTimeInSec", completionTime.Seconds.ToString(CultureInfo.InvariantCulture) }
                        },
                        "Failed to discover endpoints from ServiceRegistry; return cached endpoints");
                }
                else
                {
                    TraceModule<SplunkTraceModuleInstaller>.TraceError(
                        new TC
                        {
                            "*Event",
                            { "Uri", Settings.Uri.ToString() },
                            { "ProcessName", ProcessName },
                            { "VirtualSiteId", virtualSiteId },
                            { "EndpointName", endpointRequest.EndpointName },
                            { "EndpointsCount", count },
                            { "CompletionTimeInSec", completionTime.Seconds.ToString(CultureInfo.InvariantCulture) }
                        },
                        "Failed to discover endpoints from ServiceRegistry; cache empty or expired");
                }
            }

            // Initialized turns true after the first call that returns at least one instance, new
            // or cached, and is never reset afterwards.
            if (!Initialized && newlyCachedInstances.Count > 0)
            {
                Initialized = true;
                StaticLogHelper<StaticFmaLogBuilder>.TraceMsg("ServiceRegistryDiscovery is initialized for ServiceName: {0}, Uri: {1}, VirtualSiteId: {2}",
                                                              ProcessName, Settings.Uri, virtualSiteId);
            }

            // An empty sequence here means neither the registry nor the cache had anything.
            return newlyCachedInstances;
        }

        /// <summary>
        /// Convert a <see cref="ServiceRegistry.Grpc.QueryServiceInstanceByEndpointReplyV1"/> to a list of <see cref="ServiceInstance"/>.
        /// </summary>
        /// <param name="serviceInstancesReply"></param>
        /// <returns></returns>
        private static IList<ServiceInstance> ConvertToServiceInstancesGrpcImpl(ServiceRegistry.Grpc.QueryServiceInstanceByEndpointReplyV1 serviceInstancesReply)
        {
            // Stays empty when the reply is null, which is how a failed query reaches the caller.
            var newlyCachedServiceInstances = new List<ServiceInstance>();
            if (serviceInstancesReply is { })
            {
                foreach (var serviceInstance in serviceInstancesReply.InstanceInfos)
                {
                    // Each tag value comes from the first tag with that key; null tags are skipped
                    // by the ?. check and a missing key yields null. These instance-level values
                    // are shared by every endpoint of the instance.
                    var serviceAccount = serviceInstance.Info.Tags.FirstOrDefault(tag => tag?.Key == "ServiceAccount")?.Value;
                    var serviceAccountSid = serviceInstance.Info.Tags.FirstOrDefault(tag => tag?.Key == "ServiceAccountSid")?.Value;
                    var serviceGroupName = serviceInstance.Info.Tags.FirstOrDefault(tag => tag?.Key == "ServiceGroupName")?.Value;
                    var serviceGroupUid = serviceInstance.Info.Tags.FirstOrDefault(tag => tag?.Key == "ServiceGroupUid")?.Value;
                    var mode = serviceInstance.Info.Tags.FirstOrDefault(tag => tag?.Key == "ServiceHostingMode")?.Value;
                    var version = serviceInstance.Info.Tags.FirstOrDefault(tag => tag?.Key == "ServiceVersion")?.Value;
                    var containerName = serviceInstance.Info.Tags.FirstOrDefault(tag => tag?.Key == "ContainerId")?.Value;

                    // Capacity is only a hint; endpoints whose names cannot be parsed are left
                    // out.
                    List<ServiceInstance> instances = new List<ServiceInstance>(serviceInstance.Info.Endpoints.Count);
                    foreach (var endpoint in serviceInstance.Info.Endpoints)
                    {
                        // The address combines the instance host name with the endpoint's
                        // protocol, port and relative path; AbsoluteUri gives its normalized
                        // string form.
                        var builder = new UriBuilder()
                        {
                            Host = serviceInstance.Info.HostName,
                            Path = endpoint.RelativeUri,
                            Port = endpoint.Port,
                            Scheme = endpoint.Protocol
                        };

                        // Endpoint names use the same four-part colon format as the query.
                        // Example: Broker:https:IBroker:2 yields ServiceType Broker, Binding
                        // https, InterfaceType IBroker and Version 2.
                        var tokens = endpoint.EndpointName.Split(new[] {':'});
                        int tempversion;
                        // Names without exactly four parts, or whose last part is not an integer,
                        // such as a version of *, are logged and skipped instead of failing the
                        // whole reply.
                        if (tokens.Length != 4 || !int.TryParse(tokens[3], out tempversion))
                        {
                            TraceModule<SplunkTraceModuleInstaller>.TraceInformation(
                                new TC
                                {
                                    "*Event",
                                    { "ProcessName", ProcessName },
                                    { "EndpointName", endpoint.EndpointName }
                                },
                                "Failed to read endpoints");
                        }
                        else
                        {
                            // Metadata is left null and MetadataMap always carries the discovery
                            // type. Empty or missing GUID values map to Guid.Empty, but Guid.Parse
                            // throws FormatException for a non-empty value that is not a GUID, and
                            // nothing in this method catches it.
                            var instance = new ServiceInstance
                            {
                                Address = builder.Uri.AbsoluteUri,
                                Binding = tokens[1],
                                InterfaceType = tokens[2],
                                Metadata = null,
                                MetadataMap = new Dictionary<string, string>{{"ServiceDiscoveryType", "ServiceRegistryDiscovery"}},
                                ServiceAccount = serviceAccount,
                                ServiceAccountSid = serviceAccountSid,
                                ServiceGroupName = serviceGroupName,
                                ServiceGroupUid = !String.IsNullOrEmpty(serviceGroupUid) ? Guid.Parse(serviceGroupUid) : Guid.Empty,
                                ServiceInstanceUid = !String.IsNullOrEmpty(serviceInstance.InstanceId) ? Guid.Parse(serviceInstance.InstanceId) : Guid.Empty,
                                ServiceType = tokens[0],
                                Version = tempversion
                            };
                            // Optional tags are copied into MetadataMap only when present and
                            // non-empty, so an absent key means the tag was missing or empty.
                            if (!String.IsNullOrEmpty(mode))
                            {
                                instance.MetadataMap["ServiceHostingMode"] = mode;
                            }
                            if (!String.IsNullOrEmpty(containerName))
                            {
                                instance.MetadataMap["ContainerId"] = containerName;
                            }
                            if (!String.IsNullOrEmpty(version))
                            {
                                instance.MetadataMap["ServiceVersion"] = version;
                            }
                            instances.Add(instance);
                        }
                    }
                    // Merges this instance's endpoints into the running result, dropping any equal
                    // to one already gathered and keeping first-seen order.
                    newlyCachedServiceInstances = newlyCachedServiceInstances.Union(instances).ToList();
                }
            }
            return newlyCachedServiceInstances;
        }

        /// <summary>
        /// Get a list of all the endpoints that the Service Registry has for the specified endpoint query, in an asynchronous call via gRPC.
        /// </summary>
        /// <param name="virtualSiteId"></param>
        /// <param name="endpointRequest"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        private async Task<ServiceRegistry.Grpc.QueryServiceInstanceByEndpointReplyV1> QueryServiceInstanceByEndpointGrpcImplAsync(string virtualSiteId, ServiceRegistry.Grpc.QueryServiceInstanceByEndpointRequestV1 endpointRequest, CancellationToken cancellationToken = default)
        {
            // Stays null unless the call completes; that null is what the method returns after a
            // failure.
            ServiceRegistry.Grpc.QueryServiceInstanceByEndpointReplyV1 reply = null;
            var beginTime = DateTime.UtcNow;
            bool success = false;
            try
            {
                StaticLogHelper<StaticFmaLogBuilder>.TraceMsg("ServiceRegistryDiscovery.QueryServiceInstanceByEndpointAsync task started for Uri={0}, ServiceName={1}, VirtualSiteId={2}, EndpointName={3}",
                                                              Settings.Uri.ToString(), ProcessName, virtualSiteId, endpointRequest.EndpointName);
                // No deadline is passed, so the call's time limit comes only from the cancellation
                // token.
                reply = await _grpcClient.QueryServiceInstanceByEndpointAsync(endpointRequest, headers: null, deadline: null, cancellationToken: cancellationToken).ConfigureAwait(false);
                // Set only after the await completes, so the finally block can tell a completed
                // call from one that threw.
                success = true;
            }
            catch (OperationCanceledException e)
            {
                // Cancellation, including the timer started by GetServiceInstances, lands here
                // because this catch precedes the general one; the exception is logged and
                // swallowed, so the caller sees a null reply.
                var completionTime = DateTime.UtcNow - beginTime;
                TraceModule<SplunkTraceModuleInstaller>.TraceError(
                    new TC
                    {
                        "*Event",
                        { "Uri", Settings.Uri.ToString() },
                        { "ProcessName", ProcessName },
                        { "VirtualSiteId", virtualSiteId },
                        { "EndpointName", endpointRequest.EndpointName },
                        { "CompletionTimeInSec", completionTime.TotalSeconds.ToString(CultureInfo.InvariantCulture) },
                        { "CompletionTimeInMilliSecs", completionTime.TotalMilliseconds.ToString(CultureInfo.InvariantCulture) },
                        { "Exception", e.Message }
                    },
                    "Canceled query to ServiceRegistry; OperationCanceledException thrown");
                // Also writes the full exception text to the FMA log alongside the structured
                // event.
                StaticLogHelper<StaticFmaLogBuilder>.TraceErr("ServiceRegistryDiscovery.QueryServiceInstanceByEndpointAsync, exception: {0}", e);
            }
            catch (Exception e)
            {
                var completionTime = DateTime.UtcNow - beginTime;
                // The status code comes from the registry client's exception when it is one,
                // otherwise from the exception's HResult, so the field is always filled.
                var statusCode = e is ServiceRegistryClientException serviceRegistryException
                                 ? serviceRegistryException.StatusCode.ToString(CultureInfo.InvariantCulture)
                                 : e.HResult.ToString(CultureInfo.InvariantCulture);
                TraceModule<SplunkTraceModuleInstaller>.TraceError(
                    new TC
                    {
                        "*Event",
                        { "Uri", Settings.Uri.ToString() },
                        { "ProcessName", ProcessName },
                        { "VirtualSiteId", virtualSiteId },
                        { "StatusCode", statusCode },
                        { "EndpointName", endpointRequest.EndpointName },
                        { "CompletionTimeInSec", completionTime.TotalSeconds.ToString(CultureInfo.InvariantCulture) },
                        { "CompletionTimeInMilliSecs", completionTime.TotalMilliseconds.ToString(CultureInfo.InvariantCulture) },
                        { "Exception", e.Message }
                    },
                    "Failed query to ServiceRegistry; exception thrown");
                StaticLogHelper<StaticFmaLogBuilder>.TraceErr("ServiceRegistryDiscovery.QueryServiceInstanceByEndpointAsync, exception: {0}", e);
            }
            finally
            {
                // Runs on every path. success is false when either catch ran, so the message reads
                // "was cancelled" for both cancellations and other failures.
                var completionTime = DateTime.UtcNow - beginTime;
                StaticLogHelper<StaticFmaLogBuilder>.TraceMsg("ServiceRegistryDiscovery.QueryServiceInstanceByEndpointAsync task {0} in {1}ms for Uri={2}, ServiceName={3}, VirtualSiteId={4}, EndpointName={5}", success ? "finished" : "was cancelled", completionTime.TotalMilliseconds, Settings.Uri.ToString(), ProcessName, virtualSiteId, endpointRequest.EndpointName);
            }
            // Null after any caught exception; the converter treats null as no instances.
            return reply;
        }

        /// <summary>
        /// Method to discover the service instance from ServiceRegistry service in an Http call
        /// </summary>
        /// <param name="virtualSiteId">Virtual site id</param>
        /// <param name="serviceType">The type of the service.</param>
        /// <param name="binding">The service binding</param>
        /// <param name="interfaceType">The service contract interface</param>
        /// <param name="version">The service version</param>
        /// <param name="cancellationToken">Cancellation Token</param>
        /// <returns></returns>
        private async Task<IEnumerable<ServiceInstance>> GetServiceInstancesRestImplAsync(string virtualSiteId, string serviceType = null, string binding = null, string interfaceType = null, int? version = null, CancellationToken cancellationToken = default)
        {
            // Same flow as the gRPC lookup, but with the REST request and reply types and _client.
            var beginTime = DateTime.UtcNow;
            StringBuilder sb = new StringBuilder();
            // Endpoint name built as in the gRPC path; a fully unspecified query is *:*:*:*.
            sb.AppendFormat(CultureInfo.InvariantCulture, "{0}:{1}:{2}:{3}", serviceType ?? "*", binding ?? "*", interfaceType ?? "*", version?.ToString(CultureInfo.InvariantCulture) ?? "*");
            var endpointRequest = new QueryServiceInstanceByEndpointRequestV1()
                                  {
                                      EndpointName = sb.ToString(),
                                      ServiceRegistryId = virtualSiteId
                                  };
            // The REST query, like the gRPC one, swallows its exceptions and returns null, which
            // converts to an empty list.
            var newlyCachedInstances = ConvertToServiceInstancesRestImpl(await QueryServiceInstanceByEndpointRestImplAsync(virtualSiteId, endpointRequest, cancellationToken).ConfigureAwait(false));
            var count = newlyCachedInstances.Count.ToString(CultureInfo.InvariantCulture);
            var completionTime = DateTime.UtcNow - beginTime;

            // Merge and fallback rules match the gRPC path: new results are merged into the cache
            // and returned, while an empty result returns the whole cache instead.
            if (newlyCachedInstances.Count > 0)
            {
                // Existing entries come first in the Union, and the setter resets the cache age
                // for everything held.
                CachedServiceInstances = CachedServiceInstances.Union(newlyCachedInstances).ToList();

                // The template is filled positionally; its ten placeholders must stay aligned with
                // the ten arguments that follow.
                var basicLogMessage = "ServiceRegistryDiscovery endpoints: ServiceName: {0}, Uri: {1}, VirtualSiteId: {2}, EndpointServiceType: {3}, EndpointBinding: {4}, EndpointInterfaceType: {5}, EndpointVersion: {6}, EndpointName: {7}, EndpointsCount: {8}, CompletionTimeInSec: {9}";
                StaticLogHelper<StaticFmaLogBuilder>.TraceMsg(basicLogMessage,
                                                              ProcessName, Settings.Uri, virtualSiteId, serviceType,
                                                              binding, interfaceType, version?.ToString(CultureInfo.InvariantCulture),
                                                              endpointRequest.EndpointName, count,
                                                              completionTime.Seconds.ToString(CultureInfo.InvariantCulture)
                    );
            }
            else
            {
                // Falls back to everything cached by this object, which may be empty after expiry.
                newlyCachedInstances = CachedServiceInstances;
                count = newlyCachedInstances.Count.ToString(CultureInfo.InvariantCulture);
                if (newlyCachedInstances.Count > 0)
                {
                    TraceModule<SplunkTraceModuleInstaller>.TraceWarning(
                        new TC
                        {
                            "*Event",
                            { "Uri", Settings.Uri.ToString() },
                            { "ProcessName", ProcessName },
                            { "VirtualSiteId", virtualSiteId },
                            { "EndpointName", endpointRequest.EndpointName },
                            { "EndpointsCount", count },
                            { "CompletionTimeInSec", completionTime.Seconds.ToString(CultureInfo.InvariantCulture) }
                        },
                        "Failed to discover endpoints from ServiceRegistry; return cached endpoints");
                }
                else
                {
                    TraceModule<SplunkTraceModuleInstaller>.TraceError(
                        new TC
                        {
                            "*Event",
                            { "Uri", Settings.Uri.ToString() },
                            { "ProcessName", ProcessName },
                            { "VirtualSiteId", virtualSiteId },
                            { "EndpointName", endpointRequest.EndpointName },
                            { "EndpointsCount", count },
                            { "CompletionTimeInSec", completionTime.Seconds.ToString(CultureInfo.InvariantCulture) }
                        },
                        "Failed to discover endpoints from ServiceRegistry; cache empty or expired");
                }
            }

            // Set at the first non-empty result, new or cached, and never cleared.
            if (!Initialized && newlyCachedInstances.Count > 0)
            {
                Initialized = true;
                StaticLogHelper<StaticFmaLogBuilder>.TraceMsg("ServiceRegistryDiscovery is initialized for ServiceName: {0}, Uri: {1}, VirtualSiteId: {2}",
                                                              ProcessName, Settings.Uri, virtualSiteId);
            }

            return newlyCachedInstances;
        }

        /// <summary>
        /// Convert a <see cref="QueryServiceInstanceByEndpointReplyV1"/> to a list of <see cref="ServiceInstance"/>.
        /// </summary>
        /// <param name="serviceInstancesReply"></param>
        /// <returns></returns>
        private static IList<ServiceInstance> ConvertToServiceInstancesRestImpl(QueryServiceInstanceByEndpointReplyV1 serviceInstancesReply)
        {
            // A null reply from a failed REST query gives an empty list.
            var newlyCachedServiceInstances = new List<ServiceInstance>();
            if (serviceInstancesReply is { })
            {
                foreach (var serviceInstance in serviceInstancesReply.InstanceInfos)
                {
                    // Tag lookup matches the gRPC converter: first match per key, null when
                    // absent.
                    var serviceAccount = serviceInstance.Info.Tags.FirstOrDefault(tag => tag?.Key == "ServiceAccount")?.Value;
                    var serviceAccountSid = serviceInstance.Info.Tags.FirstOrDefault(tag => tag?.Key == "ServiceAccountSid")?.Value;
                    var serviceGroupName = serviceInstance.Info.Tags.FirstOrDefault(tag => tag?.Key == "ServiceGroupName")?.Value;
                    var serviceGroupUid = serviceInstance.Info.Tags.FirstOrDefault(tag => tag?.Key == "ServiceGroupUid")?.Value;
                    var mode = serviceInstance.Info.Tags.FirstOrDefault(tag => tag?.Key == "ServiceHostingMode")?.Value;
                    var version = serviceInstance.Info.Tags.FirstOrDefault(tag => tag?.Key == "ServiceVersion")?.Value;
                    var containerName = serviceInstance.Info.Tags.FirstOrDefault(tag => tag?.Key == "ContainerId")?.Value;

                    List<ServiceInstance> instances = new List<ServiceInstance>(serviceInstance.Info.Endpoints.Count);
                    foreach (var endpoint in serviceInstance.Info.Endpoints)
                    {
                        var builder = new UriBuilder()
                        {
                            Host = serviceInstance.Info.HostName,
                            Path = endpoint.RelativeUri,
                            Port = endpoint.Port,
                            Scheme = endpoint.Protocol
                        };

                        // Because the name is split on every ':', a colon inside any part adds
                        // tokens and makes the name fail the four-part check below.
                        var tokens = endpoint.EndpointName.Split(new[] {':'});
                        int tempversion;
                        // Example: X:net.tcp:IX:* fails int.TryParse, so it is logged at
                        // information level and skipped.
                        if (tokens.Length != 4 || !int.TryParse(tokens[3], out tempversion))
                        {
                            TraceModule<SplunkTraceModuleInstaller>.TraceInformation(
                                new TC
                                {
                                    "*Event",
                                    { "ProcessName", ProcessName },
                                    { "EndpointName", endpoint.EndpointName }
                                },
                                "Failed to read endpoints");
                        }
                        else
                        {
                            // Built field by field as in the gRPC converter; GUID tags that are
                            // non-empty but malformed throw out of this method.
                            var instance = new ServiceInstance
                            {
                                Address = builder.Uri.AbsoluteUri,
                                Binding = tokens[1],
                                InterfaceType = tokens[2],
                                Metadata = null,
                                MetadataMap = new Dictionary<string, string>{{"ServiceDiscoveryType", "ServiceRegistryDiscovery"}},
                                ServiceAccount = serviceAccount,
                                ServiceAccountSid = serviceAccountSid,
                                ServiceGroupName = serviceGroupName,
                                ServiceGroupUid = !String.IsNullOrEmpty(serviceGroupUid) ? Guid.Parse(serviceGroupUid) : Guid.Empty,
                                ServiceInstanceUid = !String.IsNullOrEmpty(serviceInstance.InstanceId) ? Guid.Parse(serviceInstance.InstanceId) : Guid.Empty,
                                ServiceType = tokens[0],
                                Version = tempversion
                            };
                            if (!String.IsNullOrEmpty(mode))
                            {
                                instance.MetadataMap["ServiceHostingMode"] = mode;
                            }
                            if (!String.IsNullOrEmpty(containerName))
                            {
                                instance.MetadataMap["ContainerId"] = containerName;
                            }
                            if (!String.IsNullOrEmpty(version))
                            {
                                instance.MetadataMap["ServiceVersion"] = version;
                            }
                            instances.Add(instance);
                        }
                    }
                    // An endpoint equal to one from an earlier instance in the reply is not added
                    // twice.
                    newlyCachedServiceInstances = newlyCachedServiceInstances.Union(instances).ToList();
                }
            }
            return newlyCachedServiceInstances;
        }

        /// <summary>
        /// Get a list of all the endpoints that the Service Registry has for the specified endpoint query, in an asynchronous call via Http.
        /// </summary>
        /// <param name="virtualSiteId"></param>
        /// <param name="endpointRequest"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        private async Task<QueryServiceInstanceByEndpointReplyV1> QueryServiceInstanceByEndpointRestImplAsync(string virtualSiteId, QueryServiceInstanceByEndpointRequestV1 endpointRequest, CancellationToken cancellationToken = default)
        {
            // Null unless the REST call completes.
            QueryServiceInstanceByEndpointReplyV1 reply = null;
            var beginTime = DateTime.UtcNow;
            bool success = false;
            try
            {
                StaticLogHelper<StaticFmaLogBuilder>.TraceMsg("ServiceRegistryDiscovery.QueryServiceInstanceByEndpointAsync task started for Uri={0}, ServiceName={1}, VirtualSiteId={2}, EndpointName={3}",
                                                              Settings.Uri.ToString(), ProcessName, virtualSiteId, endpointRequest.EndpointName);
                // The site id is passed both as a call argument and inside the request as
                // ServiceRegistryId.
                reply = await _client.QueryServiceInstanceByEndpointAsync(virtualSiteId, endpointRequest, cancellationToken: cancellationToken).ConfigureAwait(false);
                // Marks completion for the message in the finally block.
                success = true;
            }
            catch (OperationCanceledException ex)
            {
                // Cancellation is logged as a structured event and swallowed; unlike the gRPC
                // path, no separate FMA error line is written.
                var completionTime = DateTime.UtcNow - beginTime;
                TraceModule<SplunkTraceModuleInstaller>.TraceError(
                    new TC
                    {
                        "*Event",
                        { "Uri", Settings.Uri.ToString() },
                        { "ProcessName", ProcessName },
                        { "VirtualSiteId", virtualSiteId },
                        { "EndpointName", endpointRequest.EndpointName },
                        { "CompletionTimeInSec", completionTime.Seconds.ToString(CultureInfo.InvariantCulture) },
                        { "CompletionTimeInMilliSecs", completionTime.TotalMilliseconds.ToString(CultureInfo.InvariantCulture) },
                        { "Exception", ex.Message }
                    },
                    "Canceled query to ServiceRegistry; OperationCanceledException thrown");
            }
            catch (Exception e)
            {
                var completionTime = DateTime.UtcNow - beginTime;
                // Same status code choice as the gRPC path: registry client status code when
                // available, otherwise HResult.
                var statusCode = e is ServiceRegistryClientException serviceRegistryException
                                 ? serviceRegistryException.StatusCode.ToString(CultureInfo.InvariantCulture)
                                 : e.HResult.ToString(CultureInfo.InvariantCulture);
                TraceModule<SplunkTraceModuleInstaller>.TraceError(
                    new TC
                    {
                        "*Event",
                        { "Uri", Settings.Uri.ToString() },
                        { "ProcessName", ProcessName },
                        { "VirtualSiteId", virtualSiteId },
                        { "StatusCode", statusCode },
                        { "EndpointName", endpointRequest.EndpointName },
                        { "CompletionTimeInSec", completionTime.Seconds.ToString(CultureInfo.InvariantCulture) },
                        { "CompletionTimeInMilliSecs", completionTime.TotalMilliseconds.ToString(CultureInfo.InvariantCulture) },
                        { "Exception", e.Message }
                    },
                    "Failed query to ServiceRegistry; exception thrown");
            }
            finally
            {
                // The elapsed time here covers only the REST call and its logging, not the
                // conversion done by the caller.
                var completionTime = DateTime.UtcNow - beginTime;
                StaticLogHelper<StaticFmaLogBuilder>.TraceMsg("ServiceRegistryDiscovery.QueryServiceInstanceByEndpointAsync task {0} in {1}ms for Uri={2}, ServiceName={3}, VirtualSiteId={4}, EndpointName={5}", success ? "finished" : "was cancelled", completionTime.TotalMilliseconds, Settings.Uri.ToString(), ProcessName, virtualSiteId, endpointRequest.EndpointName);
            }
            // Null after any caught exception.
            return reply;
        }

        /// <summary>
        /// Method to dispose the resources used by this instance
        /// </summary>
        /// <param name="disposing">Indicates the method is called from Dispose.</param>
        private void Dispose(bool disposing)
        {
            // After the first call _disposed is true and later calls do nothing.
            if (!_disposed)
            {
                if (disposing)
                {
                    // Only one of _client and _channel is non-null, depending on the transport
                    // chosen in the constructor.
                    _client?.Dispose();
                    // Blocks until the channel's asynchronous shutdown completes.
                    _channel?.ShutdownAsync().GetAwaiter().GetResult();
                }

                // Set even when disposing is false, though that path releases nothing.
                _disposed = true;
            }
        }
    }
}
