namespace Obrotro.Fma.Sdk.ServiceCommon.VirtualSiteManager
{
    using Obrotro.Fma.Sdk.InterServiceManager;
    using Obrotro.Fma.Sdk.ServiceCommon.Ism;
    using Obrotro.Fma.Sdk.ServiceCommon.VirtualSite;
    using Obrotro.Fma.Sdk.ServiceCommon.VirtualSiteProvider;
    using Obrotro.Fma.Sdk.Utilities;
    using Obrotro.Fma.Sdk.Utilities.Logging;
    using Obrotro.Xaxd.Authentication.AspNet.ObviNex;
    using Obrotro.Xaxd.Authentication.AspNet.Core;
    using Obrotro.Xaxd.Authentication.Core;
    using Obrotro.Xaxd.Authentication.EvleVia;
    using Obrotro.Xaxd.DistributedTracing;
    using Obrotro.Xaxd.Tenancy.Interfaces;
    using Microsoft.Win32;
    using Newtonsoft.Json;
    using Newtonsoft.Json.Linq;
    using System;
    using System.Collections.Concurrent;
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;
    using System.Linq;
    using System.Net.Http;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Threading;

    /// <summary>
    /// Manages one or more virtual sites.
    /// </summary>
    public sealed class VirtualSiteManagerImpl : IVirtualSiteManager
    {
        /// <summary>
        /// Registry setting name for the virtual site refresh interval in minutes.
        /// </summary>
        public const string VsRefreshInMinutesValue = "VsRefreshInMinutes";

        /// <summary>
        /// Default virtual site refresh interval.
        /// </summary>
        public const int VsRefreshInMinutesDefault = 5;

        /// <summary>
        /// Computer sid used as a seed to make names of invalidation queues unique.
        /// </summary>
        private string ComputerSid;

        /// <summary>
        /// Virtual site provider used to gather all virtual sites.
        /// </summary>
        private IVirtualSiteProvider VirtualSiteProvider;

        /// <summary>
        /// Host which starts and stops virtual site contexts.
        /// </summary>
        private IVirtualSiteHost VirtualSiteHost;

        /// <summary>
        /// Service name set on initialize.
        /// </summary>
        private string svcName;

        /// <summary>
        /// Virtual site refresh interval in minutes.
        /// </summary>
        private int vsRefreshInMinutes = VsRefreshInMinutesDefault;

        /// <summary>
        /// Timer which drives the refresh of virtual site state.
        /// </summary>
        private Timer timer;

        /// <summary>
        /// Stores whether ManageVirtualSite is in progress.
        /// </summary>
        private long manageVirtualSitesInProgress;

        private readonly MultiTenantCwcSettings multiTenantCwcSettings = new MultiTenantCwcSettings();

        /// <summary>
        /// Thread safe dictionary of virtual site contexts - keyed by virtual site id.
        /// </summary>
        private readonly ConcurrentDictionary<Guid, VirtualSiteContext> virtualSiteContexts = new ConcurrentDictionary<Guid, VirtualSiteContext>();

        /// <summary>
        /// Fma log instance.
        /// </summary>
        private IFmaLog fmaLog = Loggers.Base;

        /// <summary>
        /// Semaphore for start up and tear down of VirtualSiteManager.
        /// </summary>
        private readonly object stateLock = new object();

        /// <summary>
        /// Name of this process (with extension, but lower cased if on Windows),
        /// as returned by Process.ProcessName. This is used to select the app.config section
        /// with the settings for this process.
        /// </summary>
        private readonly string processName = System.Diagnostics.Process.GetCurrentProcess().ProcessName;

        /// <summary>
        /// Record the current VirtualSiteManager state. When configured or started the write is protected with a lock.
        /// Sensors need to read the state. 
        /// </summary>
        private VirtualSiteManagerState state;

        /// <summary>
        /// Initializes a new instance of the <see cref="VirtualSiteManagerImpl"/> class.
        /// </summary>
        /// <param name="computerSid"> The computer sid used as a seed to make names of invalidation queues unique.</param>
        /// <param name="serviceName">The service name of the VSM</param>
        /// <param name="virtualSiteHost">A factory to create VirtualSiteContext instances.</param>
        /// <param name="virtualSiteProvider">Virtual site provider to be used to gather all virtual sites. </param>
        /// <param name="log">Fma logging object.</param>
        public VirtualSiteManagerImpl(string computerSid, string serviceName, IVirtualSiteHost virtualSiteHost, IVirtualSiteProvider virtualSiteProvider, IFmaLog log)
        {
            try
            {
                log.ToSplunk().TraceMsg("VirtualSiteManager.Initialize: Starting");
                this.InitializeInternal(computerSid, serviceName, virtualSiteHost, virtualSiteProvider, log);
            }
            catch (Exception e)
            {
                log.ToSplunk().TraceErr("VirtualSiteManager.Initialize: Failed to initialize VirtualSiteManager: {0}", e);
                throw;
            }
        }

