/*
 * Supplies identity settings for one virtual site to an observer, reading them from the cloud data
 * store and keeping them current by polling. Initialize picks a default descriptor if none was
 * set, stops earlier polling, gives the observer its first configuration and builds a one-shot
 * timer, which StartMonitoring then arms. Each tick fetches the configuration again and
 * re-initializes the observer only when it differs from the last one used, then re-arms the timer
 * while monitoring stays on. When a fetch fails, the last used configuration is returned; if there
 * is none, URIs built from the descriptor's routing template are used. Separately, service key
 * parameters for a tenant are looked up by tenant id or by virtual site id.
 */
using System;
using Obrotro.Fma.Sdk.Identity.Interface;
using System.Timers;
using System.Diagnostics;
using System.Collections.Generic;
using System.Reflection;
using Obrotro.Fma.Sdk.ServiceCommon.VirtualSite;
using Obrotro.Fma.Sdk.ServiceCommon.VirtualSiteManager;
using Obrotro.Fma.Sdk.Utilities;
using Obrotro.Fma.Sdk.Utilities.Logging;
using Obrotro.Fma.Sdk.Utilities.Plugin;
using Obrotro.CloudServices;
using Obrotro.CloudServices.ServiceRuntime.ApiClient;
using Obrotro.RalveVan.Cloud.DataStore.Client;
using Obrotro.Fma.Sdk.ServiceCommon.DataStore;
using Obrotro.Xaxd.Authentication.Profiles;

namespace Obrotro.Fma.Sdk.Identity.Settings.Cloud.VirtualSite
{
	[Plugin("VirtualSiteCloud")]
	public sealed class VirtualSiteCloudProvider: MarshalByRefObject, IIdentitySettingsProvider, IDisposable
	{
		/// <summary>
		/// Guards starting, stopping and disposing the timer, and the re-arm at the end of a tick,
		/// so a StopMonitoring call made during a tick cannot be undone by that tick's restart.
		/// </summary>
		private readonly object _refreshLock = new object();
		private volatile bool _disposed;
		private IIdentitySettingsObserver _observer;
		private Timer _refreshTimer;
		/// <summary>
		/// Needed because AutoReset is off: the tick's finally block reads this flag to decide
		/// whether to start the timer again.
		/// </summary>
		private volatile bool _keepMonitoring;
		private IVirtualSiteDescriptor _virtualSiteDescriptor;
		/// <summary>
		/// Serves both as the baseline for change detection on each tick and as the fallback
		/// returned when a later fetch fails.
		/// </summary>
		private IDictionary<string, object> _lastUsedConfiguration;

		#region IIdentitySettingsProvider Implementation
		/// <summary>
		/// With a null provider this only ensures a descriptor; no observer is set and no timer is
		/// built. Monitoring does not begin until StartMonitoring is called.
		/// </summary>
		public void Initialize(IIdentitySettingsObserver provider)
		{
			if (_virtualSiteDescriptor == null)
			{
				// Only taken when SetVirtualSiteDescriptor has not been called yet, so a custom
				// descriptor must be set before Initialize for the first configuration to use it.
				_virtualSiteDescriptor = VirtualSiteManager.SingleVirtualSiteDescriptor();

				StaticLogHelper.TraceMsg ("VirtualSiteCloudProvider.Initialize: Set default IVirtualSiteDescriptor: {0}", _virtualSiteDescriptor);
			}

			//If the given provider is not null
			if (provider != null)
			{
				//Stop monitoring the old provider
				StopMonitoring();

				//Set the current provider as the observer
				_observer = provider;

				//Initialize the observer
				InitializeProvider();

				//Create the cache refresh timer
				_refreshTimer = new Timer(TimeSpan.FromMinutes(VirtualSiteCloudProviderSettings.RefreshIntervalInMins).TotalMilliseconds)
				{
					AutoReset = false
				};
				// Each tick fires once and re-arms itself in OnTimerChanged, so ticks never
				// overlap; with a 5-minute interval and a 2-minute fetch, ticks start about 7
				// minutes apart.
				_refreshTimer.Elapsed += OnTimerChanged;
			}
		}

