// The Config snap-in's cmdlets run as a user runs them: PowerShell hosted in-process,
// Obrotro.Configuration.Sdk imported, every cmdlet talking to the controller stand-in.
using System;
using System.IO;
using System.Linq;
using SnapIn.Tests;
using Xunit;

namespace Config.Tests
{
    /// <summary>
    /// Shared by every ConfigJobTests test through IClassFixture; the zone its constructor creates
    /// exists before any test runs, and servers and instances placed without a zone appear in it.
    /// </summary>
    public sealed class ConfigHostFixture : IDisposable
    {
        public ConfigHostFixture()
        {
            Host = new SnapInHost("Obrotro.Configuration.Sdk.dll");

            // The first zone is the site's primary zone; the tests' zones come after it.
            Host.Run("New-ConfigZone -Name Primary");
        }

        public SnapInHost Host { get; }

        public void Dispose() => Host.Dispose();
    }

    public class ConfigJobTests : IClassFixture<ConfigHostFixture>
    {
        /// <summary>
        /// One product, XDT, with editions STD and PLT; the import test compares
        /// Export-ConfigFeatureTable against this exact text.
        /// </summary>
        private const string FeatureTable = "<FeatureTable><Product Code='XDT' Name='Apps and Desktops'><Version>7.16</Version>" +
            "<LicensingModel>Concurrent</LicensingModel><Edition Code='STD'><Feature>Apps</Feature></Edition>" +
            "<Edition Code='PLT'><Feature>Apps</Feature><Feature>Zones</Feature></Edition></Product></FeatureTable>";

        private readonly SnapInHost host;

        public ConfigJobTests(ConfigHostFixture fixture) => host = fixture.Host;

        private static string Register(string group, string type, string address) =>
            $"Register-ConfigServiceInstance -ServiceGroupUid '{Guid.NewGuid()}' -ServiceGroupName {group} -ServiceType {type} -Address '{address}' " +
            "-Binding wcf_HTTP_kerb -Version 2 -ServiceAccountSid S-1-5-21-7 -InterfaceType SDK";

        /// <summary>
        /// Keeps only the exception messages, joined with " | ", so tests can compare whole
        /// messages; the result is empty when no error was raised.
        /// </summary>
        private string Message(string script) => string.Join(" | ", host.Invoke(script).Errors.Select(e => e.Exception.Message));

        [Fact]
        public void Zone_IsCreatedRenamedGivenMetadataAndRemoved()
        {
            host.Run("New-ConfigZone -Name ZoneA -Description first");
            // -PassThru makes Set return the changed zone, so its Description is read without
            // another Get.
            Assert.Equal("second", host.Run("Set-ConfigZone -Name ZoneA -Description second -PassThru").Single().Properties["Description"].Value);
            // The metadata is addressed to ZoneB by its new name, so the rename must take effect
            // first within the same script.
            host.Run("Rename-ConfigZone -Name ZoneA -NewName ZoneB; Add-ConfigZoneMetadata -ZoneName ZoneB -Name owner -Value ann; Set-ConfigZoneMetadata -ZoneName ZoneB -Name site -Value nyc");
            Assert.Equal("ann", host.Run("(Get-ConfigZoneMetadata -ZoneName ZoneB -Name owner)['owner']").Single().BaseObject);
            // The pattern has wildcards on both sides of its colon and matches the owner entry
            // added above.
            Assert.Equal("ZoneB", host.Run("(Get-ConfigZone -Metadata 'own*:a?n').Name").Single().BaseObject);
            host.Run("Remove-ConfigZoneMetadata -ZoneName ZoneB -Name owner");
            Assert.Equal(new[] { "site" }, host.Run("(Get-ConfigZone -Name ZoneB).MetadataMap.Keys").Select(k => k.BaseObject));
            // ZoneB is not primary, because the fixture's zone was created first.
            Assert.False((bool)host.Run("(Get-ConfigZone -Name ZoneB).IsPrimary").Single().BaseObject);
            host.Run("Remove-ConfigZone -Name ZoneB");
            Assert.Empty(host.Run("Get-ConfigZone -Name ZoneB"));
        }

