namespace Obrotro.Fma.Sdk.ServiceCommon.ServiceDiscovery
{
    using Obrotro.Fma.Sdk.InterServiceManager.Types;
    using System;
    using System.IO;
    using System.Collections.Generic;
    using System.Reflection;
    using System.Linq;
    using System.Xml;
    using System.Xml.Schema;
    using System.ServiceModel.Configuration;
    using Obrotro.Fma.Sdk.Utilities.Logging;
    using Obrotro.Fma.Sdk.Utilities;
    using Obrotro.Fma.Sdk.ServiceCommon.Settings;
    using System.Globalization;
    using Obrotro.Xaxd.Utils.Collections;
    using StaticLogHelper = Obrotro.Fma.Sdk.Utilities.Logging.StaticLogHelper<Obrotro.Fma.Sdk.Utilities.StaticFmaLogBuilder>;

    /// <summary>
    /// ServiceEndpoints manages the service endpoint information provided by the Static Service Discovery config file.
    /// </summary>
    public static class ServiceEndpoints
    {
        private const string EndpointPrefix = "/Obrotro/";

        private const string EndpointVersion = "/v";

        private const string LegacyV1ConfigAddressSuffix = "/Obrotro/ConfigurationService";

        private const string LegacyV1OrchestrationAddressSuffix = "/Obrotro/Orchestration/Api";

        /// <summary>
        /// Maps the service fragment of an endpoint address to its service type.
        /// </summary>
        private static readonly Dictionary<string, string> EndpointServiceTypes = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase)
        {
            ["Broker"] = "Broker",
            ["BrokerAdminService"] = "Broker",
            ["BrokerAdminQuery"] = "Broker",
            ["BrokerEnvTests"] = "Broker",
            ["CdsController"] = "Broker",
            ["ADIdentity"] = "Acct",
            ["AdIdentityContract"] = "Acct",
            ["AppLibrary"] = "AppLib",
            ["ConfigurationLogging"] = "Log",
            ["ConfigurationLoggingService"] = "Log",
            ["Configuration"] = "Config",
            ["ConfigurationContract"] = "Config",
            ["ConfigurationService"] = "Config",
            ["DelegatedAdmin"] = "Admin",
            ["DelegatedAdminContract"] = "Admin",
            ["EnvTest"] = "EnvTest",
            ["EnvTestServiceContract"] = "EnvTest",
            ["Host"] = "Hyp",
            ["HostContract"] = "Hyp",
            ["MachineCreation"] = "Prov",
            ["MachineCreationContract"] = "Prov",
            ["Monitor"] = "Monitor",
            ["Orchestration"] = "Orch",
            ["Trust"] = "Trust",
            ["VdaUpdateService"] = "Vus"
        };

