using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Configuration;
using System.Diagnostics;
using System.Linq;
using System.Net;
using System.Net.Sockets;

using Obrotro.Fma.Sdk.ServiceCommon.VirtualSite;
using Obrotro.Fma.Sdk.Utilities;
using Obrotro.Fma.Sdk.Utilities.Logging;
using Obrotro.Xaxd.Authentication.Profiles;
using Obrotro.Xaxd.Hostname;
using Obrotro.Evretor.Utils.Windows;

using Microsoft.Win32;

namespace Obrotro.Fma.Sdk.ServiceCommon.Settings
{
	/// <summary>
	/// ServiceSettings singleton.
	/// </summary>
	public sealed class ServiceSettings
	{
		private static bool? _isService;
		private ServiceHostingMode? _serviceHostingMode;
		private bool? _isLayoutContainer;

		/// <summary>
		/// Return whether we are running inside a container running Layout
		/// </summary>
		public bool IsLayoutContainer
		{
			get
			{
				if (_isLayoutContainer != null)
				{
					return _isLayoutContainer.Value;
				}

				// Defaults to false when IsLayout is missing or does not parse as a bool.
				_isLayoutContainer = false;
				string isLayoutString = Environment.GetEnvironmentVariable("IsLayout");
				if (isLayoutString != null && bool.TryParse(isLayoutString, out var isLayoutContainer))
				{
					_isLayoutContainer = isLayoutContainer;
				}

				return _isLayoutContainer.Value;
			}
		}

		/// <summary>
		/// This is the CDF/FAC name for the service
		/// </summary>
		public string ServiceName { get; set; }

		/// <summary>
		/// Gets the host name.
		/// </summary>
		/// <value>
		/// The host name.
		/// </value>
		public string HostName
		{
			get
			{
				if (!string.IsNullOrEmpty(_hostName))
				{
					return _hostName;
				}

				try
				{
					// If host name lookup fails, the field stays null and is not cached, so each
					// later call retries DNS.
					_hostName = Dns.GetHostName();
				}
				catch (SocketException)
				{
				}

				return _hostName;
			}
		}

		/// <summary>
		/// Gets the service registry settings.
		/// </summary>
		/// <value>
		/// The service registry settings.
		/// </value>
		public List<IServiceRegistrySettings> ServiceRegistrySettings { get; }

		/// <summary>
		/// Gets the service discovery settings.
		/// </summary>
		/// <value>
		/// The service discovery settings.
		/// </value>
		public List<IServiceDiscoverySettings> ServiceDiscoverySettings { get; }

		/// <summary>
		/// Gets the cloud trust settings.
		/// </summary>
		/// <value>
		/// The cloud trust settings.
		/// </value>
		public ObviNexTrustSettings ObviNexTrustSettings { get; set; }

		/// <summary>
		/// Gets or sets the virtual site registry settings.
		/// </summary>
		/// <value>
		/// The virtual site registry settings.
		/// </value>
		/// <remarks>Test seam.</remarks>
		public VirtualSiteRegistrySettings VirtualSiteRegistrySettings { get; set; }

        /// <summary>
		/// Private ctor
		/// </summary>
		private ServiceSettings()
		{
			ServiceName = Process.GetCurrentProcess().ProcessName;
			ServiceRegistrySettings = new List<IServiceRegistrySettings>();
			ServiceDiscoverySettings = new List<IServiceDiscoverySettings>();
			// Sites services start enabled. Callers turn them off explicitly.
			SitesServicesEnabled = true;
		}

		/// <summary>
		/// hold whether DDC_HOST_NAMES has been called
		/// </summary>
		private bool _ddcHostNamesSet;

		/// <summary>
		/// DDC_HOST_NAMES specifies a semicolon-separated list of DDC host names
		/// to be used for filtering DDC site hosted services from virtual sites.
		/// The registry contains DDC host names separated with semicolon
		/// </summary>
		/// <remarks>
		/// The "FMA" service discovers the DDC host names from DNS and inherits the list to
		/// service hosted inside containers
		/// </remarks>
		private readonly HashSet<string> _ddcHostNames = new HashSet<string>();

		/// <summary>
		/// Gets a list of DDC host names read from the DdcHostNames registry value.
		/// </summary>
		/// <value>
		/// DDC host names string list
		/// </value>
		public IReadOnlyCollection<string> DdcHostNames
		{
			get
			{
				// The set is filled once. Entries are split on ';' with empty entries dropped, and
				// duplicates collapse. Host name comparison is case-sensitive, because the HashSet
				// uses the default comparer.
				if (_ddcHostNamesSet)
				{
					return _ddcHostNames;
				}

				string ddcHostNames = null;
				// Inside a container only the environment variable is used. Outside a container
				// only the registry is used.
				if (ContainerUtils.IsRunningInContainer())
				{
					ddcHostNames = Environment.GetEnvironmentVariable("DDC_HOST_NAMES");
				}
				else
				{
					try
					{
						using (var key = Registry.LocalMachine.OpenSubKey("SOFTWARE\\Obrotro\\Config"))
						{
							if (key != null)
							{
								ddcHostNames = (string)key.GetValue("DdcHostNames", null);
							}
						}
					}
					catch (Exception e)
					{
						StaticLogHelper<StaticFmaLogBuilder>
							.TraceErr("Exception when reading DdcHostNames from registry: {0}", e);
					}
				}

				if (!string.IsNullOrEmpty(ddcHostNames))
				{
					string[] ddcHostNamesArray =
						ddcHostNames.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
					foreach (string host in ddcHostNamesArray)
					{
						_ddcHostNames.Add(host);
					}
				}

				_ddcHostNamesSet = true;
				return _ddcHostNames;
			}
		}

		/// <summary>
		/// A dictionary of ddc name to sid.
		/// </summary>
		private readonly ConcurrentDictionary<string, string> _ddcHostNamesSids =
			new ConcurrentDictionary<string, string>(StringComparer.OrdinalIgnoreCase);