        [Fact]
        public void EdgeServer_IsPlacedMovedRenamedAndRemoved()
        {
            host.Run("New-ConfigZone -Name Edges");
            var server = host.Run("New-ConfigEdgeServer -Name cc1 -MachineAddress cc1.example -Sid S-1-5-21-1 -Uuid ([guid]::NewGuid())").Single();
            // Created without a zone, the server is placed in Primary.
            Assert.Equal("Primary", server.Properties["ZoneName"].Value);
            // The server is moved by zone Uid, renamed, and then given metadata under its new
            // name, in that order.
            host.Run("Set-ConfigEdgeServer -Name cc1 -ZoneUid (Get-ConfigZone -Name Edges).Uid; Rename-ConfigEdgeServer -Name cc1 -NewName cc2; Set-ConfigEdgeServerMetadata -EdgeServerName cc2 -Name rack -Value r7");
            var moved = host.Run("Get-ConfigEdgeServer -Name cc2").Single();
            Assert.Equal("Edges", moved.Properties["ZoneName"].Value);
            Assert.True((bool)host.Run("(Get-ConfigZone -Name Edges).HasValidEdgeServers").Single().BaseObject);
            // The zone still holds an edge server, so removing it fails with this message.
            Assert.Equal("The zone 'Edges' is in use.", Message("Remove-ConfigZone -Name Edges"));
            // Reset-ConfigEdgeServerList clears every edge server, cc3 created just before it
            // included, which leaves Edges free to be removed.
            host.Run("Remove-ConfigEdgeServerMetadata -EdgeServerName cc2 -Name rack; Remove-ConfigEdgeServer -Name cc2; New-ConfigEdgeServer -Name cc3 -MachineAddress cc3 -Sid S-1-5-21-3 -Uuid ([guid]::NewGuid()) | Out-Null; Reset-ConfigEdgeServerList");
            Assert.Empty(host.Run("Get-ConfigEdgeServer"));
            host.Run("Remove-ConfigZone -Name Edges");
        }

        [Fact]
        public void Appliance_AnnouncedByRegistration_IsListedAndSet()
        {
            // Registering a ConnectorAppliance instance yields an appliance named after the host
            // of its address.
            host.Run(Register("Appliances", "ConnectorAppliance", "https://appliance1.example/api"));
            host.Run("Set-ConfigConnectorAppliance -Name appliance1.example -Description 'rack 3' -ConnectorType Lan");
            var appliance = host.Run("Get-ConfigConnectorAppliance -Name appliance1.example").Single();
            Assert.Equal("rack 3", appliance.Properties["Description"].Value);
            Assert.Equal("Primary", appliance.Properties["ZoneName"].Value);
        }

        [Fact]
        public void Service_MachinesOfRegisteredInstances_AreMovedBetweenZones()
        {
            host.Run("New-ConfigZone -Name Branch; " + Register("Brokers", "Broker", "http://ddc7.example/Broker/v2"));
            // The broker's machine is listed as a service in Primary until it is moved.
            Assert.Equal("Primary", host.Run("(Get-ConfigService | ? MachineName -eq ddc7.example).ZoneName").Single().BaseObject);
            host.Run("Set-ConfigService -MachineName ddc7.example -Zone Branch");
            Assert.Equal("Branch", host.Run("(Get-ConfigService | ? MachineName -eq ddc7.example).ZoneName").Single().BaseObject);
            // The moved machine appears among the Branch zone's controller names.
            Assert.Contains("ddc7.example", host.Run("(Get-ConfigZone -Name Branch).ControllerNames").Select(n => n.BaseObject));
        }

        [Fact]
        public void Registry_InstancesAreRegisteredChangedTestedAndUnregistered()
        {
            // The address points at the host's own admin address, so the availability test below
            // reaches a live service.
            var instance = host.Run(Register("Registry", "Config", $"http://{host.AdminAddress}/Obrotro/ConfigurationContract/v2")).Single();
            var uid = instance.Properties["ServiceInstanceUid"].Value;
            // Add and then Set on the same name leave the later value.
            host.Run($"Add-ConfigRegisteredServiceInstanceMetadata -ServiceInstanceUid {uid} -Name role -Value a; Set-ConfigRegisteredServiceInstanceMetadata -ServiceInstanceUid {uid} -Name role -Value b");
            Assert.Equal("b", host.Run($"(Get-ConfigRegisteredServiceInstanceMetadata -ServiceInstanceUid {uid} -Name role)['role']").Single().BaseObject);
            host.Run($"Remove-ConfigRegisteredServiceInstanceMetadata -ServiceInstanceUid {uid} -Name role");

            // Piping the instance into the availability test, which waits at most 10 seconds, must
            // report Responding.
            var status = host.Run($"Get-ConfigRegisteredServiceInstance -ServiceInstanceUid {uid} | Test-ConfigServiceInstanceAvailability -MaxDelaySeconds 10").Single();
            Assert.Equal("Responding", status.Properties["Status"].Value.ToString());

            // Port 1 on the loopback address is taken to be closed, so the same test must now
            // report NotResponding.
            host.Run($"Set-ConfigRegisteredServiceInstance -ServiceInstanceUid {uid} -Address http://127.0.0.1:1/closed");
            status = host.Run($"Get-ConfigRegisteredServiceInstance -ServiceInstanceUid {uid} | Test-ConfigServiceInstanceAvailability -MaxDelaySeconds 10").Single();
            Assert.Equal("NotResponding", status.Properties["Status"].Value.ToString());

            host.Run($"Unregister-ConfigRegisteredServiceInstance -ServiceInstanceUid {uid}");
            Assert.Empty(host.Run($"Get-ConfigRegisteredServiceInstance -ServiceInstanceUid {uid}"));
        }