		public void StartMonitoring()
		{
			lock (_refreshLock)
			{
				// Does nothing before Initialize has run with a non-null provider, and returns
				// early if the timer is already running.
				if (_refreshTimer != null)
				{
					//Start monitoring for changes if it is turned off
					if (_refreshTimer.Enabled)
					{
						return;
					}
					_refreshTimer.Start();
					_keepMonitoring = true;
				}
			}
		}

		public void StopMonitoring()
		{
			lock (_refreshLock)
			{
				if (_refreshTimer != null)
				{
					_refreshTimer.Stop();
					_keepMonitoring = false;
				}
			}
		}

		public string Name
		{
			get { return "VirtualSiteCloud"; }
		}

		/// Returns the version of the provider
		public Version Version
		{
			get
			{
				// The assembly's file version must parse as a Version, or the constructor throws.
				FileVersionInfo fileInfo = FileVersionInfo.GetVersionInfo(Assembly.GetExecutingAssembly().Location);
				return new Version(fileInfo.FileVersion);
			}
		}
		#endregion

		#region Public Methods
		public void SetXaeDetails(Guid virtualSiteId, IVirtualSiteDescriptor mtUserVirtualSiteDescriptor)
		{
			throw new NotSupportedException("VirtualSiteCloudProvider.SetXaeDetails method not supported for VirtualSite based plugin");
		}

		public void SetVirtualSiteDescriptor(IVirtualSiteDescriptor virtualSiteDescriptor)
		{
			// The current observer is not re-initialized here; the new descriptor takes effect on
			// the next tick, when the fetched configuration is compared with the last one used.
			_virtualSiteDescriptor = virtualSiteDescriptor ?? throw new ArgumentNullException(nameof(virtualSiteDescriptor), "VirtualSiteCloudProvider.SetVirtualSiteDescriptor: a non-null descriptor is required");
		}

		public void GetServiceKeyParametersForTenant(TenantContext tenantContext, out string tenantId, out string serviceName, out string instanceId, out string serviceKey)
		{
			if (!FmaEnv.IsCloud)
			{
				throw new NotImplementedException("VirtualSiteIdentitySettingsProvider.GetServiceKeyParametersForTenant method not supported on-prem");
			}
			
			if (tenantContext == null)
			{
				throw new ArgumentNullException(nameof(tenantContext));
			}
			if (!tenantContext.IsValid())
			{
				throw new ArgumentException("Invalid tenantContext");
			}

			// A CID or TID takes priority, so a context carrying both a tenant and a VirtualSiteId
			// is resolved by tenant id.
			if (tenantContext.ContainsProperty(TenantProperties.CID) || tenantContext.ContainsProperty(TenantProperties.TID))
			{
				tenantId = tenantContext.TenantId;
				GetServiceKeyParametersForTenantId(tenantId, out serviceName, out instanceId, out serviceKey);
			}
			else if (tenantContext.ContainsProperty(TenantProperties.VirtualSiteId))
			{
				// On this route the tenant id is not read from the context but taken from the
				// stored profile's CustomerId.
				GetServiceKeyParametersForVirtualSiteId(tenantContext.VirtualSiteId.Value, out tenantId, out serviceName, out instanceId, out serviceKey);
			}
			else
			{
				throw new ArgumentException("tenantContext did not contain tenantId or virtualSiteId");
			}
		}

		#endregion

		#region Private Methods

