/*
 * Checks that an on-premises interservice manager (ISM) can still find services when only a static
 * endpoints file is available. Each test first marks the process as on-premises through
 * IsmEnvironment.Set and has IsmEnvironment write an endpoints file. ServiceEndpoints then turns
 * that file into service instances, which go either to an ISM built by IsmFactory or straight to
 * StaticServiceDiscovery and UnifiedServiceDiscovery. The tests fix how contracts, hosts and
 * addresses become instance fields, which files give nothing, and how lookups filter by type,
 * interface and version.
 */
using System;
using System.IO;
using System.Linq;
using Obrotro.Fma.Sdk.InterServiceManager.ServiceDiscovery;
using Obrotro.Fma.Sdk.InterServiceManager.Types;
using Obrotro.Fma.Sdk.ServiceCommon.Ism;
using Obrotro.Fma.Sdk.ServiceCommon.ServiceDiscovery;
using Obrotro.Fma.Sdk.ServiceCommon.Settings;
using Obrotro.Fma.Sdk.Utilities.Logging;
using Xunit;

namespace Ism.Tests
{
    public class StaticDiscoveryTests
    {
        [Fact]
        public void Job_on_premises_ism_discovers_services_from_a_static_file()
        {
            // The cloud flag is set before the factory runs; the assertions below expect the
            // legacy manager type that goes with an on-premises setting.
            IsmEnvironment.Set(cloud: false);
            // With no arguments, WriteEndpointsFile writes the default endpoints and hosts, which
            // the next test shows give four instances.
            var instances = ServiceEndpoints.GetServiceInstancesFromConfigFile(IsmEnvironment.WriteEndpointsFile());

            // The using declaration disposes the ISM when the test ends.
            using var ism = IsmFactory.Create(FmaNullLog.Instance, IsmEnvironment.Sid, Guid.Empty);
            // The filter keeps only the version-2 Config instance, the interservice one, so
            // discovery has exactly one static instance to fall back on.
            IsmFactory.Initialize(ism, Guid.NewGuid(), instances.Where(i => i.ServiceType == "Config" && i.Version == 2));

            Assert.Equal(InterServiceManagerType.IsmLegacy, ism.IsmType);
            Assert.True(ism.Initialized);
            // For an on-premises legacy ISM, discovery goes through CcServiceDiscovery, not
            // StaticServiceDiscovery.
            Assert.IsType<CcServiceDiscovery>(ism.ServiceDiscovery);
            // The configuration service cannot be reached here, so discovery answers with the static instances.
            var found = Assert.Single(ism.ServiceDiscovery.GetServiceInstances(Guid.Empty.ToString(), "Config", null, "InterService", 2));
            Assert.Equal("http://localhost/Obrotro/Configuration/v2", found.Address);
            // The metadata names the discovery type that answered, which is CcServiceDiscovery
            // even though the instance came from the static list.
            Assert.Equal(nameof(CcServiceDiscovery), found.MetadataMap["ServiceDiscoveryType"]);
        }