        [Fact]
        public void Group_GetsMetadataAndIsRemovedWithItsInstances()
        {
            // % ServiceGroupUid keeps only the new group's uid from the registration output.
            var group = host.Run(Register("Grouped", "Acct", "http://ddc8.example/Acct/v2") + " | % ServiceGroupUid").Single().BaseObject;
            // Each piped object's properties bind by name to Register-ConfigServiceInstance's
            // parameters, registering both addresses into the same group; {{ and }} produce
            // literal braces.
            var piped = host.Run($"'http://ddc10.example/Acct/v2', 'http://ddc11.example/Acct/v2' | % {{ [pscustomobject]@{{ ServiceGroupUid = '{group}'; ServiceGroupName = 'Grouped'; " +
                "ServiceType = 'Acct'; Address = $_; Binding = 'wcf_HTTP_kerb'; Version = 2; ServiceAccountSid = 'S-1-5-21-7'; InterfaceType = 'SDK' } } | Register-ConfigServiceInstance | % Address");
            Assert.Equal(new object[] { "http://ddc10.example/Acct/v2", "http://ddc11.example/Acct/v2" }, piped.Select(a => a.BaseObject));
            host.Run($"Add-ConfigServiceGroupMetadata -ServiceGroupUid {group} -Name tier -Value gold; Set-ConfigServiceGroupMetadata -ServiceGroupUid {group} -Name tier -Value silver");
            Assert.Equal("silver", host.Run($"(Get-ConfigServiceGroupMetadata -ServiceGroupUid {group} -Name tier)['tier']").Single().BaseObject);
            host.Run($"Remove-ConfigServiceGroupMetadata -ServiceGroupUid {group} -Name tier; Remove-ConfigServiceGroup -ServiceGroupUid {group}");
            Assert.Empty(host.Run($"Get-ConfigServiceGroup -ServiceGroupUid {group}"));
            // Removing the group also removes the three instances registered in it.
            Assert.Empty(host.Run($"Get-ConfigRegisteredServiceInstance -ServiceGroupUid {group}"));
        }

        [Fact]
        public void Site_IsSetAndGivenMetadata()
        {
            // Set-ConfigSite returns the site, and the primary zone is given by name.
            var site = host.Run("Set-ConfigSite -SiteName Site1 -LicenseServerName lic1 -LicenseServerPort 27000 -PrimaryZone Primary").Single();
            Assert.Equal("Primary", site.Properties["PrimaryZoneName"].Value);
            Assert.Equal("lic1", host.Run("(Get-ConfigSite).LicenseServerName").Single().BaseObject);
            // Add and then Set on team leave dev.
            host.Run("Add-ConfigSiteMetadata -Name team -Value ops; Set-ConfigSiteMetadata -Name team -Value dev");
            Assert.Equal("dev", host.Run("(Get-ConfigSiteMetadata)['team']").Single().BaseObject);
            host.Run("Remove-ConfigSiteMetadata -Name team");
            Assert.False((bool)host.Run("(Get-ConfigSite).MetadataMap.ContainsKey('team')").Single().BaseObject);
        }

        [Fact]
        public void Product_FeatureTableIsImportedFromOneFileAndItsEditionsListed()
        {
            var dir = Directory.CreateTempSubdirectory("features").FullName;
            File.WriteAllText(Path.Combine(dir, "a.xml"), FeatureTable);
            // The path must resolve to exactly one file.
            host.Run($"Import-ConfigFeatureTable -Path '{dir}/a.xml'");
            // Export must return the imported text unchanged.
            Assert.Equal(FeatureTable, host.Run("Export-ConfigFeatureTable").Single().BaseObject);
            // The editions come back in the order they appear in the file.
            Assert.Equal(new[] { "STD", "PLT" }, host.Run("Get-ConfigProductEdition -ProductCode XDT").Select(e => e.BaseObject));
            host.Run("Set-ConfigSite -ProductCode XDT -ProductEdition STD -ProductVersion 7.16 -LicensingModel Concurrent; Reset-ConfigEnabledFeatureList");
            Assert.Equal("7.16", host.Run("(Get-ConfigLocalData).ControllerProductVersion.ToString()").Single().BaseObject);

            // A wildcard that matches no file gives the invalid-path message.
            Assert.Equal("The path is not valid.", Message($"Import-ConfigFeatureTable -Path '{dir}/*.none'"));
            File.WriteAllText(Path.Combine(dir, "b.xml"), FeatureTable);
            // With b.xml added, *.xml matches two files and the import is refused.
            Assert.Equal("A single file is required.", Message($"Import-ConfigFeatureTable -Path '{dir}/*.xml'"));
        }