		/// Initializes the observer with the virtual site configuration
		private void InitializeProvider()
		{
			var providerConfig = GetVirtualSiteConfig();
			StaticLogHelper.TraceMsg("VirtualSiteCloudProvider.InitializeProvider: Initializing identity provider '{0}, Config Present: {1}'",
				_observer.Name, providerConfig != null);
			// The observer may receive null here when the fetch failed outright.
			_observer.Initialize(providerConfig);
			// A configuration the observer rejected is not stored, so it is never reused as a
			// fallback or compared against on later ticks.
			if (_observer.IsInitialized)
			{
				_lastUsedConfiguration = providerConfig;
			}
		}

		/// Callback on timer
		private void OnTimerChanged(object state, EventArgs arguments)
		{
			try
			{
				var keyValues = GetVirtualSiteConfig();
				// A null result leaves the observer on its current settings.
				if (keyValues != null)
				{
					if (_lastUsedConfiguration == null || !IsEqual(keyValues, _lastUsedConfiguration))
					{
						StaticLogHelper.TraceMsg("VirtualSiteCloudProvider.OnTimerChanged: Initializing identity provider '{0}'", _observer.Name);
						_observer.Initialize(keyValues);
						_lastUsedConfiguration = keyValues;
					}
				}
			}
			catch (Exception ex)
			{
				// Exceptions are logged and swallowed so that the finally block still re-arms the
				// timer.
				StaticLogHelper.TraceErr("VirtualSiteCloudProvider.OnTimerChanged: Exception: {0}", ex);
			}
			finally
			{
				lock (_refreshLock)
				{
					//If monitoring is still enabled
					if (_keepMonitoring)
					{
						//Restart the timer
						_refreshTimer.Start();
					}
				}
			}
		}