        /// <summary>
        /// Maps the endpoint contract to its inter service management InterfaceType.
        /// </summary>
        private static readonly Dictionary<string, string> EndpointInterfaceTypes = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase)
        {
            ["Obrotro.Fma.Sdk.InterServiceManager.Types.IConfigurationServiceApi"] = "InterService",
            ["Obrotro.Broker.Admin.SDK.IBrokerAdminService"] = "SDK",
            ["Obrotro.Broker.Admin.IBrokerAdminQuery"] = "InterService",
            ["Obrotro.Cds.Leasing.ILeasingControl"] = "ResourceLeasing",
            ["Obrotro.Fma.Sdk.ServiceControl.Interface.IServiceControl"] = "ServiceControl",
            ["Obrotro.EnvTest.Interfaces.IEnvTestApi"] = "EnvironmentTest",
            ["Obrotro.AppLibrary.Logic.IPowerShellSdk"] = "SDK",
            ["Obrotro.AppLibrary.Logic.InterService.IAppLibApi"] = "InterService",
            ["Obrotro.Fma.Sdk.ServiceCore.KeySharing.IPeerKeyDistributionApi"] = "Peer",
            ["Obrotro.ConfigurationLogging.Logic.IConfigurationLoggingService"] = "SDK",
            ["Obrotro.ConfigurationLogging.Logic.IConfigurationLoggingApi"] = "InterService",
            ["Obrotro.DelegatedAdmin.Logic.IDelegatedAdminContract"] = "SDK",
            ["Obrotro.DelegatedAdmin.Logic.IDelegatedAdminApiV1"] = "InterService",
            ["Obrotro.DelegatedAdmin.Logic.IDelegatedAdminApiV2"] = "InterService",
            ["Obrotro.DelegatedAdmin.Logic.IDelegatedAdminApiV3"] = "InterService",
            ["Obrotro.DelegatedAdmin.Logic.IDelegatedAdminApiV4"] = "InterService",
            ["Obrotro.Fma.Sdk.AdminInterfaces.IFmaAdministrationQuery"] = "FMAAdministrationQuery",
            ["Obrotro.EnvTest.Logic.IEnvTestContract"] = "SDK",
            ["Obrotro.EnvTest.Logic.IEnvTestPeerApi"] = "Peer",
            ["Obrotro.Trust.Logic.ITrustApi"] = "InterService",
            ["Obrotro.Trust.Logic.ITrustAdminQuery"] = "InterService",
            ["Obrotro.Trust.Logic.IPowerShellSdk"] = "SDK",
            ["Obrotro.Monitor.Logic.IMonitor"] = "SDK",
            ["Obrotro.Monitor.Logic.IMonitorPeerApi"] = "MonitorConfig",
            ["Obrotro.Fma.CommandQueues.ICommand"] = "Command",
            ["Obrotro.Monitor.Logic.IMonitorData"] = "OData",
            ["Obrotro.Monitor.Logic.IMonitorInterServiceData"] = "ODataSDK",
            ["Obrotro.Host.Logic.ISdkHostingUnitService"] = "SDK",
            ["Obrotro.Host.Logic.IHostApi"] = "InterService",
            ["Obrotro.ADIdentity.Logic.ISdkADIdentityService"] = "SDK",
            ["Obrotro.ADIdentity.Logic.IADIdentityApi"] = "InterService",
            ["Obrotro.MachineCreation.Logic.IMachineCreationService"] = "SDK",
            ["Obrotro.MachineCreation.Logic.IMachineCreationApi"] = "InterService",
            ["Obrotro.Configuration.Logic.IConfigurationService"] = "SDK",
            ["Obrotro.Configuration.Logic.IConfigurationContract"] = "SDK",
            ["Obrotro.Configuration.Logic.IFeatureChecksApi"] = "FeatureChecks",
            ["Obrotro.Orchestration.Logic.IPowerShellSdk"] = "SDK",
            ["Obrotro.VdaUpdateService.Logic.IVdaUpdateServiceContract"] = "SDK",
            ["Obrotro.VdaUpdateService.Logic.IVdaUpdateServiceApiV1"] = "InterService"
        };

        /// <summary>
        /// Use Service Endpoints when building Static lists such as HostConnectionConfig, TrustHostControl etc.
        /// </summary>
        public static IReadOnlyList<ServiceInstance> GetServiceInstancesFromTemplate()
        {
            var serviceInstances = new List<ServiceInstance>();

            var assembly = Assembly.GetExecutingAssembly();

            var tlsEnabled = ServiceSettings.TlsEnabled();

            var contracts = GetContracts();

            using (var resourceStream = assembly.GetManifestResourceStream("Obrotro.Fma.Sdk.ServiceCommon.ServiceDiscovery.StaticServiceDiscovery.config"))
            {
                var xmlReaderSettings = new XmlReaderSettings()
                {
                    DtdProcessing = DtdProcessing.Parse,
                    ValidationType = ValidationType.Schema,
                };

                xmlReaderSettings.ValidationEventHandler += new ValidationEventHandler(ValidationCallback);

                using (var xmlReader = XmlReader.Create(resourceStream, xmlReaderSettings))
                {
                    // The host names here must appear in the rebuilt addresses so that
                    // BuildServiceInstances can find each one's SID by host name match.
                    var serviceAccountSids = ServiceSettings.Instance.DdcHostNamesSids;

                    foreach (var serviceAccountSid in serviceAccountSids)
                    {
                        StaticLogHelper.TraceMsg("GetServiceInstancesFromTemplate: HostName: '{0}', SID: '{1}'", serviceAccountSid.Key, serviceAccountSid.Value);
                    }

                    var endpointDefinitions = GetEndpointDefinitions(xmlReader);

                    // Throws ArgumentException when no template endpoint has a mapped contract;
                    // unlike the config-file path, this method does not catch it.
                    var relevantDefinitions = FilterEndpointDefinition(contracts, endpointDefinitions);

                    // enhance endpoint definition with inter service management info
                    relevantDefinitions.ForEach(e => UpdateEndpointDefinition(e, contracts));

                    StaticLogHelper.TraceMsg("GetServiceInstancesFromTemplate: retrieved {0} template endpoints that match the contracts", relevantDefinitions.Count);

                    // update the endpoint definitions to use each host name in place of the template host
                    List<EndpointDefinition> updatedEndpointDefinitions = new List<EndpointDefinition>();

                    foreach (var definition in relevantDefinitions)
                    {
                        foreach (var hostName in serviceAccountSids.Keys)
                        {
                            var newDefinition = new EndpointDefinition(definition);

                            // Every template endpoint is copied once per known host, replacing the
                            // template host, port and scheme; with N endpoints and M hosts the
                            // result has N*M definitions. Port 19097 with HTTPS is used when TLS
                            // is enabled, otherwise 9097 with HTTP.
                            var builder = new UriBuilder(definition.EndpointAddress) { Port = (tlsEnabled > 0) ? 19097 : 9097, Host = hostName, Scheme = (tlsEnabled > 0) ? Uri.UriSchemeHttps : Uri.UriSchemeHttp };

                            if (tlsEnabled > 0)
                            {
                                // The binding configuration name is expected to contain "Http"; a
                                // name with the secure variant is derived by plain case-sensitive
                                // replacement, so a name without "Http" is left unchanged.
                                newDefinition.BindingConfiguration = newDefinition.BindingConfiguration.Replace("Http", "Https");
                            }

                            newDefinition.EndpointAddress = builder.ToString();

                            updatedEndpointDefinitions.Add(newDefinition);
                        }
                    }

                    StaticLogHelper.TraceMsg("GetServiceInstancesFromTemplate: retrieved {0} endpoints that match the contracts", updatedEndpointDefinitions.Count);

                    BuildServiceInstances(serviceInstances, serviceAccountSids, updatedEndpointDefinitions);

                    StaticLogHelper.TraceEntryExit("GetServiceInstancesFromTemplate retrieves these {0} instances:", serviceInstances.Count);

                    foreach (var instance in serviceInstances)
                    {
                        StaticLogHelper.TraceMsg("    {0}", instance.Trace());
                    }

                    return serviceInstances;
                }
            }
        }

        /// <summary>
        /// Use Service Endpoints when building Static lists such as HostConnectionConfig, TrustHostControl etc.
        /// </summary>
        /// <param name="configFile"> Config file to be loaded for the ServiceEndpoints </param>
        /// <returns>The service instances built from the configFile</returns>
        public static IReadOnlyList<ServiceInstance> GetServiceInstancesFromConfigFile(string configFile)
        {
            var serviceInstances = new List<ServiceInstance>();

            try
            {
                if (!File.Exists(configFile))
                {
                    StaticLogHelper.TraceEntryExit("GetServiceInstancesFromConfigFile returns 0 instances, did not find config file: {0}", configFile);
                    return serviceInstances;
                }

                StaticLogHelper.TraceEntryExit("GetServiceInstancesFromConfigFile is reading endpoints from {0}", configFile);

                // collect host service accounts so that update to only include ones like on this host (DNS Alias url is dissected)
                var serviceAccountSids = GetServiceAccountSids(configFile);

                // BuildServiceInstances finds each endpoint's SID by host name, so with no hosts
                // every endpoint would be skipped; failing here is caught below and returns an
                // empty list.
                if (serviceAccountSids == null || serviceAccountSids.Count == 0)
                {
                    //endpoint address will not match any SID; throw an exception.
                    throw new ArgumentException("Failed to find any ServiceAccountSid");
                }

                var contracts = GetContracts();

                // read the config file
                IReadOnlyList<EndpointDefinition> allEndpoints = GetEndpointDefinitions(configFile);

                List<EndpointDefinition> relevantEndpointDefinitions = FilterEndpointDefinition(contracts, allEndpoints);

                // enhance endpoint definition with inter service management info
                relevantEndpointDefinitions.ForEach(e => UpdateEndpointDefinition(e, contracts));

                StaticLogHelper.TraceMsg("GetServiceInstancesFromConfigFile: retrieved {0} endpoints that match the contracts", relevantEndpointDefinitions.Count);

                // Build the service instances
                StaticLogHelper.TraceMsg("GetServiceInstancesFromConfigFile: building ServiceInstances from endpoint list");

                BuildServiceInstances(serviceInstances, serviceAccountSids, relevantEndpointDefinitions);

                StaticLogHelper.TraceEntryExit("GetServiceInstancesFromConfigFile retrieves these {0} instances:", serviceInstances.Count);

                foreach (var instance in serviceInstances)
                {
                    StaticLogHelper.TraceMsg("    {0}", instance.Trace());
                }
            }
            catch (Exception ex)
            {
                StaticLogHelper.TraceErr("GetServiceInstancesFromConfigFile failed with error {0}", ex.Message);
            }

            StaticLogHelper.TraceEntryExit("GetServiceInstancesFromConfigFile returns {0} instances", serviceInstances.Count);
            return serviceInstances;
        }

        /// <summary>
        /// Builds the service instances from the selected service configurations
        /// </summary>
        /// <param name="serviceInstances"> List of service instances </param>
        /// <param name="serviceAccountSids"> List of service account sids </param>
        /// <param name="endpointList"> List of endpoints </param>
        private static void BuildServiceInstances(
            List<ServiceInstance> serviceInstances,
            IReadOnlyDictionary<string, string> serviceAccountSids,
            List<EndpointDefinition> endpointList)
        {
            foreach (var endpoint in endpointList)
            {
                var address = endpoint.EndpointAddress;

                // Trailing slashes are removed so that the version suffix and the legacy suffix
                // checks in GetVersion see the address end exactly on the version or service name.
                address = address.TrimEnd(' ', '/');

                // enhance endpoint definition with version, serviceaccountsid, and service type
                int version = GetVersion(address);

                // A host name matches when it equals the address host or its first dot-separated
                // label; dictionary order decides between several matches.
                var addressHost = new UriBuilder(address).Host;
                var serviceAccountSid = serviceAccountSids.FirstOrDefault(sid => addressHost.Equals(sid.Key, StringComparison.OrdinalIgnoreCase) || addressHost.StartsWith(sid.Key + ".", StringComparison.OrdinalIgnoreCase)).Value;

                if (string.IsNullOrEmpty(serviceAccountSid))
                {
                    // This Endpoint Address information doesn't match any service account; ignore
                    StaticLogHelper.TraceErr("GetServiceInstancesFromConfigFile: could not find the ServiceAccountSid for endpoint {0}; ignore", address);
                    continue;
                }

                var serviceAccount = serviceAccountSid;

                var builder = new UriBuilder(address);

                // derive ServiceAccount from the host part of url address
                // i.e. {DDC} in {http,https}://{DDC}.{DOMAIN}/...
                // For gMSA, serviceAccount is the expected format of the raw SID being reported from the Inter Service Manager
                var dotSeparator = builder.Host.IndexOf('.');

                if (dotSeparator >= 0)
                {
                    // Turns the host into a DOMAIN\HOST$ machine account, e.g. "ddc1.corp.local"
                    // becomes "CORP.LOCAL\DDC1$". A host with no dot keeps the raw SID as the
                    // service account.
                    serviceAccount = (builder.Host.Substring(dotSeparator + 1) + "\\" + builder.Host.Substring(0, dotSeparator) + "$").ToUpperInvariant();
                }

                var serviceType = GetServiceType(address);

                if (string.IsNullOrEmpty(serviceType))
                {
                    // Service type was not found; ignore
                    StaticLogHelper.TraceErr("GetServiceInstancesFromConfigFile: could not find the ServiceType for endpoint {0}; ignore", address);
                    continue;
                }

                var serviceInstance = BuildServiceInstance(endpoint, address, version, serviceAccountSid, serviceAccount, serviceType);

                serviceInstances.Add(serviceInstance);
            }
        }

        /// <summary>
        /// Build a single service instance.
        /// </summary>
        /// <param name="endpoint">Endpoint to use to build the ServiceInstance</param>
        /// <param name="address">Address to use to build the ServiceInstance</param>
        /// <param name="version">Version of the endpoint address</param>
        /// <param name="serviceAccountSid">SID of the service account used by the endpoint</param>
        /// <param name="serviceAccount">Service account of the endpoint</param>
        /// <param name="serviceType">Type of service used by the endpoint</param>
        private static ServiceInstance BuildServiceInstance(
            EndpointDefinition endpoint,
            string address,
            int version,
            string serviceAccountSid,
            string serviceAccount,
            string serviceType)
        {
            // File version of the running process, added to the metadata only when available;
            // MainModule can be null, giving no ServiceVersion entry.
            var serviceVersion = System.Diagnostics.Process.GetCurrentProcess().MainModule?.FileVersionInfo.FileVersion;
            var machineId = Xaxd.Utils.Windows.MachineId.GetMachineId();

            var newInstance = new ServiceInstance
            {
                Address = address,
                Binding = endpoint.Binding,
                InterfaceType = endpoint.InterfaceType,
                ServiceGroupName = string.Empty,
                ServiceGroupUid = Guid.Empty,
                ServiceType = serviceType,
                Version = version,
                MetadataMap = new Dictionary<string, string>
                {
                    { "ServiceHostingMode", ServiceSettings.Instance.ServiceHostingMode.ToString() },
                    { "ServiceDiscoveryType", "ServiceRegistryDiscovery" }
                },
                ServiceAccount = serviceAccount,
                ServiceAccountSid = serviceAccountSid
            };

            // Container hosting modes also record the host name as ContainerId so instances from
            // different containers can be told apart.
            if ((ServiceSettings.Instance.ServiceHostingMode == ServiceHostingMode.ConsoleInContainer) ||
                (ServiceSettings.Instance.ServiceHostingMode == ServiceHostingMode.WindowsServiceInContainer))
            {
                newInstance.MetadataMap.Add("ContainerId", ServiceSettings.Instance.HostName);
            }

            if (!string.IsNullOrEmpty(serviceVersion))
            {
                newInstance.MetadataMap.Add("ServiceVersion", serviceVersion);
            }

            if (!string.IsNullOrEmpty(machineId))
            {
                newInstance.MetadataMap.Add("MachineId", machineId);
            }

            return newInstance;
        }

        /// <summary>
        /// Gets the service type of the endpoint address
        /// </summary>
        /// <param name="address">Endpoint Address to use to find the service type</param>
        /// <returns>The servicetype if found in this assembly's EndpointServiceTypes; else empty string</returns>
        private static string GetServiceType(string address)
        {
            var serviceType = string.Empty;

            var serviceFragmentIndex = address.IndexOf(EndpointPrefix, StringComparison.OrdinalIgnoreCase);

            // Greater than zero, not zero: the prefix must follow a scheme and host, so an address
            // that starts with the prefix yields no service type.
            if (serviceFragmentIndex > 0)
            {
                var serviceFragment = address.Substring(serviceFragmentIndex + EndpointPrefix.Length);

                // ConfigurationLogging and ConfigurationLoggingService are the only exceptions to :-
                // Check service fragment starts with a substring,so that multiple Contracts hit as we
                // then use this dictionary with the InterfaceType from the Contract, to determine the ServiceGroup.
                // e.g.
                //    endpointAddress="http://{DDC}.{DOMAIN}/Obrotro/DelegatedAdmin" contract="Obrotro.DelegatedAdmin.Logic.IDelegatedAdminApiV1"
                //    endpointAddress="http://{DDC}.{DOMAIN}/Obrotro/DelegatedAdmin" contract="Obrotro.DelegatedAdmin.Logic.IDelegatedAdminApiV2"
                //
                // so a dictionary key of "DelegatedAdmin" would match both given a service fragment of DelegatedAdmin. We look then use that key
                // to index into the Contracts (i.e. EndpointInterfaceTypes) to get a ServiceGroup.
                if (serviceFragment.StartsWith("ConfigurationLogging", StringComparison.OrdinalIgnoreCase))
                {
                    serviceType = EndpointServiceTypes["ConfigurationLogging"];
                }
                else
                {
                    // Takes the first key in dictionary enumeration order that prefixes the
                    // fragment, so longer keys sharing a prefix with a shorter one (e.g.
                    // "Configuration" and "ConfigurationService") resolve only because they map to
                    // the same type. A new key whose prefix collides with an existing key of
                    // another type must be special-cased like ConfigurationLogging above.
                    var foundEndPointKey = EndpointServiceTypes.Keys.FirstOrDefault(prefix => serviceFragment.StartsWith(prefix, StringComparison.OrdinalIgnoreCase));

                    if (!string.IsNullOrEmpty(foundEndPointKey))
                    {
                        serviceType = EndpointServiceTypes[foundEndPointKey];
                    }
                }
            }

            return serviceType;
        }

        /// <summary>
        /// Gets the endpoint version from its address
        /// </summary>
        /// <param name="address">Endpoint Address to use to find the version</param>
        /// <returns>Return a version number</returns>
        private static int GetVersion(string address)
        {
            // Addresses ending in one of the legacy suffixes are version 1; otherwise everything
            // after the last "/v" must parse as an integer, e.g. ".../Obrotro/Broker/v2" gives 2,
            // and no "/v" gives 0. A "/v" that is followed by non-digits throws FormatException,
            // which in the config-file path is caught by the caller and ends with an empty or
            // partial list.
            var version = (address.EndsWith(LegacyV1ConfigAddressSuffix, StringComparison.OrdinalIgnoreCase) ||
                           address.EndsWith(LegacyV1OrchestrationAddressSuffix, StringComparison.OrdinalIgnoreCase)) ?
                1 : // Handle special cases where version 1 is implied.
                address.LastIndexOf(EndpointVersion, StringComparison.Ordinal) switch
                {
                    -1 => 0,
                    var index when index <= address.IndexOf("://", StringComparison.Ordinal) + 2 => 0,
                    var index => int.Parse(address.Substring(index + EndpointVersion.Length), CultureInfo.InvariantCulture),
                };

            return version;
        }

        #region Contract determination

        /// <summary>
        /// Create Contract dictionary from Assembly to test for mapped InterfaceType
        /// </summary>
        /// <returns>The contract mapping found</returns>
        private static Dictionary<string, Tuple<string, string>> GetContracts()
        {
            var contracts = new Dictionary<string, Tuple<string, string>>();

            // Update contracts with InterfaceType. Many contracts for services share the same InterfaceType
            EndpointInterfaceTypes.Keys.Iter(x => contracts[x] = Tuple.Create(x, EndpointInterfaceTypes[x]));

            return contracts;
        }

        /// <summary>
        /// Returns the filtered endpoint definition items corresponding to contract mentioned in the endpoint.
        /// </summary>
        /// <param name="contracts">Contract information found within the endpoint</param>
        /// <param name="allEndpoints">All the endpoint from the config file being considered</param>
        /// <returns>The final list of endpoints</returns>
        private static List<EndpointDefinition> FilterEndpointDefinition(Dictionary<string, Tuple<string, string>> contracts, IReadOnlyList<EndpointDefinition> allEndpoints)
        {
            // filter out endpoint where contracts do not have an entry in the contracts dictionary and trace a warning if the list count will be different
            // this is because contracts not in our contract list cannot get the required inter service management info.
            var relevantEndpointDefinitions = allEndpoints.Where(e => contracts.ContainsKey(e.EndpointContract)).ToList();

            // An empty result throws; callers rely on this to stop before building instances.
            if (!relevantEndpointDefinitions.Any())
            {
                throw new ArgumentException("Failed to find any endpoints");
            }

            StaticLogHelper.TraceMsg("FilterEndpointDefinition: '{0}' endpoint after filtering out of '{1}'", relevantEndpointDefinitions.Count, allEndpoints.Count);

            if (relevantEndpointDefinitions.Count != allEndpoints.Count)
            {
                var otherEndpoints = allEndpoints.Where(e => !contracts.ContainsKey(e.EndpointContract)).ToList();

                if (otherEndpoints.Count > 0)
                {
                    StaticLogHelper.TraceMsg("FilterEndpointDefinition: These endpoints are not accepted as they do not have a mapped InterfaceType");
                    foreach (var e in otherEndpoints)
                    {
                        StaticLogHelper.TraceMsg("FilterEndpointDefinition:    {0}", string.Format(CultureInfo.InvariantCulture, "EndpointAddress:'{0}' Binding:{1} BindingConfiguration:{2} EndpointContract:'{3}' InterfaceType:'{4}'", e.EndpointAddress, e.Binding, e.BindingConfiguration, e.EndpointContract, e.InterfaceType));
                    }
                }
            }

            return relevantEndpointDefinitions;
        }

        #endregion

        #region Xml config file handling

        /// <summary>
        /// Logs the validation errors of the XML config file
        /// </summary>
        private static void ValidationCallback(object sender, ValidationEventArgs args)
        {
            StaticLogHelper.TraceErr("Validation error {0}, ex={1}", args.Message, args.Exception);
        }

        /// <summary>
        /// Reads the XML file to find all ServiceAccountSid's needed to build the ServiceInstance list
        /// </summary>
        /// <param name="configFile">XML config file to read</param>
        /// <returns>Dictionary containing host names and service account sids</returns>
        private static Dictionary<string, string> GetServiceAccountSids(string configFile)
        {
            var serviceAccountSids = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);

            XmlReader reader = null;
            var xmlReaderSettings = new XmlReaderSettings()
            {
                DtdProcessing = DtdProcessing.Parse,
                ValidationType = ValidationType.Schema,
                XmlResolver = null,
            };

            xmlReaderSettings.ValidationEventHandler += new ValidationEventHandler(ValidationCallback);

            try
            {
                if (!File.Exists(configFile))
                {
                    throw new ArgumentException("File not found: " + configFile);
                }

                StaticLogHelper.TraceEntryExit("GetServiceAccountSids: reading from config file {0}", configFile);

                reader = XmlReader.Create(configFile, xmlReaderSettings);

                var document = new XmlDocument();
                document.Load(reader);

                // Each child of the hosts element is expected to carry name and serviceAccountSid
                // attributes; a repeated name keeps the last SID.
                var hostsNode = document.DocumentElement?.SelectSingleNode("//configuration/hosts");

                if (hostsNode == null || !hostsNode.HasChildNodes)
                {
                    throw new ArgumentException("No hosts found in config file");
                }

                foreach (XmlNode hostNode in hostsNode.ChildNodes)
                {
                    var name = hostNode.Attributes?["name"]?.Value;
                    var serviceAccountSid = hostNode.Attributes?["serviceAccountSid"]?.Value;

                    if (string.IsNullOrEmpty(name) || string.IsNullOrEmpty(serviceAccountSid))
                    {
                        // Host attribute is empty; ignore
                        StaticLogHelper.TraceErr("GetServiceAccountSids: Host attribute is missing; ignore {0}", hostNode.Value);
                        continue;
                    }

                    serviceAccountSids[name] = serviceAccountSid;
                }
            }
            catch (Exception ex)
            {
                StaticLogHelper.TraceErr("GetServiceAccountSids: fails with exception = {0}", ex);
            }
            finally
            {
                reader?.Close();
            }

            StaticLogHelper.TraceEntryExit("GetServiceAccountSids exit with {0} instances", serviceAccountSids.Count);

            return serviceAccountSids;
        }

        /// <summary>
        /// Function to read the input config file and create Endpoint Definition.
        /// </summary>
        /// <param name="configFile">The input config file as path string.</param>
        /// <returns>The read-only list of Endpoint Definitions built</returns>
        private static IReadOnlyList<EndpointDefinition> GetEndpointDefinitions(string configFile)
        {
            var xmlReaderSettings = new XmlReaderSettings()
            {
                DtdProcessing = DtdProcessing.Parse,
                ValidationType = ValidationType.Schema,
                XmlResolver = null,
            };
            xmlReaderSettings.ValidationEventHandler += new ValidationEventHandler(ValidationCallback);

            if (!File.Exists(configFile))
            {
                throw new ArgumentException("File not found: " + configFile);
            }

            StaticLogHelper.TraceEntryExit("GetEndpointDefinitions: reading from config file {0}", configFile);

            using (var reader = XmlReader.Create(configFile, xmlReaderSettings))
            {
                return GetEndpointDefinitions(reader);
            }
        }

        /// <summary>
        /// Function to read the input config file and create Endpoint Definition.
        /// </summary>
        /// <param name="reader">XmlReader to read the endpoints from.</param>
        /// <returns>The read-only list of built EndpointDefinitions</returns>
        private static IReadOnlyList<EndpointDefinition> GetEndpointDefinitions(XmlReader reader)
        {
            var serviceEndpoints = new List<ServiceEndpointElement>();
            List<EndpointDefinition> tempEndpointDefinition;

            #region Wire Parsing

            try
            {
                var document = new XmlDocument();
                document.Load(reader);

                // Only the first service element is read; its children are taken as endpoints.
                var servicesNode = document.DocumentElement?.SelectSingleNode("//configuration/system.serviceModel/services/service");

                if ((servicesNode == null) || (!servicesNode.HasChildNodes))
                {
                    throw new ArgumentException("No Services in app config");
                }

                // servicesNode.ChildNodes is a list of endpoint addresses
                serviceEndpoints = new List<ServiceEndpointElement>(servicesNode.ChildNodes.Count);

                foreach (XmlNode serviceNode in servicesNode.ChildNodes)
                {
                    var endpointAddress = serviceNode.Attributes?["address"]?.Value;
                    var binding = serviceNode.Attributes?["binding"]?.Value;
                    var bindingConfiguration = serviceNode.Attributes?["bindingConfiguration"]?.Value;
                    var bindingName = serviceNode.Attributes?["name"]?.Value;
                    var contract = serviceNode.Attributes?["contract"]?.Value;

                    if (string.IsNullOrEmpty(endpointAddress) ||
                        string.IsNullOrEmpty(binding) ||
                        string.IsNullOrEmpty(bindingConfiguration) ||
                        string.IsNullOrEmpty(bindingName) ||
                        string.IsNullOrEmpty(contract))
                    {
                        // Endpoint attribute is empty; ignore
                        StaticLogHelper.TraceErr("GetEndpointDefinitions: Endpoint attribute is empty; ignore {0}", serviceNode.Value);
                        continue;
                    }

                    var serviceEndpoint = new ServiceEndpointElement
                    {
                        Address = new Uri(endpointAddress),
                        Binding = binding,
                        BindingConfiguration = bindingConfiguration,
                        BindingName = bindingName,
                        Contract = contract
                    };

                    serviceEndpoints.Add(serviceEndpoint);
                }
            }
            catch (Exception ex)
            {
                StaticLogHelper.TraceErr("GetEndpointDefinitions: failed with error {0}", ex.Message);
            }
            finally
            {
                // The reader is closed here even when the caller also disposes it in a using
                // block; closing twice is harmless for XmlReader.
                reader?.Close();
            }

            #endregion

            // Parse failures and a file with no usable endpoints both end here with an empty list
            // instead of an exception.
            if (!serviceEndpoints.Any())
            {
                StaticLogHelper.TraceErr("GetEndpointDefinitions: No Services in config file as its malformed");
                return Array.Empty<EndpointDefinition>();
            }

            tempEndpointDefinition = new List<EndpointDefinition>(serviceEndpoints.Select(x =>
            {
                var uri = x.Address;

                return new EndpointDefinition
                {
                    EndpointAddress = uri.ToString(),
                    EndpointContract = x.Contract,
                    Binding = x.Binding.Equals("wsHttpBinding", StringComparison.OrdinalIgnoreCase) ? "wcf_HTTP_kerb" : string.Empty,
                    BindingConfiguration = x.BindingConfiguration
                };
            }));

            StaticLogHelper.TraceEntryExit("GetEndpointDefinitions returns with {0} endpoints", tempEndpointDefinition.Count);
            return tempEndpointDefinition.AsReadOnly();
        }

        /// <summary>
        /// Update the endpoint definition with the interservice management contract matching the endpoint contract and returned field
        /// </summary>
        /// <param name="endpointDefinition">Definition to update</param>
        /// <param name="contracts">Selected contract to use</param>
        private static void UpdateEndpointDefinition(EndpointDefinition endpointDefinition, IDictionary<string, Tuple<string, string>> contracts)
        {
            var x = endpointDefinition.EndpointContract;

            // The contract must be a key in the dictionary, which FilterEndpointDefinition
            // ensures; otherwise this throws KeyNotFoundException.
            endpointDefinition.InterfaceType = contracts[x].Item2;
        }
        #endregion
    }
}