        [Fact]
        public void Export_HoldsTheConfigurationUntilItIsUnchanged_AndReportsMisconfiguration()
        {
            host.Run("New-ConfigZone -Name Lonely");
            var exported = (string)host.Run("Export-ConfigConfiguration").Single().BaseObject;
            // The export includes the Lonely zone just added.
            Assert.Contains("<Name>Lonely</Name>", exported);
            // The root element's LastConfigurationChange attribute marks the state that was
            // exported.
            var last = System.Xml.Linq.XElement.Parse(exported).Attribute("LastConfigurationChange").Value;
            // Given that time, and with nothing changed since, export writes nothing.
            Assert.Empty(host.Run($"Export-ConfigConfiguration -ExistingConfigLastChangeTime '{last}'"));
            Assert.IsType<string>(host.Run("Get-ConfigMisconfigurationReport").Single().BaseObject);
            host.Run("Remove-ConfigZone -Name Lonely");
        }

        [Fact]
        public void ServiceMetadata_IsKeptOnTheConfigServiceMachine()
        {
            host.Run(Register("Meta", "Config", "http://ddc9.example/Config/v2"));
            // Metadata set through a piped service object is read back on the same machine's
            // service.
            host.Run("Get-ConfigService | ? MachineName -eq ddc9.example | Set-ConfigServiceMetadata -Name rack -Value r1");
            Assert.Equal("r1", host.Run("(Get-ConfigService | ? MachineName -eq ddc9.example).MetadataMap['rack']").Single().BaseObject);
        }

        [Fact]
        public void ConfigurationData_IsFoundByAnyOfSeveralNames()
        {
            host.Run("Set-ConfigServiceConfigurationData -Name Color -Value red; Set-ConfigServiceConfigurationData -Name Size -Value L; Set-ConfigServiceConfigurationData -Name Shape -Value box");
            // Col* matches Color and Size matches exactly; Shape matches neither name, so only two
            // values come back, in the order asserted.
            Assert.Equal(new object[] { "red", "L" }, host.Run("(Get-ConfigServiceConfigurationData -Name Col*,Size).Value").Select(v => v.BaseObject));
        }

        [Fact]
        public void UnknownIds_GiveTheirNotFoundErrors()
        {
            // A fresh GUID matches no zone, instance or group.
            var id = Guid.NewGuid();
            Assert.Equal($"The zone '{id}' was not found.", Message($"Set-ConfigZone -Uid {id} -Description x"));
            Assert.Equal($"The zone '{id}' was not found.", Message($"Get-ConfigZoneMetadata -ZoneUid {id} -Name x"));
            Assert.Equal("The service instance was not found.", Message($"Unregister-ConfigRegisteredServiceInstance -ServiceInstanceUid {id}"));
            Assert.Equal("The service group was not found.", Message($"Remove-ConfigServiceGroup -ServiceGroupUid {id}"));
            // Only the missing zone is reported for this call.
            Assert.Equal("The zone 'NoSuchZone' was not found.", Message("Set-ConfigService -MachineName nobody -Zone NoSuchZone"));
        }

        [Fact]
        public void EmptyOrReservedNames_AreRefusedBeforeAnyCall()
        {
            // Each bad name fails parameter validation with exactly one error, before the cmdlet
            // runs.
            Assert.Contains("ParameterArgumentValidationError", host.Invoke("New-ConfigZone -Name ''").Errors.Single().FullyQualifiedErrorId);
            // A metadata name containing a colon is refused.
            Assert.Contains("ParameterArgumentValidationError", host.Invoke("Add-ConfigSiteMetadata -Name 'a:b' -Value v").Errors.Single().FullyQualifiedErrorId);
            // ('n' * 65) repeats the string into a 65-character name, which is refused.
            Assert.Contains("ParameterArgumentValidationError", host.Invoke("Set-ConfigZoneMetadata -ZoneName Primary -Name ('n' * 65) -Value v").Errors.Single().FullyQualifiedErrorId);
        }
    }
}