		/// Gets the identity config from the cloud datastore
		private IDictionary<string, object> GetVirtualSiteConfig()
		{
			// Returns null when no observer or descriptor is set, when the customer id is empty,
			// or when the data store client or customer id lookup throws.
			if (_observer == null)
			{
				StaticLogHelper.TraceErr("VirtualSiteCloudProvider.GetVirtualSiteConfig: Failed. No identity provider has been set.");
				return null;
			}

			if (_virtualSiteDescriptor == null)
			{ 
				StaticLogHelper.TraceErr("VirtualSiteCloudProvider.GetVirtualSiteConfig: Failed. No descriptor has been set.");
				return null;
			}

			IDictionary<string, object> configKeyValues = null;
			try
			{
				var dsClient = _virtualSiteDescriptor.GetDataStoreClient();
				var customerId = dsClient.GetCustomerId();
				if (string.IsNullOrEmpty(customerId) == false)
				{

					try
					{
						// An empty result counts as a failure, the same as a fetch error.
						configKeyValues = dsClient.GetCwcSettings();

						//Throw not found exception
						if (configKeyValues == null || configKeyValues.Count == 0)
						{
							// Thrown so that an empty result takes the same fallback path in the
							// catch below as a failed fetch.
							throw new KeyNotFoundException(string.Format("VirtualSiteCloudProvider.GetVirtualSiteConfig: Failed to find Identity settings for provider '{0}' for customer id '{1}'",
								_observer.Name, customerId));
						}
					}
					catch (Exception ex)
					{
						bool isLastUsedConfigAvailable = (_lastUsedConfiguration != null);
						string message = "VirtualSiteCloudProvider.GetVirtualSiteConfig: Failed to get configuration from cloud datastore, isLastUsedConfigAvailable = " + isLastUsedConfigAvailable + ".";
						message += isLastUsedConfigAvailable ? " Using previous available config" :
						"Falling back to defaults";

						StaticLogHelper.TraceErr("{0}. Exception {1}", message, ex);

						if (isLastUsedConfigAvailable)
						{
							// Returned as-is, skipping the enrichment below; a dictionary built
							// earlier by this method already holds those keys.
							return _lastUsedConfiguration;
						}

						// Placeholders are replaced by plain string substitution: a template
						// "[service]/[customer]" with customer "c1" gives "ticketing/c1" here and
						// "identity/c1" on the next line.
						var ticketingUri = _virtualSiteDescriptor.RoutingTemplateUri.Replace("[service]", "ticketing").Replace("[customer]", customerId);
						var identityUri = _virtualSiteDescriptor.RoutingTemplateUri.Replace("[service]", "identity").Replace("[customer]", customerId);
						var directoryUri = _virtualSiteDescriptor.RoutingTemplateUri.Replace("[service]", "directory").Replace("[customer]", customerId);
						var cwsUri = _virtualSiteDescriptor.RoutingTemplateUri.Replace("[service]", "cws").Replace("[customer]", customerId);

						configKeyValues = new Dictionary<string, object>
						{
							{ "RoutingTemplateUri", _virtualSiteDescriptor.RoutingTemplateUri },
							{ "TicketingUri", ticketingUri },
							{ "IdentityUri", identityUri },
							{ "DirectoryUri", directoryUri },
							{ "CwsUri", cwsUri },
							{ "Tenant", customerId }
						};
					}

					if (configKeyValues != null)
					{
						var serviceKeyParameters = new ServiceKeyParameters
						{
							ServiceName = (Optional<string>)_virtualSiteDescriptor.ServiceName,
							InstanceId = (Optional<string>)_virtualSiteDescriptor.ServiceInstanceId,
							SigningKey = (Optional<string>)_virtualSiteDescriptor.ServiceKey
						};
						// Dictionary Add throws if the key is already present; the outer catch
						// then logs it and the method returns the dictionary filled only up to
						// that point.
						configKeyValues.Add("CustomerId", customerId);
						configKeyValues.Add("ServiceKeyParameters", serviceKeyParameters);
						// The HkmvClient must be a DataStoreClientBase; otherwise the cast throws
						// and is handled by the outer catch.
						configKeyValues.Add("DataStoreServiceUri", ((DataStoreClientBase)dsClient.HkmvClient).ServiceUri);
						configKeyValues.Add("VirtualSiteId", _virtualSiteDescriptor.VirtualSiteId.ToString());
						configKeyValues.Add("DDCUri", _virtualSiteDescriptor.PublicHttpAddress);
						FeatureHelper.AddGetFeatureHelperToConfig(configKeyValues);

						StaticLogHelper.TraceMsg("VirtualSiteCloudProvider.GetVirtualSiteConfig: successfully obtained virtual site's cloud configuration");
					}
				}
			}
			catch (Exception ex)
			{
				StaticLogHelper.TraceMsg("VirtualSiteCloudProvider.GetVirtualSiteConfig: Failed to get configuration from cloud datastore, Exception: {0}.", ex);
			}

			// return config key-values
			return configKeyValues;
		}

		/// Get service key parameters for specified tenant
		private void GetServiceKeyParametersForTenantId(string tenantId, out string serviceName, out string instanceId, out string serviceKey)
		{
			// Both null and empty tenant ids are reported as ArgumentNullException.
			if (string.IsNullOrEmpty(tenantId))
			{
				throw new ArgumentNullException(nameof(tenantId));
			}

			var dsClient = _virtualSiteDescriptor.GetDataStoreClient();

			var obviNexAuthenticationProfile = dsClient.GetTenantCredentials(tenantId);
			// Service name, instance id and key must all be non-empty; the exception message lists
			// the first two but not the key.
			if (string.IsNullOrEmpty(obviNexAuthenticationProfile.ServiceName) ||
				string.IsNullOrEmpty(obviNexAuthenticationProfile.InstanceId) ||
				string.IsNullOrEmpty(obviNexAuthenticationProfile.ServiceKey))
			{
				throw new InvalidOperationException(
					$"TenantId:{tenantId}, ServiceName:{obviNexAuthenticationProfile.ServiceName}, InstanceId:{obviNexAuthenticationProfile.InstanceId}");
			}

			serviceName = obviNexAuthenticationProfile.ServiceName;
			instanceId = obviNexAuthenticationProfile.InstanceId;
			serviceKey = obviNexAuthenticationProfile.ServiceKey;
		}

