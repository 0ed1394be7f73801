namespace Obrotro.CloudServices.ServiceRuntime.Routing
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Reflection;

    /// <summary>
    /// Name of the services know by the framework.
    /// </summary>
    public static class ServiceNames
    {
        /// <summary>
        /// Access Control.
        /// </summary>
        public const string AccessControl = nameof(AccessControl);

        /// <summary>
        /// Active Use.
        /// </summary>
        public const string ActiveUse = nameof(ActiveUse);

        /// <summary>
        /// Administrators.
        /// </summary>
        [Obsolete("Administrators is the old name for DelegatedAdministration, it's no longer part of cloud", true)]
        public const string Administrators = nameof(Administrators);

        /// <summary>
        /// AgentHub.
        /// </summary>
        public const string AgentHub = nameof(AgentHub);

        /// <summary>
        /// AgentHubWorker.
        /// </summary>
        public const string AgentHubWorker = nameof(AgentHubWorker);

        /// <summary>
        /// Aggregation Server.
        /// </summary>
        public const string Aggregation = nameof(Aggregation);

        /// <summary>
        /// AggregationWorker.
        /// </summary>
        public const string AggregationWorker = nameof(AggregationWorker);

        /// <summary>
        /// Black Box Monitor.
        /// </summary>
        public const string BlackBoxMonitor = nameof(BlackBoxMonitor);

        /// <summary>
        /// Canary Services.
        /// </summary>
        public const string CanaryServices = nameof(CanaryServices);

        /// <summary>
        /// Canary Cloud.
        /// </summary>
        [Obsolete("CanaryCloud service is now obsolete, use CanaryServices instead", true)]
        public const string CanaryCloud = nameof(CanaryCloud);

        /// <summary>
        /// Cloud Library.
        /// </summary>
        [Obsolete("CloudLibrary is the old name of TemplateLibrary", true)]
        public const string CloudLibrary = nameof(CloudLibrary);

        /// <summary>
        /// Cloud License.
        /// </summary>
        public const string CloudLicense = nameof(CloudLicense);

        /// <summary>
        /// Core.
        /// </summary>
        public const string Core = nameof(Core);

        /// <summary>
        /// CoreWorker.
        /// </summary>
        public const string CoreWorker = nameof(CoreWorker);

        /// <summary>
        /// Credential Wallet.
        /// </summary>
        public const string CredentialWallet = nameof(CredentialWallet);

        /// <summary>
        /// Customers.
        /// </summary>
        public const string Customers = nameof(Customers);

        /// <summary>
        /// Obrotro Cloud Services.
        /// </summary>
        public const string Cws = nameof(Cws);

        /// <summary>
        /// CWSWorker host name.
        /// </summary>
        public const string CwsWorker = nameof(CwsWorker);

        /// <summary>
        /// Delegated Administration.
        /// </summary>
        public const string DelegatedAdmin = "DelegatedAdministration";

        /// <summary>
        /// Delegated Administration Worker.
        /// </summary>
        public const string DelegatedAdministrationWorker = nameof(DelegatedAdministrationWorker);

        /// <summary>
        /// Demo Resource Provider.
        /// </summary>
        public const string DemoResourceProvider = nameof(DemoResourceProvider);

        /// <summary>
        /// Directory.
        /// </summary>
        public const string Directory = nameof(Directory);

        /// <summary>
        /// Encryption.
        /// </summary>
        public const string Encryption = nameof(Encryption);

        /// <summary>
        /// Fas Hub.
        /// </summary>
        public const string FasHub = nameof(FasHub);

        /// <summary>
        /// Fas Hub Worker.
        /// </summary>
        public const string FasHubWorker = nameof(FasHubWorker);

        /// <summary>
        /// Features.
        /// </summary>
        public const string Features = nameof(Features);

        /// <summary>
        /// Health Data Alert Store.
        /// </summary>
        public const string HealthDataAlertStore = nameof(HealthDataAlertStore);

        /// <summary>
        /// Health Data Request Worker.
        /// </summary>
        public const string HealthDataRequestWorker = nameof(HealthDataRequestWorker);

        /// <summary>
        /// Health Data Status Manager.
        /// </summary>
        public const string HealthDataStatusManager = nameof(HealthDataStatusManager);

        /// <summary>
        /// Health Data Store.
        /// </summary>
        public const string HealthDataStore = nameof(HealthDataStore);

        /// <summary>
        /// Heartbeat Worker.
        /// </summary>
        public const string HeartbeatWorker = nameof(HeartbeatWorker);

        /// <summary>
        /// Identity.
        /// </summary>
        public const string Identity = nameof(Identity);

        /// <summary>
        /// Identity Monitor.
        /// </summary>
        public const string IdentityMonitorWorker = nameof(IdentityMonitorWorker);

        /// <summary>
        /// Licensing.
        /// </summary>
        public const string Licensing = nameof(Licensing);

        /// <summary>
        /// Licensing Worker.
        /// </summary>
        public const string LicensingWorker = nameof(LicensingWorker);

        /// <summary>
        /// Media Storage.
        /// </summary>
        public const string MediaStorage = nameof(MediaStorage);

        /// <summary>
        /// Messaging.
        /// </summary>
        public const string Messaging = nameof(Messaging);

        /// <summary>
        /// Messaging Worker.
        /// </summary>
        public const string MessagingWorker = nameof(MessagingWorker);

        /// <summary>
        /// Mock Connector.
        /// </summary>
        public const string MockConnector = nameof(MockConnector);

        /// <summary>
        /// Mock Resource Provider.
        /// </summary>
        public const string MockResourceProvider = nameof(MockResourceProvider);

        /// <summary>
        /// Notifications.
        /// </summary>
        public const string Notifications = nameof(Notifications);

        /// <summary>
        /// Notifications Worker.
        /// </summary>
        public const string NotificationsWorker = nameof(NotificationsWorker);

        /// <summary>
        /// Nps.
        /// </summary>
        public const string Nps = nameof(Nps);

        /// <summary>
        /// NpsWorker host name.
        /// </summary>
        public const string NpsWorker = nameof(NpsWorker);

        /// <summary>
        /// Onboarding.
        /// </summary>
        public const string OnboardingApi = nameof(OnboardingApi);

        /// <summary>
        /// Orders Api.
        /// </summary>
        public const string OrdersApi = nameof(OrdersApi);

        /// <summary>
        /// Office365.
        /// </summary>
        public const string Office365 = nameof(Office365);

        /// <summary>
        /// Partner.
        /// </summary>
        public const string Partner = nameof(Partner);

        /// <summary>
        /// Rate Card.
        /// </summary>
        public const string RateCard = nameof(RateCard);

        /// <summary>
        /// Receiver Demo.
        /// </summary>
        public const string ReceiverDemo = nameof(ReceiverDemo);

        /// <summary>
        /// Registry.
        /// </summary>
        [Obsolete("Registry service is no longer part of cloud")]
        public const string Registry = nameof(Registry);

        /// <summary>
        /// Releases.
        /// </summary>
        public const string Releases = nameof(Releases);

        /// <summary>
        /// ReleasesApi.
        /// </summary>
        public const string ReleasesApi = nameof(ReleasesApi);

        /// <summary>
        /// ResourceProviders.
        /// </summary>
        public const string ResourceProviders = nameof(ResourceProviders);

        /// <summary>
        /// Scheduler.
        /// </summary>
        public const string Scheduler = nameof(Scheduler);

        /// <summary>
        /// Service Profiles.
        /// </summary>
        public const string ServiceProfiles = nameof(ServiceProfiles);

        /// <summary>
        /// Settings Manager.
        /// </summary>
        public const string SettingsManager = nameof(SettingsManager);

        /// <summary>
        /// Store Front Configuration.
        /// </summary>
        public const string StoreFrontConfiguration = nameof(StoreFrontConfiguration);

        /// <summary>
        /// Store Front Worker.
        /// </summary>
        public const string StoreFrontWorker = nameof(StoreFrontWorker);

        /// <summary>
        /// System Log.
        /// </summary>
        public const string SystemLog = nameof(SystemLog);

        /// <summary>
        /// Template Library.
        /// </summary>
        public const string TemplateLibrary = nameof(TemplateLibrary);

        /// <summary>
        /// Resource Location Management.
        /// </summary>
        public const string ResourceLocationManagement = nameof(ResourceLocationManagement);

        /// <summary>
        /// Ticketing.
        /// </summary>
        public const string Ticketing = nameof(Ticketing);

        /// <summary>
        /// Trust.
        /// </summary>
        public const string Trust = nameof(Trust);

        /// <summary>
        /// WebHooks.
        /// </summary>
        public const string Webhooks = nameof(Webhooks);

        /// <summary>
        /// WebHooksWorker.
        /// </summary>
        public const string WebHooksWorker = nameof(WebHooksWorker);

        /// <summary>
        /// Web Relay.
        /// </summary>
        [Obsolete("WebRelay service is no longer part of cloud", true)]
        public const string WebRelay = nameof(WebRelay);

        /// <summary>
        /// WorkersManager.
        /// </summary>
        public const string WorkersManager = nameof(WorkersManager);

        /// <summary>
        /// Reflection over public fields: every const name, obsolete ones included, is both key and
        /// value. Two constants with the same value would make the type initializer throw.
        /// </summary>
        private static readonly Dictionary<string, string> ServiceNameDictionary = typeof(ServiceNames).GetFields().Select(p => p.GetValue(null).ToString()).ToDictionary(v => v, v => v);

        /// <summary>
        /// Test if the string contains a valid service.
        /// </summary>
        /// <param name="service">Service name to test.</param>
        /// <returns>True if valid, false otherwise.</returns>
        public static bool IsValid(string service)
        {
            if (service == null)
            {
                throw new ArgumentNullException(nameof(service));
            }

            // Matching ignores case, so "core" is valid. Obsolete names also count as valid.
            return GetNames().Any(v => v.Equals(service, StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>
        /// Get a list of service names.
        /// </summary>
        /// <returns>An Enumerable of strings.</returns>
        public static IEnumerable<string> GetNames()
        {
            // Each call returns the values, in the dictionary's own enumeration order.
            return ServiceNameDictionary.Values;
        }
    }
}