		/// <summary>
		/// hold whether DDC_HOST_NAMES_SIDS has been called
		/// </summary>
		private bool _ddcHostNamesSidsSet;

		/// <summary>
		/// A dictionary of ddc name to sid.
		/// DDC_HOST_NAMES_SIDS specifies a semicolon-separated list of DDC host names
		/// with DDC sids in format of ddc1=sid1;ddc2=sid2...
		/// The registry contains DDC host names separated with semicolon.
		/// </summary>
		/// <remarks>
		/// The "FMA" service discovers the DDC host name to sid mapping from DNS
		/// and inherits the list to service hosted inside containers.
		/// </remarks>
		public IReadOnlyDictionary<string, string> DdcHostNamesSids
		{
			get
			{
				if (_ddcHostNamesSidsSet)
				{
					return _ddcHostNamesSids;
				}

				string ddcHostNamesSids = null;
				if (ContainerUtils.IsRunningInContainer())
				{
					ddcHostNamesSids = Environment.GetEnvironmentVariable("DDC_HOST_NAMES_SIDS");
				}
				else
				{
					try
					{
						using (var key = Registry.LocalMachine.OpenSubKey("SOFTWARE\\Obrotro\\Config"))
						{
							if (key != null)
							{
								ddcHostNamesSids = (string)key.GetValue("DdcHostNamesSids", null);
							}
						}
					}
					catch (Exception e)
					{
						StaticLogHelper<StaticFmaLogBuilder>
							.TraceErr("Exception when reading DdcHostNames from registry: {0}", e);
					}
				}

				if (!string.IsNullOrEmpty(ddcHostNamesSids))
				{
					var ddcHostNamesSidsArray = ddcHostNamesSids.Split(
						new[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
					foreach (string hostSidPair in ddcHostNamesSidsArray)
					{
						// Pairs without exactly two non-empty parts around '=' are skipped. For
						// example, "a=b=c" and "a=" are ignored, while " dc1 = S-1 " maps "dc1" to
						// "S-1". Lookups ignore case, and a later duplicate name replaces the
						// earlier one.
						var valuePair = hostSidPair.Split(new[] { '=' }, StringSplitOptions.RemoveEmptyEntries);
						if (valuePair.Length == 2)
						{
							_ddcHostNamesSids[valuePair[0].Trim()] = valuePair[1].Trim();
						}
					}
				}

				_ddcHostNamesSidsSet = true;
				return _ddcHostNamesSids;
			}
		}

		/// <summary>
		/// The mapper between exposed host port and container inner port.
		/// </summary>
		private IReadOnlyDictionary<ushort, ushort> _hostMappedPorts;

		/// <summary>
		/// Marks whether the host mapped ports is set.
		/// </summary>
		private bool _hostMappedPortsSet;

		/// <summary>
		/// Holds the host name
		/// </summary>
		private string _hostName;

		/// <summary>
		/// Holds TLS certificate path
		/// </summary>
		private string _tlsCertificate;

		/// <summary>
		/// Hold whether Container is in TLS mode
		/// </summary>
		private static int? _tlsEnabled;

		/// <summary>
		/// Gets a value whether this instance is running in container.
		/// </summary>
		/// <value>
		/// The hosting mode value.
		/// </value>
		public ServiceHostingMode ServiceHostingMode
		{
			get
			{
				// This value is cached
				if (_serviceHostingMode != null)
				{
					return _serviceHostingMode.Value;
				}

				// Whether the process is a service is decided once, in IsService, and its static
				// cache ignores later process ids.
				bool isWindowsService = IsService((uint)Process.GetCurrentProcess().Id);
				if (ContainerUtils.IsRunningInContainer())
				{
					_serviceHostingMode = isWindowsService
						? ServiceHostingMode.WindowsServiceInContainer
						: ServiceHostingMode.ConsoleInContainer;
				}
				else
				{
					_serviceHostingMode = isWindowsService
						? ServiceHostingMode.WindowsService
						: ServiceHostingMode.Console;
				}

				return _serviceHostingMode.Value;
			}
		}

		/// <summary>
		/// Gets the type of virtual site provider.
		/// </summary>
		private VirtualSiteProviderType? _virtualSiteProviderType;

		/// <summary>
		/// Gets or sets the an enum of virtual site provider type.
		/// </summary>
		/// <remarks>Test seam.</remarks>
		public VirtualSiteProviderType VirtualSiteProviderType
		{
			get
			{
				if (_virtualSiteProviderType != null)
				{
					return _virtualSiteProviderType.Value;
				}

				// Default to do not read from Virtual Site
				_virtualSiteProviderType = VirtualSiteProviderType.None;
				// Sources are applied in increasing priority: the None default, then app.config,
				// then VIRTUAL_SITE_PROVIDER. Values that do not parse are skipped, and matching
				// ignores case.
				if (Enum.TryParse(ConfigurationManager.AppSettings["VirtualSiteProviderType"],
					true, out VirtualSiteProviderType t))
				{
					_virtualSiteProviderType = t;
				}

				string virtualSiteProvider = Environment.GetEnvironmentVariable("VIRTUAL_SITE_PROVIDER");
				if (virtualSiteProvider != null
					&& Enum.TryParse(virtualSiteProvider, true, out t))
				{
					_virtualSiteProviderType = t;
				}

				return _virtualSiteProviderType.Value;
			}
			set { _virtualSiteProviderType = value; }
		}

		/// <summary>
		/// Gets the type of virtual site manager mode.
		/// </summary>
		private VirtualSiteManagerMode? _virtualSiteManagerMode;

		/// <summary>
		/// Gets the type of virtual site manager mode.
		/// </summary>
		/// <remarks>Test seam.</remarks>
		public VirtualSiteManagerMode VirtualSiteManagerMode
		{
			get
			{
				if (_virtualSiteManagerMode != null)
				{
					return _virtualSiteManagerMode.Value;
				}

				// Default to do not read from Virtual Site
				_virtualSiteManagerMode = VirtualSiteManagerMode.NoVirtualSiteEnvironment;
				// Sources are applied in increasing priority: the default, app.config,
				// VIRTUAL_SITE_MGR_MODE, then the per-service registry value
				// "<ServiceName>_VirtualSiteManagerMode".
				if (Enum.TryParse(ConfigurationManager.AppSettings["VirtualSiteManagerMode"],
					true, out VirtualSiteManagerMode t))
				{
					_virtualSiteManagerMode = t;
				}

				if (Enum.TryParse(Environment.GetEnvironmentVariable("VIRTUAL_SITE_MGR_MODE"), true, out t))
				{
					_virtualSiteManagerMode = t;
				}

				// override with per-service registry value if configured
				try
				{
					using (var key = Registry.LocalMachine.OpenSubKey("SOFTWARE\\Obrotro\\Config"))
					{
						if (key != null && Enum.TryParse(
							(string)key.GetValue(ServiceName + "_VirtualSiteManagerMode"), true, out t))
						{
							_virtualSiteManagerMode = t;
						}
					}
				}
				catch (Exception e)
				{
					StaticLogHelper<StaticFmaLogBuilder>.TraceErr<string, Exception>(
						"Exception when reading {0}_VirtualSiteManagerMode from registry: {1}", ServiceName, e);
				}

				return _virtualSiteManagerMode.Value;
			}
			set { _virtualSiteManagerMode = value; }
		}

		/// <summary>
		/// Return whether Virtual Sites are being used.
		/// </summary>
		public bool VirtualSitesEnabled => VirtualSiteManagerMode == VirtualSiteManagerMode.ReadFromVirtualSite
			|| VirtualSiteManagerMode == VirtualSiteManagerMode.MigrateToVirtualSite;

        /// <summary>
		/// Gets the data store settings.
		/// </summary>
		/// <value>
		/// The data store settings.
		/// </value>
		public DataStoreSettings DataStoreSettings { get; set; }

		/// <summary>
		/// Gets the HCL Settings.
		/// </summary>
		/// <value>
		/// The hcl settings.
		/// </value>
		public HclSettings HclSettings { get; set; }

		/// <summary>
		/// Gets or sets a value indicating whether [configuration service enabled].
		/// Is this being hosted in a configuration service.
		/// </summary>
		/// <value>
		///   <c>true</c> if [configuration service enabled]; otherwise, <c>false</c>.
		/// </value>
		public bool SitesServicesEnabled { get; set; }

		/// <summary>
		/// Gets whether automatic logging should be enabled
		/// </summary>
		public bool CdfAutoLogEnabled
		{
			get
			{
				string autoLog = Environment.GetEnvironmentVariable("CDF_AUTO_LOG");
				bool autoLogEnabled;
				return autoLog != null
					&& bool.TryParse(autoLog, out autoLogEnabled)
					&& autoLogEnabled;
			}
		}

		/// <summary>
		/// If true then the sites service is allowing to self register even if running outside a VDI container
		/// </summary>
		private bool? _siteAutoEnrollmentEnabled;

		/// <summary>
		/// Gets or sets a value indicating whether [site auto enrollment enabled].
		/// </summary>
		/// <value>
		///   <c>true</c> if [site auto enrollment enabled]; otherwise, <c>false</c>.
		/// </value>
		public bool SiteAutoEnrollmentEnabled
		{
			get
			{
				if (_siteAutoEnrollmentEnabled != null)
				{
					return _siteAutoEnrollmentEnabled.Value;
				}

				// Sources are applied in increasing priority: the default false, container
				// presence forcing true, the registry, app.config, then SITE_AUTO_ENROLLED. A
				// parsable registry "False" therefore overrides the container default.
				_siteAutoEnrollmentEnabled = false;

				// If we are running in a container then we always allow site auto enrollment
				if (ContainerUtils.IsRunningInContainer())
				{
					_siteAutoEnrollmentEnabled = true;
				}

				// Look in registry
				try
				{
					using (var key = Registry.LocalMachine.OpenSubKey("SOFTWARE\\Obrotro\\Config"))
					{
						if (key != null)
						{
							// Only a string registry value parses. A DWORD value makes the cast
							// throw, which is logged and leaves the earlier value in place.
							if (bool.TryParse((string)key.GetValue("AllowSiteAutoEnrollment"), out var registryAutoEnroll))
							{
								_siteAutoEnrollmentEnabled = registryAutoEnroll;
							}
						}
					}
				}
				catch (Exception e)
				{
					StaticLogHelper<StaticFmaLogBuilder>
						.TraceErr("Exception when reading AllowSiteAutoEnrollment from registry: {0}", e);
				}

				// check app.config setting
				if (bool.TryParse(ConfigurationManager.AppSettings["AllowSiteAutoEnrollment"],
					out var appSettingAutoEnroll))
				{
					_siteAutoEnrollmentEnabled = appSettingAutoEnroll;
				}

				// Check environment variable. User setting in current process overrides setting in app.config.
				string siteAutoEnroll = Environment.GetEnvironmentVariable("SITE_AUTO_ENROLLED");
				if (siteAutoEnroll != null && bool.TryParse(siteAutoEnroll, out var environmentAutoEnroll))
				{
					_siteAutoEnrollmentEnabled = environmentAutoEnroll;
				}

				return _siteAutoEnrollmentEnabled.Value;
			}
			set { _siteAutoEnrollmentEnabled = value; }
		}

		/// <summary>
		/// If true then the side by side scenario are enabled.
		/// </summary>
		private bool? _selfConfigurationEnabled;

		/// <summary>
		/// Gets or sets a value indicating whether [self configuration enabled].
		/// </summary>
		/// <value>
		///   <c>true</c> if [self configuration enabled]; otherwise, <c>false</c>.
		/// </value>
		public bool SelfConfigurationEnabled
		{
			get
			{
				if (_selfConfigurationEnabled != null)
				{
					return _selfConfigurationEnabled.Value;
				}

				// Look in registry
				_selfConfigurationEnabled = false;
				try
				{
					using (var key = Registry.LocalMachine.OpenSubKey("SOFTWARE\\Obrotro\\Config"))
					{
						if (key != null)
						{
							string selfConfiguration = (string)key.GetValue("SelfConfiguration");
							if (bool.TryParse(selfConfiguration, out var registrySelfConfiguration))
							{
								_selfConfigurationEnabled = registrySelfConfiguration;
							}
						}
					}
				}
				catch (Exception e)
				{
					StaticLogHelper<StaticFmaLogBuilder>
						.TraceErr("Exception when reading SelfConfiguration from registry: {0}", e);
				}

				// Check environment variable. User setting in current process overrides setting in registry.
                string config = Environment.GetEnvironmentVariable("SELF_CONFIGURATION");
                if (config != null && bool.TryParse(config, out var environmentSelfConfiguration))
				{
					_selfConfigurationEnabled = environmentSelfConfiguration;
				}

				return _selfConfigurationEnabled.Value;
			}
			set { _selfConfigurationEnabled = value; }
		}

		/// <summary>
		/// gets or sets a value indicating whether the XAE rules apply.
		/// </summary>
		private bool? _xaeEnabled;

		/// <summary>
		/// Gets or sets a value indicating whether the XAE rules apply.
		/// </summary>
		/// <value>True if the XAE rules apply, false otherwise.</value>
		public bool XaeEnabled
		{
			get
			{
				if (_xaeEnabled != null)
				{
					return _xaeEnabled.Value;
				}

				// Look in registry
				_xaeEnabled = false;
				try
				{
					using (var key = Registry.LocalMachine.OpenSubKey("SOFTWARE\\Obrotro\\Config"))
					{
						if (key != null)
						{
							string xaeEnabled = (string)key.GetValue("XenAppEssentials");
							if (bool.TryParse(xaeEnabled, out var registryXaeEnabled))
							{
								_xaeEnabled = registryXaeEnabled;
							}
						}
					}
				}
				catch (Exception e)
				{
					StaticLogHelper<StaticFmaLogBuilder>
						.TraceErr("Exception when reading XenAppEssentials from registry: {0}", e);
				}

				return _xaeEnabled.Value;
			}
			set { _xaeEnabled = value; }
		}

		/// <summary>
		/// If true the pipeline segment cache is updated by running processes
		/// </summary>
		private bool? _updatePipelineSegmentsCacheEnabled;

		/// <summary>
		/// Gets or sets a value indicating whether [update pipeline segments cache enabled].
		/// </summary>
		/// <value>
		///   <c>true</c> if [update pipeline segments cache enabled]; otherwise, <c>false</c>.
		/// </value>
		public bool UpdatePipelineSegmentsCacheEnabled
		{
			get
			{
				if (_updatePipelineSegmentsCacheEnabled != null)
				{
					return _updatePipelineSegmentsCacheEnabled.Value;
				}

				// Check if we are running inside a container
				_updatePipelineSegmentsCacheEnabled = false;
				if (ServiceHostingMode == ServiceHostingMode.ConsoleInContainer
					|| ServiceHostingMode == ServiceHostingMode.WindowsServiceInContainer)
				{
					_updatePipelineSegmentsCacheEnabled = true;
				}

				// check app.config setting
				if (bool.TryParse(ConfigurationManager.AppSettings["UpdatePipelineSegments"],
					out var appSettingUpdate))
				{
					_updatePipelineSegmentsCacheEnabled = appSettingUpdate;
				}

				// check local environment
				string update = Environment.GetEnvironmentVariable("UPDATE_PIPELINE_SEGMENTS");
				if (update != null && bool.TryParse(update, out var environmentUpdate))
				{
					_updatePipelineSegmentsCacheEnabled = environmentUpdate;
				}

				// This is logged only when the value is first computed. Later calls return the
				// cached value silently.
				StaticLogHelper<StaticFmaLogBuilder>.TraceMsg("ServiceSettings.UpdatePipelineSegmentsCacheEnabled: set: {0}",
					_updatePipelineSegmentsCacheEnabled.Value);
				return _updatePipelineSegmentsCacheEnabled.Value;
			}
			set { _updatePipelineSegmentsCacheEnabled = value; }
		}

		/// <summary>
		/// Hold HTTP_ROUTER_PORT registry value
		/// </summary>
		private ushort? _httpRouterHttpPort;

		/// <summary>
		/// Get the Http Router port number
		/// </summary>
		public ushort HttpRouterPort
		{
			get
			{
				// Default to standard portfrom configuration
				_httpRouterHttpPort = 9097;
				using (var key = Registry.LocalMachine.OpenSubKey("SOFTWARE\\Obrotro\\Config"))
				{
					// A parsable registry string takes precedence. The HTTP_ROUTER_PORT
					// environment variable is read only when the key is missing or its value does
					// not parse as a ushort. A DWORD value is not a string, so it is never read
					// here.
					if (key != null && ushort.TryParse(
						key.GetValue("HTTP_ROUTER_PORT", null) as string,
						out var registryPort))
					{
						_httpRouterHttpPort = registryPort;
					}
					else
					{
						// Allow override in container environment
						if (ushort.TryParse(Environment.GetEnvironmentVariable("HTTP_ROUTER_PORT"),
							out var environmentPort))
						{
							_httpRouterHttpPort = environmentPort;
						}
					}

					return _httpRouterHttpPort.Value;
				}
			}
		}

		/// <summary>
		/// Hold HTTP_ROUTER_TLS_PORT registry value
		/// </summary>
		private ushort? _httpRouterHttpsPort;

		/// <summary>
		/// Get the Http Router Tls port number
		/// </summary>
		public ushort HttpRouterTlsPort
		{
			get
			{
				// Default to standard portfrom configuration
				_httpRouterHttpsPort = 19097;
				using (var key = Registry.LocalMachine.OpenSubKey("SOFTWARE\\Obrotro\\Config"))
				{
					if (key != null && ushort.TryParse(
						key.GetValue("HTTP_ROUTER_TLS_PORT", null) as string,
						out var registryTlsPort))
					{
						_httpRouterHttpsPort = registryTlsPort;
					}
					else
					{
						// Allow override in container environment
						if (ushort.TryParse(Environment.GetEnvironmentVariable("HTTP_ROUTER_TLS_PORT"),
							out var environmentTlsPort))
						{
							_httpRouterHttpsPort = environmentTlsPort;
						}
					}

					return _httpRouterHttpsPort.Value;
				}
			}
		}

		/// <summary>
		/// Gets the http router URI.
		/// </summary>
		public Uri HttpRouterUri
		{
			get
			{
				string address = ContainerUtils.IsRunningInContainer() ? HostAddress : "localhost";

				// With TLS on, the URI uses the TLS port. Otherwise it uses the plain port. Inside
				// a container the host is HostAddress, and if that address is null the Uri
				// constructor throws.
				return TlsEnabled() > 0
					? new Uri($"https://{address}:{HttpRouterTlsPort}")
					: new Uri($"http://{address}:{HttpRouterPort}");
			}
		}

		/// <summary>
		/// Gets the http router or jar URI.
		/// </summary>
		public Uri HttpRouterOrJarUri
		{
			get
			{
				string address = ContainerUtils.IsRunningInContainer() ? HostAddress : "localhost";
				// When a DTS port is known, the URI always uses plain http on that port, whatever
				// the TLS setting.
				if (DtsPort == null)
				{
					return HttpRouterUri;
				}
				else
				{
					return new Uri($"http://{address}:{DtsPort.Value}");
				}
			}
		}

		/// <summary>
		/// Hold DTS_PORT registry value
		/// </summary>
		private ushort? _dtsPort;

		/// <summary>
		/// Whether we have read DTS_PORT already.
		/// </summary>
		private bool _dtsPortSet;

		/// <summary>
		/// Gets the Dts port number
		/// </summary>
		/// <remarks>Test seams.</remarks>
		public ushort? DtsPort
		{
			get
			{
				// DTS_PORT from the environment, otherwise from the registry
				if (_dtsPortSet)
				{
					return _dtsPort;
				}
				else
				{
					// The environment variable wins, whether or not the process is in a container.
					// Only when it is absent or unparsable is the registry consulted.
					if (ushort.TryParse(Environment.GetEnvironmentVariable("DTS_PORT"), out ushort value))
					{
						_dtsPort = value;
					}
					else
					{
						using (var key = Registry.LocalMachine.OpenSubKey("SOFTWARE\\Obrotro\\Config"))
						{
							if (key != null)
							{
								object valueObject = key.GetValue("DTS_PORT", null);
								// Only a DWORD registry value counts here. A value larger than
								// 65535 is truncated by the cast, so 70000 becomes 4464.
								if (valueObject is int port)
								{
									_dtsPort = (ushort)port;
								}
							}
						}
					}

					// The flag is set even when nothing was found, so a missing port is cached as
					// null and the sources are not read again.
					_dtsPortSet = true;
					return _dtsPort;
				}
			}

			set
			{
				_dtsPort = value;
				_dtsPortSet = true;
			}
		}

		/// <summary>
		/// Hold port number value
		/// </summary>
		private ushort? _port;

		/// <summary>
		/// Whether we have read port already.
		/// </summary>
		private bool _portSet;

		/// <summary>
		/// Gets the port number
		/// </summary>
		public ushort? Port
		{
			get
			{
				// backing PORT override in container environment
				if (_portSet)
				{
					return _port;
				}

				// Only the environment variable is read. A missing or invalid value is cached as
				// null.
				if (ushort.TryParse(Environment.GetEnvironmentVariable("PORT"), out var value))
				{
					_port = value;
				}

				_portSet = true;
				return _port;
			}

			set
			{
				_port = value;
				_portSet = true;
			}
		}

		/// <summary>
		/// Hold MIN_THREAD_POOL_THREADS value
		/// </summary>
		private int? _minThreadPoolThreads = -1;

		/// <summary>
		/// Whether we have read MIN_THREAD_POOL_THREADS already.
		/// </summary>
		private bool _minThreadPoolThreadsSet;

		/// <summary>
		/// Gets the Min thread pool threads for the service.
		/// </summary>
		public int? MinThreadPoolThreads
		{
			get
			{
				// backing MIN_THREAD_POOL_THREADS override in container environment
				if (_minThreadPoolThreadsSet)
				{
					return _minThreadPoolThreads;
				}

				// Try environment variable first
				if (int.TryParse(Environment.GetEnvironmentVariable("MIN_THREAD_POOL_THREADS"),
					out var value))
				{
					_minThreadPoolThreads = value;
				}
				else
				{
					// Check the app.config setting
					if (int.TryParse(ConfigurationManager.AppSettings["MinThreadPoolThreads"],
						out var appSettingValue))
					{
						_minThreadPoolThreads = appSettingValue;
					}
				}

				_minThreadPoolThreadsSet = true;
				return _minThreadPoolThreads;
			}

			set
			{
				_minThreadPoolThreads = value;
				_minThreadPoolThreadsSet = true;
			}
		}

		/// <summary>
		/// Hold HOST_PORT value
		/// </summary>
		private ushort? _hostPort;

		/// <summary>
		/// Whether we have read HOST_PORT already.
		/// </summary>
		private bool _hostPortSet;

		/// <summary>
		/// Gets the Host port number
		/// </summary>
		public ushort? HostPort
		{
			get
			{
				// backing HOST_PORT override in container environment
				if (_hostPortSet)
				{
					return _hostPort;
				}

				// Outside a container HOST_PORT is ignored and the port stays null.
				if (ContainerUtils.IsRunningInContainer() && ushort.TryParse(Environment.GetEnvironmentVariable("HOST_PORT"), out var value))
				{
					_hostPort = value;
				}

				_hostPortSet = true;
				return _hostPort;
			}

			set
			{
				_hostPort = value;
				_hostPortSet = true;
			}
		}

		/// <summary>
		/// Gets the port number mapping from the port inside container to the host exposed port.
		/// The key is the inner container port while the value is the host exposed port, as
		/// WcfServiceAuthorizationManager looks up the listening port to get the host port.
		/// </summary>
		public IReadOnlyDictionary<ushort, ushort> HostMappedPorts
		{
			get
			{
				if (_hostMappedPortsSet)
				{
					return _hostMappedPorts;
				}

				// Outside a container the map is always empty, never null.
				if (ContainerUtils.IsRunningInContainer())
				{
					var hostPortBindingsString = Environment.GetEnvironmentVariable("HostPortBindings");
					_hostMappedPorts = PortMappingsFromString(hostPortBindingsString);
				}
				else
				{
					_hostMappedPorts = new Dictionary<ushort, ushort>();
				}

				_hostMappedPortsSet = true;
				return _hostMappedPorts;
			}

			set
			{
				_hostMappedPorts = value;
				_hostMappedPortsSet = true;
			}
		}

		/// <summary>
		/// Marks whether we have read HOST_ADDRESS value.
		/// </summary>
		private bool _hostAddressSet;

		/// <summary>
		/// The backing field store value from HOST_ADDRESS which specifies
		/// the host machine IP.
		/// </summary>
		private string _hostAddress;

		/// <summary>
		/// Gets the host IP address the FMA is running at.
		/// </summary>
		public string HostAddress
		{
			get
			{
				if (_hostAddressSet)
				{
					return _hostAddress;
				}

				// Outside a container this stays null unless it is assigned. Several URL builders
				// then fall back to "localhost" or return null.
				if (ContainerUtils.IsRunningInContainer())
				{
					string envVariableValue = Environment.GetEnvironmentVariable("HOST_ADDRESS");
					if (envVariableValue != null)
					{
						_hostAddress = envVariableValue;
					}
				}

				_hostAddressSet = true;
				return _hostAddress;
			}

			set
			{
				_hostAddress = value;
				_hostAddressSet = true;
			}
		}

		/// <summary>
		/// Gets or sets the startup environment settings.
		/// </summary>
		/// <value>
		/// The startup environment settings.
		/// </value>
		/// <remarks>Deprecated. Use the singleton directly.</remarks>
		public static StartupEnvSettings StartupEnvSettings
		{
			get
			{
				return Settings.StartupEnvSettings.Instance;
			}

			set
			{
				Settings.StartupEnvSettings.Instance = value;
			}
		}

		/// <summary>
		/// Gets or sets the service reaper settings.
		/// </summary>
		/// <value>
		/// The service reaper settings.
		/// </value>
		public ServiceReaperSettings ServiceReaperSettings { get; set; }

		/// <summary>
		/// Gets the path to the TLS Certificate
		/// </summary>
		public string TlsCertificate
		{
			get
			{
				// An empty or missing path is not cached, so the environment is read again on each
				// call.
				if (!string.IsNullOrEmpty(_tlsCertificate))
				{
					return _tlsCertificate;
				}

				if (ContainerUtils.IsRunningInContainer())
				{
					_tlsCertificate = Environment.GetEnvironmentVariable("TLS_CERTIFICATE_PATH");
				}

				return _tlsCertificate;
			}
		}

		/// <summary>
		/// Hold LOCAL_SERVICE_ROUTING_TEMPLATE_URL value
		/// </summary>
		private string _localServiceRoutingTemplateUrl;

		/// <summary>
		/// The url where the Local Service Routing policy assignment service (FMA) can be reached from this service
		/// </summary>
		public string LocalServiceRoutingTemplateUrl
		{
			get
			{
				if (!string.IsNullOrEmpty(_localServiceRoutingTemplateUrl))
				{
					return _localServiceRoutingTemplateUrl;
				}

				try
				{
					int tls = TlsEnabled();
					string scheme = tls == 0 ? "http" : "https";
					// The default port follows the scheme: 9097 for http and 19097 for https. Only
					// in http mode can DTS_PORT override it.
					int dtsPort = tls == 0 ? 9097 : 19097;
					string address = ContainerUtils.IsRunningInContainer() ? HostAddress : "localhost";

					if (tls == 0)
					{
						if (ContainerUtils.IsRunningInContainer())
						{
							string dtsPortString = Environment.GetEnvironmentVariable("DTS_PORT");
							if (!string.IsNullOrEmpty(dtsPortString) && int.TryParse(dtsPortString, out int port))
							{
								dtsPort = port;
							}
						}
						else
						{
							using (var key = Registry.LocalMachine.OpenSubKey("SOFTWARE\\Obrotro\\Config"))
							{
								if (key != null)
								{
									// Outside a container the registry DTS_PORT must be a DWORD. A
									// string value makes the cast throw, and the catch then leaves
									// the URL uncached and null.
									dtsPort = (int)key.GetValue("DTS_PORT", dtsPort);
								}
							}
						}
					}

					// Inside a container without HOST_ADDRESS, this returns null and caches
					// nothing, so the next call tries again.
					if (string.IsNullOrEmpty(address))
					{
						return null;
					}

					var builder = new UriBuilder(scheme, address, dtsPort, "Obrotro/[service]");
					_localServiceRoutingTemplateUrl = builder.ToString();
				}
				catch
				{ }


				return _localServiceRoutingTemplateUrl;
			}
		}

		/// <summary>
		/// Hold GctServiceUrl registry value
		/// </summary>
		private string _gctServiceUrl;

		/// <summary>
		///  URL of the GctService container
		/// </summary>
		public string GctServiceUrl
		{
			get
			{
				// Only a non-empty URL is cached. Null or empty results are re-read on every call.
				if (!string.IsNullOrEmpty(_gctServiceUrl))
				{
					return _gctServiceUrl;
				}

				if (ContainerUtils.IsRunningInContainer())
				{
					_gctServiceUrl = Environment.GetEnvironmentVariable("GctServiceUrl");
				}
				else
				{
					try
					{
						using (var key = Registry.LocalMachine.OpenSubKey("SOFTWARE\\Obrotro\\Config"))
						{
							if (key != null)
							{
								var gctServiceUrl = (string)key.GetValue("GctServiceUrl");
								StaticLogHelper<StaticFmaLogBuilder>.TraceMsg("Get GctServiceUrl from registry: {0}", gctServiceUrl);

								_gctServiceUrl = gctServiceUrl;
							}
						}
					}
					catch (Exception e)
					{
						StaticLogHelper<StaticFmaLogBuilder>.TraceErr("Exception when reading GctServiceUrl from registry: {0}", e);
					}
				}

				return _gctServiceUrl;
			}
		}

		/// <summary>
		/// Hold RootOfTrustUrl registry value
		/// </summary>
		private string _rootOfTrustUrl;

		/// <summary>
		/// URL of the root of trust container
		/// </summary>
		public string RootOfTrustUrl
		{
			get
			{
				// Only a non-empty URL is cached. Null or empty results are re-read on every call.
				if (!string.IsNullOrEmpty(_rootOfTrustUrl))
				{
					return _rootOfTrustUrl;
				}

				if (ContainerUtils.IsRunningInContainer())
				{
					_rootOfTrustUrl = Environment.GetEnvironmentVariable("RootOfTrustUrl");
				}
				else
				{
					try
					{
						using (var key = Registry.LocalMachine.OpenSubKey("SOFTWARE\\Obrotro\\Config"))
						{
							if (key != null)
							{
								var rotUrl = (string)key.GetValue("RootOfTrustUrl");
								StaticLogHelper<StaticFmaLogBuilder>.TraceMsg("Get RootOfTrustUrl from registry: {0}", rotUrl);

								_rootOfTrustUrl = rotUrl;
							}
						}
					}
					catch (Exception e)
					{
						StaticLogHelper<StaticFmaLogBuilder>.TraceErr("Exception when reading RootOfTrustUrl from registry: {0}", e);
					}
				}

				return _rootOfTrustUrl;
			}
		}

		/// <summary>
		/// Gets the central config rest URI.
		/// </summary>
		public Uri CentralConfigRestUri => new UriBuilder(HttpRouterOrJarUri) { Path = "/obrotro/configuration/api/" }.Uri;

		/// <summary>
		/// Hold InstanceGuid registry value
		/// </summary>
		private Guid? _instanceGuid;

		/// <summary>
		/// Instance GUID for CDF
		/// </summary>
		public Guid InstanceGuid
		{
			get
			{
				if (_instanceGuid != null)
				{
					return _instanceGuid.Value;
				}

				// If InstanceGuid is absent or invalid, a random GUID is generated once and kept
				// for the life of the singleton.
				if (Guid.TryParse(Environment.GetEnvironmentVariable("InstanceGuid"), out var instanceGuid))
				{
					_instanceGuid = instanceGuid;
				}

				if (_instanceGuid == null)
				{
					_instanceGuid = Guid.NewGuid();
				}

				return _instanceGuid.Value;
			}
		}

		/// <summary>
		/// Hold ServiceConfigurationDataRefreshIntervalSecs value
		/// </summary>
		private int? _serviceConfigurationDataRefreshIntervalSecs;

		/// <summary>
		/// Gets the service configuration data refresh interval in seconds.
		/// </summary>
		public int ServiceConfigurationDataRefreshIntervalSecs
		{
			get
			{
				if (_serviceConfigurationDataRefreshIntervalSecs == null)
				{
					// Try environment variable first
					string envVar = Environment.GetEnvironmentVariable("ServiceConfigurationDataRefreshIntervalSecs");
					// Defaults to 20 seconds when the variable is missing or not an integer. Zero
					// and negative values are accepted as they are.
					_serviceConfigurationDataRefreshIntervalSecs =
						int.TryParse(envVar, out int value) ? value : 20;
				}

				return _serviceConfigurationDataRefreshIntervalSecs.Value;
			}
		}

		/// <summary>
		/// Convert ";" separated ports in the form of
		/// "hostPort1->containerPort1;hostPort2->containerPort2" to a mapping from each container
		/// port to its host port
		/// </summary>
		/// <param name="ports"></param>
		/// <returns></returns>
		public static ReadOnlyDictionary<ushort, ushort> PortMappingsFromString(string ports)
		{
			var mappedPorts = new Dictionary<ushort, ushort>();

			if (!string.IsNullOrEmpty(ports))
			{
				string[] mappedPortsArray =
					ports.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
				foreach (string portMap in mappedPortsArray)
				{
					string[] hostAndContainerPorts =
						portMap.Split(new[] { "->" }, StringSplitOptions.RemoveEmptyEntries);
					// An entry is dropped if it has fewer than two parts or if either part is not
					// a number from 0 to 65535. Any text after a second "->" is ignored.
					if (hostAndContainerPorts.Length >= 2
						&& ushort.TryParse(hostAndContainerPorts[0], out ushort hostPort)
						&& ushort.TryParse(hostAndContainerPorts[1], out ushort containerPort))
					{
						// Last if there are duplicates
						mappedPorts[containerPort] = hostPort;
					}
				}
			}

			// An empty string or null yields an empty read-only map, never null.
			return new ReadOnlyDictionary<ushort, ushort>(mappedPorts);
		}

		/// <summary>
		/// Returns the value of TLS_ENABLED environment variable when the service is running inside a container.
		/// When not running inside a container it will read the TlsEnabled value in
		/// the configuration registry key.
		/// The default value is 1 for TLS mode.
		/// </summary>
		public static int TlsEnabled()
		{
			// Default to TLS mode
			if (_tlsEnabled != null)
			{
				return _tlsEnabled.Value;
			}

			try
			{
				// The default of 1 is stored before any lookup, so if parsing or the registry cast
				// throws, the catch leaves TLS on and that value stays cached for the process.
				_tlsEnabled = 1;
				if (ContainerUtils.IsRunningInContainer())
				{
					string envVariableValue = Environment.GetEnvironmentVariable("TLS_ENABLED");
					// Zero means plain HTTP and any positive value means TLS. Callers compare with
					// "> 0" or "== 0", so a negative value counts as non-TLS in the router URI but
					// as TLS in the routing template URL.
					if (!string.IsNullOrEmpty(envVariableValue) && int.TryParse(envVariableValue, out int value))
					{
						_tlsEnabled = value;
					}
				}
				else
				{
					using (var key = Registry.LocalMachine.OpenSubKey("SOFTWARE\\Obrotro\\Config"))
					{
						if (key != null)
						{
							// The registry value must be a DWORD. Any other type throws on the
							// cast, and the catch keeps the cached default of 1. When the value is
							// absent, the cached default is passed back unchanged.
							_tlsEnabled = (int)key.GetValue("TlsEnabled", _tlsEnabled);
						}
					}
				}
			}
			catch
			{ /* Default to TLS mode */ }

			return _tlsEnabled.Value;
		}

		/// <summary>
		/// Returns true is this service is a JAR deployment and not a Deployed service.
		/// </summary>
		public static bool IsJarAndNotDeployedService(string serviceName)
		{
			try
			{
				if (ContainerUtils.IsRunningInContainer())
				{
					// The first check: anything other than the exact "jar" tenant, including an
					// unset variable, is not a jar deployment.
					if (Environment.GetEnvironmentVariable("TenantId") != "jar")
					{
						return false;
					}
				}
				else
				{
					using (var key = Registry.LocalMachine.OpenSubKey("SOFTWARE\\Obrotro\\Config"))
					{
						if (key != null)
						{
							// Outside a container, a missing Config key skips this check, so the
							// method falls through to the FMA_SERVICE_NAME check.
							if ((string)key.GetValue("TenantId", "") != "jar")
							{
								return false;
							}
						}
					}
				}

				if (ContainerUtils.IsRunningInContainer())
				{
					// The second check: a jar tenant counts only when the given name differs from
					// FMA_SERVICE_NAME. A name equal to it falls through to false.
					if (Environment.GetEnvironmentVariable("FMA_SERVICE_NAME") != serviceName)
					{
						return true;
					}
				}
				else
				{
					using (var key = Registry.LocalMachine.OpenSubKey("SOFTWARE\\Obrotro\\Config"))
					{
						if (key != null)
						{
							if ((string)key.GetValue("FMA_SERVICE_NAME", "") != serviceName)
							{
								return true;
							}
						}
					}
				}
			}
			catch
			{
			}

			return false;
		}

		/// <summary>
		/// Returns the FMA uri
		/// </summary>
		/// <returns>FMA uri</returns>
		public static Uri GetServiceRestUrl(string serviceName)
		{
			var isTlsEnabled = TlsEnabled() > 0;
			string scheme = isTlsEnabled ? "https" : "http";
			ushort port = isTlsEnabled ? Instance.HttpRouterTlsPort : Instance.HttpRouterPort;
			// When IsJarAndNotDeployedService is true, port 9000 replaces the router port, while
			// the scheme still follows the TLS setting.
			port = ServiceSettings.IsJarAndNotDeployedService(serviceName) ? (ushort)9000 : port;
			var hostNameProvider = new HostNameProvider(HostNameType.DnsFullyQualified);
			// The service name is lower-cased in the path. A null serviceName throws here.
			return new Uri($"{scheme}://{hostNameProvider.HostName}:{port}/obrotro/{serviceName.ToLower()}/api/");
		}

		/// <summary>
		/// Lazy init the <see cref="ServiceSettings"/> singleton
		/// </summary>
		private static readonly Lazy<ServiceSettings> Lazy = new Lazy<ServiceSettings>(() => { return new ServiceSettings(); });

		/// <summary>
		/// Gets the singleton instance of <see cref="ServiceSettings"/>.
		/// </summary>
		public static ServiceSettings Instance => Lazy.Value;

		/// <summary>
		/// Determine if our process is running in the context of a service or a console
		/// </summary>
		/// <param name="pId">The process id</param>
		/// <returns>True if our process is running in the context of a service</returns>
		private static bool IsService(uint pId)
		{
			if (_isService != null)
			{
				return _isService.Value;
			}

			try
			{
				// Outside a container, session 0 together with a non-interactive process is taken
				// to mean a Windows service. WMI is queried only inside a container.
				if (!ContainerUtils.IsRunningInContainer())
				{
					_isService = Process.GetCurrentProcess().SessionId == 0
						&& !Environment.UserInteractive;
					return _isService.Value;
				}
				else
				{
					var query = new System.Management.ObjectQuery(
						$"SELECT * FROM Win32_Service WHERE ProcessId =\"{pId}\"");

					using (var searcher = new System.Management.ManagementObjectSearcher(query))
					{
						// Any Win32_Service whose ProcessId matches is enough to mark the process
						// as a service.
						foreach (System.Management.ManagementObject queryObj in searcher.Get().OfType<System.Management.ManagementObject>())
						{
							_isService = true;
							return _isService.Value;
						}
					}
				}
			}
			catch
			{
			}

			// No match, or any WMI or process exception, caches false. The cached value is static,
			// so a later pId argument is ignored.
			_isService = false;
			return _isService.Value;
		}
	}
}