		/// Get service key parameters for specified virtualSite
		private void GetServiceKeyParametersForVirtualSiteId(Guid virtualSiteId, out string tenantId, out string serviceName, out string instanceId, out string serviceKey)
		{
			var dsClient = _virtualSiteDescriptor.GetDataStoreClient();

			var obviNexAuthenticationProfile = dsClient.GetTenantCredentialsForVirtualSiteId(virtualSiteId);
			// Same check as for a tenant id, plus a non-empty CustomerId, since that value becomes
			// the returned tenant id.
			if (string.IsNullOrEmpty(obviNexAuthenticationProfile.CustomerId) ||
				string.IsNullOrEmpty(obviNexAuthenticationProfile.ServiceName) ||
				string.IsNullOrEmpty(obviNexAuthenticationProfile.InstanceId) ||
				string.IsNullOrEmpty(obviNexAuthenticationProfile.ServiceKey))
			{
				throw new InvalidOperationException(
					$"VirtualSiteId:{virtualSiteId}, TenantId:{obviNexAuthenticationProfile.CustomerId}, ServiceName:{obviNexAuthenticationProfile.ServiceName}, InstanceId:{obviNexAuthenticationProfile.InstanceId}");
			}

			tenantId = obviNexAuthenticationProfile.CustomerId;
			serviceName = obviNexAuthenticationProfile.ServiceName;
			instanceId = obviNexAuthenticationProfile.InstanceId;
			serviceKey = obviNexAuthenticationProfile.ServiceKey;
		}
		/// <summary>
		/// Compares key by key regardless of order: {a:1,b:2} equals {b:2,a:1}, but {a:1} does not
		/// equal {a:"1"}, because the default comparer for object uses the value's Equals. If
		/// either argument is null the result is false, even when both are null.
		/// </summary>
		public static bool IsEqual<TKey, TValue>(IDictionary<TKey, TValue> first, IDictionary<TKey, TValue> second)
		{
			if (first == null || second == null)
			{
				StaticLogHelper.TraceMsg("VirtualSiteCloudProvider.IsEqual: One of the dictionaries is null");
				return false;
			}

			// A count check first means the single pass over the first dictionary is enough: equal
			// counts and every key of the first found in the second leave no extra keys in the
			// second.
			if (first.Count != second.Count)
			{
				StaticLogHelper.TraceMsg("VirtualSiteCloudProvider.IsEqual: The number of elements in the dictionaries are different");
				return false;
			}

			foreach (var pair in first)
			{
				if (!second.TryGetValue(pair.Key, out var value))
				{
					StaticLogHelper.TraceMsg("VirtualSiteCloudProvider.IsEqual: {0} not found in the second dictionary", pair.Key);
					return false;
				}

				if (!EqualityComparer<TValue>.Default.Equals(pair.Value, value))
				{
					StaticLogHelper.TraceMsg("VirtualSiteCloudProvider.IsEqual: {0} - {1} != {2} not found in the second dictionary", pair.Key, pair.Value, value);
					return false;
				}
			}
			StaticLogHelper.TraceMsg("VirtualSiteCloudProvider.IsEqual: Both the dictionaries are identical");
			return true;
		}
		#endregion
		#region IDispose Implementation

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		/// <summary>
		/// Disposes the object
		/// </summary>
		/// <param name="disposing">True to dispose all managed objects</param>
		private void Dispose(bool disposing)
		{
			// Repeated calls do nothing once _disposed is set.
			if (!_disposed)
			{
				if (disposing)
				{
					// Clearing _keepMonitoring first means a tick still running will not restart a
					// timer that is about to be disposed and set to null.
					StopMonitoring();

					lock (_refreshLock)
					{
						if (_refreshTimer != null)
						{
							_refreshTimer.Dispose();
							_refreshTimer = null;
						}
					}
				}
				_disposed = true;
			}
		}
		#endregion
	}
}
