/*
 * Reads virtual site assignments for a service pool from a remote registry and turns them into
 * either identifier lists or descriptor objects for a service. Each public call builds a fresh
 * signed registry client, asks for the pool's desired state per site, and traces the outcome.
 * VirtualSites then keeps only the sites whose desired state is active and fetches their details
 * in a second request. It builds a descriptor only for each site that reports OK and carries both
 * a database identifier and service key parameters. Failures are traced rather than thrown: the id
 * query can yield null, while the descriptor query yields an empty list.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.Linq;
using Obrotro.Diagnostics.Tracing;
using Obrotro.Fma.Sdk.Utilities.Logging;
using Obrotro.Fma.Sdk.ServiceCommon.Logging;
using Obrotro.Fma.Sdk.ServiceCommon.Settings;
using Obrotro.Fma.Sdk.ServiceCommon.VirtualSite;
using Obrotro.Xaxd.Authentication.Profiles;
using Obrotro.Xaxd.Cloud.VirtualSiteRegistry;
using Obrotro.Xaxd.Signer.Client;
using Obrotro.Fma.Sdk.Utilities;

namespace Obrotro.Fma.Sdk.ServiceCommon.VirtualSiteProvider
{
    /// <summary>
    ///     "Cloud" provider used to obtain Virtual Sites from Virtual Site Registry.
    /// </summary>
    public sealed class CloudVirtualSiteProvider : IVirtualSiteProvider
    {
        /// <summary>
        /// Registry settings are captured once at construction, and every call reads the pool id
        /// and endpoint from this same object.
        /// </summary>
        private readonly VirtualSiteRegistrySettings _virtualSiteRegistrySettings;
        /// <summary>
        /// May be null; GetClient then falls back to NullRequestSigner instead of building an
        /// authentication profile from these settings.
        /// </summary>
        private readonly ObviNexTrustSettings _obviNexTrustSettings;
        /// <summary>
        /// VirtualSites queries desired states for this service and looks up its entry inside each
        /// site's service list; VirtualSiteIds ignores this field and uses its own argument.
        /// </summary>
        private readonly string _serviceName;

        /// <summary>
        ///     Creates an instance of the CloudVirtualSiteProvider service.
        /// </summary>
        /// <param name="serviceName"> Name of the service defined in Service.yaml </param>
        public CloudVirtualSiteProvider(string serviceName)
        {
            _virtualSiteRegistrySettings = VirtualSiteRegistrySettings.Get();
            _obviNexTrustSettings = ObviNexTrustSettings.Get(null);
            _serviceName = serviceName;
        }

        /// <summary>
        ///     Event raised when finding different set of sites during polling for sites
        /// </summary>
        public event EventHandler<VirtualSiteProviderEventArgs> VirtualSitesChanged;

        /// <summary>
        /// Returns a list of virtual site ids for a given service
        /// </summary>
        /// <param name="svcName">Name of the service defined in Service.yaml</param>
        /// <returns>Virtual site Ids</returns>
        public IReadOnlyCollection<string> VirtualSiteIds(string svcName)
        {
            // Stays null unless the reply carries a site list, so a null reply, a null list or any
            // exception makes the method return null rather than an empty collection; callers must
            // handle both.
            List<string> vsids = null;
            try
            {
                // A new client is built for each call and disposed when the method's scope ends.
                using var client = GetClient();
                // Desired states are fetched without filtering by state, so the ids and count
                // cover active and inactive sites alike.
                GetVirtualSiteServiceStatusByServicePoolReplyV1 virtualSitesServiceStatusByServicePool = client.GetVirtualSiteServiceDesiredStatesByServicePool(_virtualSiteRegistrySettings.ServicePoolId, svcName, null);
                if (virtualSitesServiceStatusByServicePool != null)
                {
                    if (virtualSitesServiceStatusByServicePool.VirtualSites != null)
                    {
                        vsids = virtualSitesServiceStatusByServicePool.VirtualSites.ToArray().Select(vs => vs.VirtualSiteId.ToString(CultureInfo.InvariantCulture)).ToList();
                    }

                    // The count field falls back to "0" when the reply had no site list.
                    TraceModule<SplunkTraceModuleInstaller>.TraceInformation(new TC
                        {
                            "*Event",
                            { "ServiceName", svcName },
                            { "ServicePoolId", _virtualSiteRegistrySettings.ServicePoolId },
                            { "NumberOfVirtualSites", vsids?.Count.ToString(CultureInfo.InvariantCulture) ?? "0" },
                            { "VirtualSiteProviderType", "VirtualSiteRegistry" }
                        }, "Virtual Sites reported by CloudVirtualSiteProvider");
                }
                else
                {
                    TraceModule<SplunkTraceModuleInstaller>.TraceError(new TC
                        {
                            "*Event",
                            { "ServiceName", svcName },
                            { "ServicePoolId", _virtualSiteRegistrySettings.ServicePoolId },
                            { "NumberOfVirtualSites", "0" },
                            { "VirtualSiteProviderType", "VirtualSiteRegistry" }
                        }, "GetVirtualSiteServiceDesiredStatesByServicePool returned null");
                }
            }
            catch (Exception e)
            {
                // Only the exception message is traced, not the stack; the exception is swallowed
                // and the method goes on to return null.
                TraceModule<SplunkTraceModuleInstaller>.TraceError(new TC
                    {
                        "*Event",
                        { "ServiceName", svcName },
                        { "ServicePoolId", _virtualSiteRegistrySettings.ServicePoolId },
                        { "Exception", e.Message },
                        { "NumberOfVirtualSites", "0" },
                        { "VirtualSiteProviderType", "VirtualSiteRegistry" }
                    }, "GetVirtualSiteServiceDesiredStatesByServicePool threw an exception");
            }

            return vsids;
        }

        /// <summary>
        ///     Returns a list of active virtual sites with a database connections
        /// </summary>
        /// <returns></returns>
        public IReadOnlyCollection<IVirtualSiteDescriptor> VirtualSites()
        {
            List<IVirtualSiteDescriptor> virtualSites = null;
            try
            {
            using var client = GetClient();
            // A null reply or null site list throws here and lands in the catch below like any
            // other exception, so every failure path ends in an empty list at the return.
            VirtualSiteServiceStatusV1[] virtualSitesServiceStatusByServicePool =
                client.GetVirtualSiteServiceDesiredStatesByServicePool(_virtualSiteRegistrySettings.ServicePoolId,
                    _serviceName, null).VirtualSites.ToArray();

            // The helper makes its second registry request through this same client, so it must
            // run inside the using scope before the client is disposed.
            virtualSites = GetVirtualSiteDescriptors(client, virtualSitesServiceStatusByServicePool);

            TraceModule<SplunkTraceModuleInstaller>.TraceInformation(new TC
                {
                    "*Event",
                    { "ServiceName", _serviceName },
                    { "ServicePoolId", _virtualSiteRegistrySettings.ServicePoolId },
                    { "NumberOfVirtualSites", virtualSites?.Count.ToString(CultureInfo.InvariantCulture) ?? "0" },
                    { "VirtualSiteProviderType", "VirtualSiteRegistry" }
                }, "Virtual Sites reported by CloudVirtualSiteProvider");
            }
            catch (Exception e)
            {
                TraceModule<SplunkTraceModuleInstaller>.TraceError(new TC
                    {
                        "*Event",
                        { "ServiceName", _serviceName },
                        { "ServicePoolId", _virtualSiteRegistrySettings.ServicePoolId },
                        { "Exception", e.Message },
                        { "NumberOfVirtualSites", "0" },
                        { "VirtualSiteProviderType", "VirtualSiteRegistry" }
                    }, "GetVirtualSiteServiceDesiredStatesByServicePool threw an exception");
            }
            // Unlike VirtualSiteIds, callers never get null here; to them a failure looks the same
            // as a pool with no usable sites.
            return virtualSites ?? new List<IVirtualSiteDescriptor>();
        }

        /// <summary>
        /// Builds a new registry client from the captured settings; the caller owns and disposes
        /// it. The client name is the current process name. With trust settings present, requests
        /// are signed with an in-memory profile copied from them; otherwise a NullRequestSigner is
        /// used.
        /// </summary>
        private Client GetClient()
        {
            var config = new VirtualSiteRegistryClientConfiguration
            {
                BaseAddress = _virtualSiteRegistrySettings.Uri,
                ClientName = Process.GetCurrentProcess().ProcessName,
                RequestSigner = _obviNexTrustSettings != null
                    ? new ObviNexRequestSigner(new ObviNexAuthenticationProfile
                    {
                        ServiceKey = _obviNexTrustSettings.ServiceKey,
                        ServiceName = _obviNexTrustSettings.ServiceName,
                        InstanceId = _obviNexTrustSettings.InstanceId,
                        CustomerId = _obviNexTrustSettings.CustomerId,
                        InMemoryOnly = true
                    })
                    : new NullRequestSigner()
            };
            return new Client(config);
        }

        /// <summary>
        /// Turns desired-state entries into descriptors in three stages: split by desired state,
        /// fetch details for the active ids in one request, then validate each returned site. The
        /// status array is consulted again at the end to copy each site's Etag, so it must be the
        /// same array the ids came from.
        /// </summary>
        private List<IVirtualSiteDescriptor> GetVirtualSiteDescriptors(Client client,
            VirtualSiteServiceStatusV1[] virtualSitesServiceStatusByServicePool)
        {
            List<IVirtualSiteDescriptor> virtualSiteDescriptors = new List<IVirtualSiteDescriptor>();
            // Null input yields an empty list without contacting the registry.
            if (virtualSitesServiceStatusByServicePool == null)
            {
                StaticLogHelper<StaticFmaLogBuilder>.TraceMsg("CloudVirtualSiteProvider.GetVirtualSiteDescriptors: empty input virtual sites array");
                return virtualSiteDescriptors;
            }

            // Example: statuses [A active, B inactive] give expectedVs [A] and receivedVs [B]; B
            // gets one warning below and only A is requested.
            string[] expectedVs = virtualSitesServiceStatusByServicePool
                    .Where(vsServiceStatus => vsServiceStatus.DesiredState == ServiceStatus.SERVICE_STATUS_ACTIVE)
                    .Select(vs => vs.VirtualSiteId).ToArray();
            string[] receivedVs = virtualSitesServiceStatusByServicePool
                    .Where(vsServiceStatus => vsServiceStatus.DesiredState != ServiceStatus.SERVICE_STATUS_ACTIVE)
                    .Select(vs => vs.VirtualSiteId).ToArray();
            foreach (var vsId in receivedVs)
            {
                TraceModule<SplunkTraceModuleInstaller>.TraceWarning(new TC
                    {
                        "*Event",
                        { "ServiceName", _serviceName },
                        { "ServicePoolId", _virtualSiteRegistrySettings.ServicePoolId },
                        { "VirtualSiteProviderType", "VirtualSiteRegistry" },
                        { "VirtualSiteId", vsId }
                    }, "Virtual site inactive");
            }

            var request = new GetVirtualSitesRequestV1();
            // With no active sites the request is still sent with an empty id list, and the reply
            // check below decides the outcome.
            List<string> selectedVs = expectedVs.Select(site => site).ToList();
            request.VirtualSiteIds = selectedVs;

            //Calls VirtualSite service's get virtualsite api for the active virtual sites.
            GetVirtualSitesReplyV1 virtualSitesWithStatus = null;
            try
            {
                // A failure here is traced and leaves the reply null, which the next check turns
                // into an empty result.
                virtualSitesWithStatus = client.GetVirtualSites(request, null);
            }
            catch (Exception e)
            {
                TraceModule<SplunkTraceModuleInstaller>.TraceError(new TC
                    {
                        "*Event",
                        { "ServiceName", _serviceName },
                        { "ServicePoolId", _virtualSiteRegistrySettings.ServicePoolId },
                        { "Exception", e.Message },
                        { "VirtualSiteProviderType", "VirtualSiteRegistry" }
                    }, "GetVirtualSites threw an exception");
            }

            // Covers both a failed call and a reply with no sites; either way no descriptor is
            // built and an empty list is returned.
            if (virtualSitesWithStatus?.VirtualSites == null || !virtualSitesWithStatus.VirtualSites.Any())
            {
                TraceModule<SplunkTraceModuleInstaller>.TraceError(new TC
                    {
                        "*Event",
                        { "ServiceName", _serviceName },
                        { "ServicePoolId", _virtualSiteRegistrySettings.ServicePoolId },
                        { "VirtualSiteProviderType", "VirtualSiteRegistry" }
                    }, "GetVirtualSites failed to retrieve virtual sites");
                return virtualSiteDescriptors;
            }

            // Reply entries are keyed by site id; each one either becomes a descriptor or is
            // traced and skipped, so one incomplete site does not drop the others.
            foreach (var vs in virtualSitesWithStatus.VirtualSites)
            {
                string virtualSiteId = vs.Key;
                // Nullable; a null status fails the OK check below, leaves the connection string
                // null and gets the site skipped as missing its database, with an empty
                // ServiceStatus field in the traces.
                StatusCode? serviceStatus = vs.Value.StatusCode;
                var vsInfo = vs.Value.VirtualSite;
                string primaryConnectionString = null;
                ServiceKeyParametersV1 serviceKeyParameters = null;
                Dictionary<string, string> peerKeys = null;

                TraceModule<SplunkTraceModuleInstaller>.TraceInformation(new TC
                    {
                        "*Event",
                        { "ServiceName", _serviceName },
                        { "ServicePoolId", _virtualSiteRegistrySettings.ServicePoolId },
                        { "ServiceStatus", serviceStatus.ToString() },
                        { "VirtualSiteId", virtualSiteId },
                        { "VirtualSiteProviderType", "VirtualSiteRegistry" }
                    }, "Retrieved Virtual Site from VirtualSite service");

                // Only OK sites get their fields filled; any other status reaches the checks below
                // with all values null and is skipped under the database error.
                if (serviceStatus == StatusCode.STATUS_CODE_OK)
                {
                    // FirstOrDefault() gives null when the site lists no service with this name, so
                    // the site is traced and skipped below. Any throw in this loop escapes
                    // GetVirtualSiteDescriptors and empties the whole result in VirtualSites.
                    ServiceInfoV1 serviceInfo = vsInfo.Services.FirstOrDefault(svc => svc.Name == _serviceName);
                    serviceKeyParameters = serviceInfo?.ServiceKeyParams;
                    var secondaryDbConnectionStrings = serviceInfo?.DatabaseIdentifier;
                    // The first database identifier becomes the primary connection string; for
                    // example ["db1","db2"] gives "db1" and also triggers the warning below, while
                    // a single entry gives it silently.
                    if (secondaryDbConnectionStrings != null && secondaryDbConnectionStrings.Count != 0)
                    {
                        primaryConnectionString = secondaryDbConnectionStrings.FirstOrDefault();
                    }

                    if (secondaryDbConnectionStrings != null && secondaryDbConnectionStrings.Count >= 2)
                    {
                        TraceModule<SplunkTraceModuleInstaller>.TraceWarning(new TC
                            {
                                "*Event",
                                { "ServiceName", _serviceName },
                                { "ServicePoolId", _virtualSiteRegistrySettings.ServicePoolId },
                                { "ServiceStatus", serviceStatus.ToString() },
                                { "VirtualSiteId", virtualSiteId },
                                { "VirtualSiteProviderType", "VirtualSiteRegistry" }
                            }, "Unexpected secondary connection string will be ignored");
                    }

                    // Maps each peer key's Guid to its Key; when two entries share a Guid the
                    // later one wins.
                    if (!(serviceInfo?.PeerKeys is null))
                    {
                        peerKeys = new Dictionary<string, string>();
                        foreach (PeerKeyV1 peerKey in serviceInfo.PeerKeys)
                        {
                            peerKeys[peerKey.Guid] = peerKey.Key;
                        }
                    }

                    if (serviceInfo?.PeerKeys != null)
                    {
                        peerKeys = new Dictionary<string, string>();
                        foreach (PeerKeyV1 peerKey in serviceInfo.PeerKeys)
                        {
                            peerKeys[peerKey.Guid] = peerKey.Key;
                        }
                    }
                }

                // Checks run in order, so a site lacking both values is reported only for the
                // missing database.
                if (primaryConnectionString == null)
                {
                    TraceModule<SplunkTraceModuleInstaller>.TraceError(new TC
                        {
                            "*Event",
                            { "VirtualSiteId", virtualSiteId },
                            { "ServiceName", _serviceName },
                            { "ServicePoolId", _virtualSiteRegistrySettings.ServicePoolId },
                            { "ServiceStatus", serviceStatus.ToString() },
                            { "VirtualSiteProviderType", "VirtualSiteRegistry" }
                        }, "Failed to load primary site DB for Virtual site. Skip virtual site");
                }
                else if (serviceKeyParameters == null)
                {
                    TraceModule<SplunkTraceModuleInstaller>.TraceError(new TC
                        {
                            "*Event",
                            { "VirtualSiteId", virtualSiteId },
                            { "ServiceName", _serviceName },
                            { "ServicePoolId", _virtualSiteRegistrySettings.ServicePoolId },
                            { "ServiceStatus", serviceStatus.ToString() },
                            { "VirtualSiteProviderType", "VirtualSiteRegistry" }
                        }, "ServiceKeyParameters not specified for virtual site. Skip virtual site");
                }
                else
                {
                    // The Etag comes from the desired-state entry with the same id; First throws
                    // if the reply holds an id absent from that array.
                    string etag = virtualSitesServiceStatusByServicePool
                        .First(vsServiceStatus => vsServiceStatus.VirtualSiteId == virtualSiteId)
                        .Etag;
                    // Blank or whitespace Etags are passed on as null, so the descriptor never
                    // holds an empty Etag.
                    if (string.IsNullOrWhiteSpace(etag))
                    {
                        etag = null;
                    }

                    string encryptedConnectionJwt = string.Empty;

                    // Guid.Parse requires the site id in GUID form; the last two constructor
                    // arguments are always null here.
                    var virtualSite =
                        new VirtualSiteDescriptor(Guid.Parse(virtualSiteId), primaryConnectionString,
                            serviceKeyParameters.ServiceKey, serviceKeyParameters.InstanceId, _serviceName,
                            serviceKeyParameters.CustomerId, peerKeys, etag, encryptedConnectionJwt, null, null);
                    virtualSiteDescriptors.Add(virtualSite);
                }
            }

            return virtualSiteDescriptors;
        }
    }
}