        /// <summary>
        /// Gets or sets the name of the service, which maps to a HKLM registry key holding
        /// configuration for this process, when running on Windows. This is set on initialize
        /// or start.
        /// </summary>
        public string ServiceName
        {
            // Falls back to the process name when no service name was given, including when null
            // was passed to the constructor.
            get => this.svcName ?? this.processName;
            set => this.svcName = value;
        }

        /// <summary>
        /// Gets a value indicating whether the VirtualSiteManager is in use. The start method must be called after Initialize.
        /// </summary>
        public bool InUse => this.state == VirtualSiteManagerState.Started || this.state == VirtualSiteManagerState.Starting;

        /// <summary>
        /// Gets a value indicating whether the VirtualSiteManager has been initialized.
        /// </summary>
        public bool Initialized => this.state >= VirtualSiteManagerState.Configured;

        /// <summary>
        /// Gets a value indicating whether using Single abstract siteId. The start method must be called after Initialize.
        /// </summary>
        public bool UsingSingleAbstractSiteId { get; private set; }

        /// <summary>
        /// Starts the virtual sites.
        /// </summary>
        public void Start()
        {
            try
            {
                VirtualSiteContext.Log.ToSplunk().TraceEntryExit("VirtualSiteManager.Start enter");
                lock (this.stateLock)
                {
                    // Start is only valid straight after construction; calling it again once
                    // Started, or after Closedown, throws.
                    if (this.state != VirtualSiteManagerState.Configured)
                    {
                        var msg = $"VirtualSiteManager.Start: wrong state: {this.state}";
                        this.fmaLog.ToSplunk().TraceErr("VirtualSiteManager.Start: Failed as it is not yet Initialized.");
                        throw new InvalidOperationException(msg);
                    }

                    this.UsingSingleAbstractSiteId = true;

                    // Windows platform specific code
                    if (RuntimeInformation.IsOSPlatform(OSPlatform.Windows))
                    {
                        using (RegistryKey serviceKey = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Obrotro\Config\ServiceRegistry"))
                        {
                            if (serviceKey != null)
                            {
                                // The registry value must be a DWORD; the cast throws if it is
                                // stored as any other type, which fails Start. Without the key the
                                // default of 5 minutes applies.
                                this.vsRefreshInMinutes = (int)serviceKey.GetValue(VsRefreshInMinutesValue, VsRefreshInMinutesDefault);
                            }
                        }
                    }

                    // Any earlier timer is disposed before the first pass so a tick cannot run
                    // alongside the synchronous pass below.
                    this.timer?.Dispose();

                    // The first pass runs on the calling thread under the state lock, so Start
                    // returns only after the initial sites are created. Its exceptions propagate
                    // and leave the state as Configured.
                    this.ManageVirtualSites();

                    this.timer = this.CreateVirtualSitesRefreshTimer(this.vsRefreshInMinutes);

                    // The state becomes Started only after the timer exists. Until then,
                    // GetVirtualSiteContext rejects requests that carry no site id.
                    this.state = VirtualSiteManagerState.Started;
                }
            }
            finally
            {
                VirtualSiteContext.Log.ToSplunk().TraceEntryExit("VirtualSiteManager.Start exit");
            }
        }

        /// <summary>
        /// Stop virtual sites.
        /// </summary>
        public void Closedown()
        {
            lock (this.stateLock)
            {
                if (this.state == VirtualSiteManagerState.NotInitialized ||
                    this.state == VirtualSiteManagerState.Closedown)
                {
                    return;
                }

                // The state is set to Closedown inside the lock and the sites are stopped outside
                // it, so a second Closedown returns at once instead of stopping sites twice.
                this.state = VirtualSiteManagerState.Closedown;
            }

            try
            {
                // Stop failures are logged per site so one failing site does not keep the others
                // running.
                foreach (VirtualSiteContext virtualSiteContext in this.virtualSiteContexts.Values)
                {
                    try
                    {
                        this.fmaLog.WithVirtualSiteId(virtualSiteContext.VirtualSiteId).ToSplunk().TraceMsg("VirtualSiteManager.Closedown: Stopping virtual site context");
                        this.VirtualSiteHost.Stop(virtualSiteContext);
                    }
                    catch (Exception e)
                    {
                        this.fmaLog.WithVirtualSiteId(virtualSiteContext.VirtualSiteId).ToSplunk().TraceErr("VirtualSiteManager.Closedown: Exception while stopping virtual site: {0}", e);
                    }
                }
            }
            finally
            {
                // Cleanup runs even if enumeration throws. It ends in NotInitialized, and Start
                // then refuses to run because the provider and host are gone.
                this.virtualSiteContexts.Clear();

                this.UsingSingleAbstractSiteId = false;
                this.VirtualSiteProvider = null;
                this.VirtualSiteHost = null;
                // The timer is disposed after the dictionary is cleared, so a tick already in
                // flight may still run ManageVirtualSites. That pass returns at once because
                // Initialized is false once the state is NotInitialized.
                this.timer?.Dispose();
                this.timer = null;
                this.state = VirtualSiteManagerState.NotInitialized;
            }
        }


        /// <summary>
        /// Gets the value of the current virtual site id based on operation context.
        /// </summary>
        public string VirtualSiteIdHeader
        {
            get
            {
                System.ServiceModel.OperationContext context = System.ServiceModel.OperationContext.Current;
                if (context == null)
                {
                    return null;
                }

                string virtualSiteId = null;
                var headers = context.IncomingMessageHeaders;
                // Returns null both when there is no WCF operation context and when the header is
                // absent; callers treat either case as "use the single site".
                var idx = headers.FindHeader("VirtualSiteId", "http://www.obrotro.com/fmaplatform/VirtualSiteId");
                if (idx >= 0)
                {
                    virtualSiteId = headers.GetHeader<string>(idx);
                }

                return virtualSiteId;
            }
        }

        /// <summary>
        /// Return the ids of defined virtual sites.
        /// </summary>
        /// <returns>List of virtual sites ids</returns>
        public string[] GetVirtualSites()
        {
            // On Windows, a default virtual site is created for a null provider.
            if (this.VirtualSiteProvider == null)
            {
                // multi-tenancy not setup on Windows, e.g. CP service
                if (!RuntimeInformation.IsOSPlatform(OSPlatform.Windows))
                {
                    throw new InvalidOperationException("VirtualSiteManager.GetVirtualSites found not sites");
                }

                // With no provider on Windows, the single id comes from the local machine
                // configuration.
                return new[] { HklmVirtualSiteProvider.SingleVirtualSiteId().ToString("D", System.Globalization.CultureInfo.InvariantCulture) };
            }

            IReadOnlyCollection<IVirtualSiteDescriptor> virtualSiteDescriptors = this.VirtualSiteProvider.VirtualSites();
            // Returns null when the provider returns null.
            return virtualSiteDescriptors?.Select(vsd => vsd.VirtualSiteId.ToString()).ToArray();
        }

        /// <summary>
        /// Returns the virtual site Id of the current site.
        /// </summary>
        /// <returns>Guid representing the virtual site id</returns>
        public Guid SingleVirtualSiteId()
        {
            if (this.Initialized)
            {
                IReadOnlyCollection<IVirtualSiteDescriptor> virtualSiteDescriptors = this.VirtualSiteProvider.VirtualSites();
                // Exactly one site is required; zero sites or several both throw.
                if (virtualSiteDescriptors == null || virtualSiteDescriptors.Count != 1)
                {
                    throw new InvalidOperationException("VirtualSiteManager.SingleVirtualSiteId can only be called when there is a single virtual site");
                }

                return virtualSiteDescriptors.ElementAt(0).VirtualSiteId;
            }

            // From here, virtual sites have not yet been loaded.
            // HKLM Db settings are just placeholder in this case - the actual values will be loaded
            // when the SingleVirtualSiteId is loaded from db
            if (!RuntimeInformation.IsOSPlatform(OSPlatform.Windows))
            {
                throw new InvalidOperationException("VirtualSiteManager.SingleVirtualSiteId found no site information");
            }

            // Before initialization on Windows, the HKLM id is returned, which may differ from the
            // id later read from the database.
            return HklmVirtualSiteProvider.SingleVirtualSiteId();
        }

        /// <summary>
        /// Returns the virtual site Descriptor of the current site.
        /// </summary>
        /// <returns>VirtualSiteDescriptor representing the virtual site id</returns>
        public IVirtualSiteDescriptor SingleVirtualSiteDescriptor(IVirtualSiteDBConnectionSettings dBConnectionSettings = null)
        {
            IReadOnlyCollection<IVirtualSiteDescriptor> virtualSiteDescriptors = null;

            if (this.Initialized)
            {
                virtualSiteDescriptors = this.VirtualSiteProvider.VirtualSites();
            }

            // Unlike SingleVirtualSiteId, this has no HKLM fallback, so it always throws before
            // initialization.
            if (virtualSiteDescriptors == null || virtualSiteDescriptors.Count != 1)
            {
                throw new InvalidOperationException("VirtualSiteManager.SingleVirtualSiteDescriptor can only be called when there is a single virtual site");
            }

            return virtualSiteDescriptors.ElementAt(0);
        }

        /// <summary>
        /// Retrieve a virtual site specific context object, specific to the user.
        /// </summary>
        /// <typeparam name="T">VirtualSite Context type</typeparam>
        /// <param name="virtualSiteId">Virtual site id.</param>
        /// <returns>the virtual site context.</returns>
        public T Get<T>(Guid virtualSiteId) where T : VirtualSiteContext
        {
            if (!this.virtualSiteContexts.TryGetValue(virtualSiteId, out var virtualSiteContext))
            {
                var exception = new VirtualSiteNotRegisteredException("VirtualSiteManager.Get(): Virtual site not registered");
                this.fmaLog.ToSplunk().WithVirtualSiteId(virtualSiteId).TraceErr("VirtualSiteManager.Get: Failed to get VirtualSiteContext: {0}", exception);
                throw exception;
            }

            // The cast throws InvalidCastException if the stored context is not of type T.
            return (T)(virtualSiteContext.Validate());
        }

        /// <summary>
        /// Use this virtual site's context, which will set the Current property within the CallContext class.
        /// </summary>
        /// <typeparam name="T">VirtualSite Context type</typeparam>
        /// <param name="virtualSiteId">Virtual site id.</param>
        /// <returns>Wrapped virtual site context.</returns>
        public VirtualSiteCallContext<T> Use<T>(Guid virtualSiteId) where T : VirtualSiteContext
        {
            return new VirtualSiteCallContext<T>(this.Get<T>(virtualSiteId));
        }

        /// <summary>
        /// Use caller's virtual site context.
        /// </summary>
        /// <typeparam name="T">VirtualSite Context type</typeparam>
        /// <returns>Wrapped virtual site context.</returns>
        public VirtualSiteCallContext<T> UseCallersVirtualSiteContext<T>() where T : VirtualSiteContext
        {
            return new VirtualSiteCallContext<T>(this.GetCallersVirtualSiteContext<T>());
        }

        /// <summary>
        /// Retrieve the virtual site specific context, which is derived from the virtual site id in the current request.
        /// </summary>
        /// <param name="setCallContext">Work out and set call context from virtual site id.</param>
        /// <typeparam name="T">VirtualSite Context type</typeparam>
        /// <returns>the virtual site context specific to the user.</returns>
        public T GetCallersVirtualSiteContext<T>(bool setCallContext = false) where T : VirtualSiteContext
        {
            Guid? virtualSiteId = null;
            string virtualSiteIdFromHeader = this.VirtualSiteIdHeader;
            if (virtualSiteIdFromHeader != null)
            {
                // A header that is present but not a Guid is rejected rather than falling back to
                // the single site.
                if (!Guid.TryParse(virtualSiteIdFromHeader, out Guid virtualSiteIdSpecifiedByCaller))
                {
                    string msg = FormatMsg("GetCallersVirtualSiteContext: Virtual site ID not a valid Guid: {0}", virtualSiteIdFromHeader);
                    var ex = new InvalidVirtualSiteIdException(msg);
                    this.fmaLog.ToSplunk().TraceErr(msg, ex);
                    throw ex;
                }

                // An all-zero Guid in the header is treated as no id, so the call resolves to the
                // single site as if the header were missing.
                if (virtualSiteIdSpecifiedByCaller != Guid.Empty)
                {
                    virtualSiteId = virtualSiteIdSpecifiedByCaller;
                    this.fmaLog.WithVirtualSiteId(virtualSiteIdSpecifiedByCaller)
                       .TraceMsg("VirtualSiteManager.GetCallersVirtualSiteContext(): Requested virtual site id: {0}", virtualSiteIdSpecifiedByCaller);
                }
                else
                {
                    this.fmaLog
                       .WithVirtualSiteId(virtualSiteIdSpecifiedByCaller)
                       .TraceMsg("VirtualSiteManager.GetCallersVirtualSiteContext(): Empty virtual site id set to null");
                    virtualSiteId = null;
                }
            }

            return this.GetVirtualSiteContext<T>(virtualSiteId, setCallContext);
        }

        /// <summary>
        /// Retrieve the virtual site specific context, which is derived from HttpActionContext, versus Operation context.
        /// </summary>
        /// <typeparam name="T">VirtualSite Context type</typeparam>
        /// <param name="httpActionContext">HttpActionContext to derive the tenant ID from cookie.</param>
        /// <param name="setCallContext">Work out and set call context from virtual site id.</param>
        /// <returns>the virtual site context specific to the user.</returns>
        /// <exception cref="InvalidVirtualSiteIdException"></exception>
        public T GetVirtualSiteContext<T>(System.Web.Http.Controllers.HttpActionContext httpActionContext, bool setCallContext = false) where T : VirtualSiteContext
        {
            Guid? virtualSiteId = null;

            var dependencyResolver = httpActionContext.ControllerContext.Configuration.DependencyResolver;
            var requestTenancyProvider = dependencyResolver.GetService(typeof(ITenantIdentifierFromRequest<HttpRequestMessage>)) as ITenantIdentifierFromRequest<HttpRequestMessage>;
            var tenantId = requestTenancyProvider.GetTenantId(httpActionContext.Request);
            if (!string.IsNullOrEmpty(tenantId))
            {
                // Guid.Parse throws FormatException for a tenant id that is not a Guid; unlike the
                // header path, this is not wrapped in InvalidVirtualSiteIdException.
                virtualSiteId = Guid.Parse(tenantId);
            }

            return this.GetVirtualSiteContext<T>(virtualSiteId, setCallContext);
        }

        /// <summary>
        /// Retrieve the virtual site specific context for the specified virtual site id.
        /// </summary>
        /// <typeparam name="T">VirtualSite Context type</typeparam>
        /// <param name="virtualSiteId">The virtual site id based on Database Schema.</param>
        /// <param name="setCallContext">Work out and set call context from virtual site id.</param>
        /// <returns>the virtual site context specific to the user.</returns>
        /// <exception cref="InvalidVirtualSiteIdException"></exception>
        public T GetVirtualSiteContext<T>(Guid? virtualSiteId, bool setCallContext = false) where T : VirtualSiteContext
        {
            Guid? passedInVirtualSiteId = virtualSiteId;

            if (!virtualSiteId.HasValue)
            {
                // With no id the single site is looked up first. This throws when zero or several
                // sites are configured, before the state check below.
                virtualSiteId = this.SingleVirtualSiteId();
                // Resolving a missing id to the single site is allowed only once Start has
                // finished.
                if (this.state != VirtualSiteManagerState.Started)
                {
                    string msg = FormatMsg($"GetVirtualSiteContext: Null virtual site ID illegal in state [{this.state}]");
                    InvalidVirtualSiteIdException e = new InvalidVirtualSiteIdException(msg);
                    this.fmaLog.ToSplunk().WithVirtualSiteId(virtualSiteId ?? Guid.Empty).TraceErr(msg, e);
                    throw e;
                }
            }

            try
            {
                T virtualSiteContext = this.Get<T>(virtualSiteId.Value);
                if (setCallContext)
                {
                    // Current is set only when requested; it is not restored by this method.
                    VirtualSiteContext.Current = virtualSiteContext;
                }

                if (passedInVirtualSiteId != null &&
                    passedInVirtualSiteId != Guid.Empty)
                {
                    this.fmaLog.WithVirtualSiteId(virtualSiteId.Value).TraceMsg(FmaLog.SeverityLevel.Verbose, "GetVirtualSiteContext: Caller's virtual site id {0} mapped to context: {1}", passedInVirtualSiteId, virtualSiteContext);
                }

                return virtualSiteContext;
            }
            catch (VirtualSiteNotRegisteredException)
            {
                // Note: VirtualSite Manager throws a VirtualSiteNotRegisteredException exception but means a InvalidVirtualSiteException should be thrown.
                this.fmaLog.WithVirtualSiteId(virtualSiteId.Value).TraceErr("GetVirtualSiteContext: Virtual site ID {0} not registered with current service", virtualSiteId);
                throw;
            }
        }

        /// <summary>
        /// Validates the arguments and configures the virtual site manager.
        /// </summary>
        private void InitializeInternal(string computerSid, string serviceName, IVirtualSiteHost virtualSiteHost, IVirtualSiteProvider virtualSiteProvider, IFmaLog log)
        {
            if (computerSid == null)
            {
                throw new ArgumentNullException(nameof(computerSid), @"A valid computer SID needs to be specified");
            }

            if (virtualSiteHost == null)
            {
                throw new ArgumentNullException(nameof(virtualSiteHost), @"A virtual site host must be provided");
            }

            if (virtualSiteProvider == null)
            {
                throw new ArgumentNullException(nameof(virtualSiteProvider), @"A virtual site provider must be provided");
            }

            lock (this.stateLock)
            {
                this.ComputerSid = computerSid;
                this.ServiceName = serviceName;
                this.VirtualSiteProvider = virtualSiteProvider;
                this.VirtualSiteHost = virtualSiteHost;
                this.fmaLog = log;
                // The state becomes Configured before the cloud provider is added, so Initialized
                // is already true if AddProvider calls back into this instance.
                this.state = VirtualSiteManagerState.Configured;

                // only for cloud, add obrotro cloud authentication provider
                if (FmaEnv.IsCloud)
                {
                    // The settings are passed as a delegate so they are read lazily from
                    // multiTenantCwcSettings. Each lookup by site id returns whatever
                    // CreateVirtualSite last stored, so sites added later are covered without
                    // re-registering the provider.
                    AuthenticationManager.Instance.AddProvider(new[]
                                              {
                                                  "obvinex",
                                                  "cwc",
                                                  "cws"
                                              },
                                              // this needs to be the delegate based constructor
                                              // because the settings provider will be pulled from dynamic dependency injection
                                              // and it will access VirtualSiteManager.Instance.Get.
                                              // This will deadlock because this constructor hook was called
                                              // from inside of VirtualSiteManager.Instance.Get.
                                              // If the settings getter is a delegate, then it will be called lazily,
                                              // and we can do whatever we want after the VSM instance constructor is done running.
                                              new ObviNexAuthenticationFilter(
                                                  Singletons.Instances[typeof(IMultiTenantObviNexAuthHandles)] as IMultiTenantObviNexAuthHandles,
                                                  key =>
                                                  {
                                                      return this.multiTenantCwcSettings.Get(key);
                                                  }));
                }
            }
        }

        /// <summary>
        /// Create a virtual site.
        /// </summary>
        /// <param name="vsd">Virtual site descriptor</param>
        private void CreateVirtualSite(IVirtualSiteDescriptor vsd, IFmaLog log)
        {
            // A null value is treated as absent, so a site stored with no context would be started
            // again.
            if (this.virtualSiteContexts.TryGetValue(vsd.VirtualSiteId, out var vsc) && vsc != null)
            {
                log.ToSplunk().TraceMsg("VirtualSiteManager.CreateVirtualSite site already exists");
                return;
            }

            // A null ISM skips the site for this pass; the next refresh retries because the id is
            // still absent from the dictionary.
            IInterServiceManager ism = IsmFactory.Create(this.fmaLog.WithVirtualSiteId(vsd.VirtualSiteId), this.ComputerSid, vsd.VirtualSiteId);
            if (ism == null)
            {
                this.fmaLog.ToSplunk().WithVirtualSiteId(vsd.VirtualSiteId).TraceMsg("VirtualSiteManager.CreateVirtualSite: Failed to create ISM for this site");
                return;
            }

            VirtualSiteContext context = this.VirtualSiteHost.Start(this, vsd, ism);
            if (context == null)
            {
                this.fmaLog.ToSplunk().WithVirtualSiteId(vsd.VirtualSiteId).TraceMsg("VirtualSiteManager.CreateVirtualSite VirtualSiteHost: Failed to create and start the virtual site");
                ((IDisposable)ism).Dispose();
                return;
            }

            // TryAdd can fail if another path added the same id after the check above; the new
            // context is disposed so only one context per id stays running.
            if (!this.virtualSiteContexts.TryAdd(context.VirtualSiteId, context))
            {
                this.fmaLog.ToSplunk().WithVirtualSiteId(context.VirtualSiteId).TraceErr("VirtualSiteManager.CreateVirtualSite: Failed to add Virtual Site Context to dictionary - disposing newly created site");
                context.Dispose();
                return;
            }

            this.fmaLog.ToSplunk().WithVirtualSiteId(context.VirtualSiteId).TraceMsg("VirtualSiteManager.CreateVirtualSite: Created and started new virtual site");

            if (FmaEnv.IsCloud)
            {
                // Cloud settings are stored only when all four values are present; otherwise the
                // site still runs but is logged as having no cloud sign-in settings.
                if (!string.IsNullOrEmpty(context.RoutingTemplateUri) &&
                    !string.IsNullOrEmpty(context.ServiceName) &&
                    !string.IsNullOrEmpty(context.ServiceKey) &&
                    !string.IsNullOrEmpty(context.CustomerName))
                {
                    // setup obrotro cloud settings for this virtual site id, using virtual site specific context
                    this.fmaLog.ToSplunk().WithVirtualSiteId(context.VirtualSiteId)
                       .TraceMsg("VirtualSiteManager.CreateVirtualSite: Setting up obrotro cloud settings for customer '{0}', uri template: '{1}', service name: '{2}'", context.CustomerName, context.RoutingTemplateUri, context.ServiceName);

                    // The values are written into the JSON text as escaped JSON strings, so a quote
                    // or backslash in any of them stays part of that value.
                    var json = $@"
                    {{
                        ""ControlPlanes"": [
                            {{
                                ""Id"": ""default"",
                                ""CustomerId"": {JsonConvert.ToString(context.CustomerName)},
                                ""ServiceKey"": {JsonConvert.ToString(context.ServiceKey)},
                                ""ServiceName"": {JsonConvert.ToString(context.ServiceName)},
                                ""Uri"": {JsonConvert.ToString(context.RoutingTemplateUri)},
                                ""FetchAdminClaims"": ""true"",
                                ""AllowCustomAdministrators"": ""true"",
                                ""RefreshCacheAsynchronously"": ""true""
                            }}
                        ],
                        ""DefaultControlPlane"": ""default"",
                        ""Enabled"": ""true"",
                        ""Name"": ""Cwc""
                    }}";
                    var jsonFromString = JObject.Parse(json);
                    // Keyed by the site id's default string form, which must match the key the
                    // authentication filter passes to the settings getter.
                    this.multiTenantCwcSettings.Set(context.VirtualSiteId.ToString(), CwcSettings.FromDynamic(jsonFromString));
                    return;
                }

                this.fmaLog.ToSplunk().WithVirtualSiteId(context.VirtualSiteId).TraceErr("VirtualSiteManager.CreateVirtualSite: Obrotro cloud settings not available, customer '{0}', uri template: '{1}', service name: '{2}', service key available: '{3}'", context.CustomerName, context.RoutingTemplateUri, context.ServiceName, !string.IsNullOrEmpty(context.ServiceKey));
            }
        }

        /// <summary>
        /// Delete a virtual site.
        /// </summary>
        /// <param name="virtualSiteId">Virtual site id to be deleted.</param>
        private void DeleteVirtualSite(Guid virtualSiteId, IFmaLog log)
        {
            if (!this.virtualSiteContexts.TryRemove(virtualSiteId, out VirtualSiteContext virtualSiteContext))
            {
                log.TraceErr("VirtualSiteManager.DeleteVirtualSite: Virtual site {0} not registered", virtualSiteId);
                return;
            }

            log.TraceMsg("VirtualSiteManager.DeleteVirtualSite: Stopping virtual site ");
            this.VirtualSiteHost.Stop(virtualSiteContext);
            log.ToSplunk().TraceMsg("VirtualSiteManager.DeleteVirtualSite: stopped virtual site");
        }

        private static string FormatMsg(string msg, params object[] args)
        {
            return string.Format(System.Globalization.CultureInfo.InvariantCulture, msg, args);
        }

        [SuppressMessage("Microsoft.Reliability", "CA2000:DisposeObjectsBeforeLosingScope", Justification = "Do not want to dispose after output of local object")]
        private Timer CreateVirtualSitesRefreshTimer(int ttlMinutes)
        {
            // The interval is computed in int milliseconds, so a registry value above about 35791
            // minutes overflows. A value of 0 gives a due time and period of 0, which makes the
            // timer fire once straight away and never again.
            int ttlSeconds = ttlMinutes * 60;
            int ttlMilliSeconds = ttlSeconds * 1000;
            using (ActivityHelper.HideCurrentActivity())
            {
                // The first refresh fires after half the interval and then every full interval.
                // With the default of 5 minutes, 300000 ms, the first tick comes at 150000 ms and
                // later ones every 300000 ms. The current activity is hidden while the timer is
                // created so timer callbacks do not inherit the caller's tracing activity.
                return new Timer(this.OnRefresh, this.fmaLog, ttlMilliSeconds / 2, ttlMilliSeconds);
            }
        }

        private void OnRefresh(object param)
        {
            try
            {
                this.ManageVirtualSites();
            }
            catch (Exception e)
            {
                this.fmaLog.ToSplunk().TraceErr("VirtualSiteManager.OnRefresh: Exception: {0}", e);
            }
        }

        /// <summary>
        /// Create or delete virtual sites.
        /// </summary>
        private void ManageVirtualSites()
        {
            this.fmaLog.TraceEntryExit("VirtualSiteManager.ManageVirtualSites: Enter");

            if (!this.Initialized)
            {
                this.fmaLog.TraceErr("VirtualSiteManager.ManageVirtualSites: Not initialized yet");
                return;
            }

            // exclusively execute create or delete
            if (Interlocked.CompareExchange(ref this.manageVirtualSitesInProgress, 1, 0) > 0)
            {
                this.fmaLog.TraceMsg("VirtualSiteManager.ManageVirtualSites: Already in progress");
                return;
            }

            try
            {
                IReadOnlyCollection<IVirtualSiteDescriptor> virtualSiteDescriptors = this.VirtualSiteProvider?.VirtualSites();
                // An empty or null site list is treated as a failed read, not as "all sites
                // removed". Running sites are left as they are rather than all being stopped on a
                // transient provider failure.
                if (virtualSiteDescriptors == null || !virtualSiteDescriptors.Any())
                {
                    this.fmaLog.ToSplunk().TraceMsg("VirtualSiteManager.ManageVirtualSites: Failed to retrieve any virtual sites");
                    return;
                }

                string[] activeVirtualSites = virtualSiteDescriptors.Select(vsd => vsd.VirtualSiteId.ToString()).ToArray();

                // Delete virtual sites no longer in the active list
                DeleteAllInactive(activeVirtualSites, this.fmaLog);

                foreach (IVirtualSiteDescriptor vsd in virtualSiteDescriptors)
                {
                    if (this.virtualSiteContexts.TryGetValue(vsd.VirtualSiteId, out var vsc))
                    {
                        // Blank and whitespace ETags are normalised to null on both sides, so ""
                        // against null, or spaces against null, does not count as a change and
                        // trigger a restart.
                        string descriptorETag = string.IsNullOrWhiteSpace(vsd.ETag) ? null : vsd.ETag;
                        string contextETag = string.IsNullOrWhiteSpace(vsc.ETag) ? null : vsc.ETag;
                        // Any difference in ETag stops and restarts the site with the new
                        // descriptor; the ETag value itself is never interpreted.
                        if (contextETag != descriptorETag)
                        {
                            this.fmaLog.WithVirtualSiteId(vsd.VirtualSiteId).TraceMsg("VirtualSiteManager.ManageVirtualSites: Recreating virtual site '{0}' due to an eTag change", vsd.VirtualSiteId);
                            this.RecreateVirtualSite(vsd, this.fmaLog.WithVirtualSiteId(vsd.VirtualSiteId));
                        }
                        else
                        {
                            this.fmaLog.WithVirtualSiteId(vsd.VirtualSiteId).TraceMsg("VirtualSiteManager.ManageVirtualSites: Virtual Site already created and not changed");
                        }
                    }
                    else
                    {
                        this.CreateVirtualSite(vsd, this.fmaLog.WithVirtualSiteId(vsd.VirtualSiteId));
                    }
                }
            }
            finally
            {
                // The flag is cleared in finally so a provider or host exception cannot leave
                // every later refresh skipped as "already in progress".
                Interlocked.CompareExchange(ref this.manageVirtualSitesInProgress, 0, 1);
            }

            this.fmaLog.TraceEntryExit("VirtualSiteManager.ManageVirtualSites: Exit");
        }

        /// <summary>
        /// Delete and recreate a virtual site if the etag has changed to reflect a change in the virtual site's SQL database
        /// </summary>
        /// <param name="vsd">Virtual site descriptor</param>
        private void RecreateVirtualSite(IVirtualSiteDescriptor vsd, IFmaLog log)
        {
            log.ToSplunk().TraceMsg("VirtualSiteManager.RecreateVirtualSite: delete and recreate virtual site");
            // Delete runs before create because CreateVirtualSite returns early while the id is
            // still in the dictionary, so reversing the order would leave the old context running.
            this.DeleteVirtualSite(vsd.VirtualSiteId, log);
            this.CreateVirtualSite(vsd, log);
        }

        /// <summary>
        /// Delete all virtual sites that are not contained in the active sites list.
        /// </summary>
        /// <param name="activeVirtualSites">List of active virtual sites</param>
        private void DeleteAllInactive(string[] activeVirtualSites, IFmaLog log)
        {
            foreach (KeyValuePair<Guid, VirtualSiteContext> vscKV in this.virtualSiteContexts)
            {
                // The ids are compared as default Guid strings, matching how activeVirtualSites
                // was built.
                if (!activeVirtualSites.Contains(vscKV.Key.ToString()))
                {
                    // This virtual site no longer exists, remove the virtual site context
                    log.TraceMsg("VirtualSiteManager.DeleteAllInactive: Found inactive virtual site {0}", vscKV.Key);
                    // Removing entries while enumerating is allowed by ConcurrentDictionary, whose
                    // enumerator reflects a moment-to-moment view.
                    this.DeleteVirtualSite(vscKV.Key, log.WithVirtualSiteId(vscKV.Key));
                }
            }
        }
    }
}