        [Fact]
        public void Config_file_endpoints_become_instances_by_contract_host_and_address()
        {
            IsmEnvironment.Set(cloud: false);
            // Keying by address lets each expected entry be read directly; ToDictionary would
            // throw if two instances shared an address.
            var instances = ServiceEndpoints.GetServiceInstancesFromConfigFile(IsmEnvironment.WriteEndpointsFile())
                .ToDictionary(i => i.Address);

            // Unmapped contract, unknown host and missing bindingConfiguration are dropped.
            Assert.Equal(4, instances.Count);
            var config = instances["http://localhost/Obrotro/Configuration/v2"];
            // Version 2 matches the /v2 suffix at the end of the address.
            Assert.Equal(("Config", "wcf_HTTP_kerb", "InterService", 2), (config.ServiceType, config.Binding, config.InterfaceType, config.Version));
            // For localhost, both the account and its SID are the local SID that IsmEnvironment
            // supplies.
            Assert.Equal((IsmEnvironment.Sid, IsmEnvironment.Sid), (config.ServiceAccount, config.ServiceAccountSid));
            var log = instances["http://ddc1.corp.local/Obrotro/ConfigurationLoggingService/v1"];
            // A remote host's account is given as the upper-case domain and host name followed by
            // $, and its SID is the one given for that host in the file.
            Assert.Equal(("Log", 1, @"CORP.LOCAL\DDC1$", "S-1-5-21-1-2-3-1002"), (log.ServiceType, log.Version, log.ServiceAccount, log.ServiceAccountSid));
            var legacy = instances["http://ddc1.corp.local/Obrotro/ConfigurationService"];
            // This unsuffixed Config address comes back as version 1 with the SDK interface and an
            // empty binding, while the unsuffixed Host address on the next line gets version 0.
            Assert.Equal(("Config", "", "SDK", 1), (legacy.ServiceType, legacy.Binding, legacy.InterfaceType, legacy.Version));
            Assert.Equal(("Hyp", 0), (instances["http://ddc1.corp.local/Obrotro/Host"].ServiceType, instances["http://ddc1.corp.local/Obrotro/Host"].Version));

            // A host whose name holds another host's name keeps its own SID; a host starting with v is unversioned.
            var near = ServiceEndpoints.GetServiceInstancesFromConfigFile(IsmEnvironment.WriteEndpointsFile(@"
    <endpoint address=""http://ddc10.corp.local/Obrotro/Host/v1"" binding=""wsHttpBinding"" bindingConfiguration=""HttpBinding"" name=""a"" contract=""Obrotro.Host.Logic.IHostApi"" />
    <endpoint address=""http://vdc1.corp.local/Obrotro/Host"" binding=""wsHttpBinding"" bindingConfiguration=""HttpBinding"" name=""b"" contract=""Obrotro.Host.Logic.IHostApi"" />", @"
    <host name=""ddc1"" serviceAccountSid=""S-1-5-21-1-2-3-1001"" />
    <host name=""ddc10"" serviceAccountSid=""S-1-5-21-1-2-3-1010"" />
    <host name=""vdc1"" serviceAccountSid=""S-1-5-21-1-2-3-1020"" />")).ToDictionary(i => i.Address);
            // ddc10.corp.local begins with ddc1, yet the SID expected is the one given for ddc10,
            // not the ddc1 value.
            Assert.Equal("S-1-5-21-1-2-3-1010", near["http://ddc10.corp.local/Obrotro/Host/v1"].ServiceAccountSid);
            Assert.Equal(0, near["http://vdc1.corp.local/Obrotro/Host"].Version);
        }

        [Fact]
        public void A_missing_or_unusable_config_file_gives_no_instances()
        {
            IsmEnvironment.Set(cloud: false);
            // A path that does not exist gives an empty result rather than an exception.
            Assert.Empty(ServiceEndpoints.GetServiceInstancesFromConfigFile(Path.Combine(Path.GetTempPath(), "no-such-endpoints.config")));
            // An empty hosts section makes the file unusable: even the localhost endpoints that
            // work in the default file give nothing.
            Assert.Empty(ServiceEndpoints.GetServiceInstancesFromConfigFile(IsmEnvironment.WriteEndpointsFile(hosts: "")));
            // A file whose only endpoint has an unmapped contract gives nothing.
            Assert.Empty(ServiceEndpoints.GetServiceInstancesFromConfigFile(IsmEnvironment.WriteEndpointsFile(
                @"<endpoint address=""http://localhost/Obrotro/Other/v1"" binding=""wsHttpBinding"" bindingConfiguration=""b"" name=""e"" contract=""Some.IContract"" />")));
            // A "/v" that is not followed by a number fails the whole file.
            Assert.Empty(ServiceEndpoints.GetServiceInstancesFromConfigFile(IsmEnvironment.WriteEndpointsFile(
                @"<endpoint address=""http://localhost/Obrotro/Host/vNext"" binding=""wsHttpBinding"" bindingConfiguration=""b"" name=""h"" contract=""Obrotro.Host.Logic.IHostApi"" />")));
        }

        [Fact]
        public void Static_discovery_filters_with_wildcards_and_unified_discovery_joins_without_duplicates()
        {
            IsmEnvironment.Set(cloud: false);
            var file = IsmEnvironment.WriteEndpointsFile();
            // StaticServiceDiscovery reads the file itself; Initialized tells whether that read
            // succeeded.
            using var discovery = new StaticServiceDiscovery(file);

            Assert.True(discovery.Initialized);
            // Asterisks act as wildcards, so all four instances from the default file come back.
            Assert.Equal(4, discovery.GetServiceInstances("vs", "*", "*", "*").Count());
            // Matching ignores case: lower-case config and interservice still find the version-2
            // Config instance.
            Assert.Single(discovery.GetServiceInstances("vs", "config", null, "interservice", 2));
            // The version must match exactly, and no instance has version 3.
            Assert.Empty(discovery.GetServiceInstances("vs", "Config", null, "InterService", 3));

            // Two static discoveries over the same file and a no-op discovery are combined here.
            using var unified = new UnifiedServiceDiscovery(new IServiceDiscovery[] { discovery, new StaticServiceDiscovery(file), new NoOpServiceDiscovery(new NoOpDiscoverySettings(true)) });
            // Each static source gives the two Config instances, versions 2 and 1; the union keeps
            // two, not four, because duplicate instances are merged.
            Assert.Equal(2, unified.GetServiceInstances("vs", "Config").Count());
            // A missing file leaves the discovery uninitialized instead of throwing.
            Assert.False(new StaticServiceDiscovery(Path.Combine(Path.GetTempPath(), "none.config")).Initialized);
        }
    }
}
