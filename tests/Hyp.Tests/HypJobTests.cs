// The Hyp snap-in's cmdlets (its SVC and DB cmdlets included) run as a user runs them: the built module
// imported into in-process PowerShell (its XDHyp: drive included), against the controller stand-in.
using System;
using System.Linq;
using SnapIn.Tests;
using Xunit;

namespace Hyp.Tests
{
    /// <summary>
    /// Class fixture: xUnit creates one SnapInHost for all HypJobTests, built from
    /// Obrotro.Host.Sdk.dll, and Dispose releases it after the class's last test.
    /// </summary>
    public sealed class HypHost : IDisposable
    {
        public SnapInHost Host { get; } = new SnapInHost("Obrotro.Host.Sdk.dll");

        public void Dispose() => Host.Dispose();
    }

    public class HypJobTests : IClassFixture<HypHost>
    {
        /// <summary>
        /// The same host runs every test, so connections, hosting units and the XDHyp drive's
        /// properties persist between tests. Names are therefore made unique, and tests that set
        /// drive properties clear them again.
        /// </summary>
        private readonly SnapInHost ps;

        public HypJobTests(HypHost fixture) => ps = fixture.Host;

        /// <summary>
        /// Prefix plus the first six hex digits of a new GUID, for example "c" followed by six
        /// digits, so items created by different tests on the shared host do not share a name.
        /// </summary>
        private static string Name(string prefix) => prefix + Guid.NewGuid().ToString("N")[..6];

        /// <summary>A persisted connection to a hypervisor of its own (host "h&lt;name&gt;") and a hosting unit on its cluster.</summary>
        private (string Connection, string Unit, string Cluster) Unit(string type = "XenServer")
        {
            var connection = Name("c");
            var unit = Name("hu");
            var cluster = $@"XDHyp:\Connections\{connection}\h{connection}.cluster";
            // The connection is created first and persisted, because the hosting unit on the next
            // line names it with -HypervisorConnectionName.
            ps.Run($@"New-Item XDHyp:\Connections\{connection} -ConnectionType {type} -HypervisorAddress http://h{connection}.lab -UserName root -Password pw -Persist");
            // The root, network and storage paths all lie under the cluster; Network 0 and Local
            // storage are among the items the hosting unit lists in the first test.
            ps.Run($@"New-Item XDHyp:\HostingUnits\{unit} -HypervisorConnectionName {connection} -RootPath '{cluster}' -NetworkPath '{cluster}\Network 0.network' -StoragePath '{cluster}\Local storage.storage'");
            return (connection, unit, cluster);
        }

        [Fact]
        public void TheDriveCreatesBrowsesChangesAndRemovesConnectionsAndHostingUnits()
        {
            // Exactly one drive belongs to the Obrotro.Hypervisor provider, and its name is XDHyp.
            Assert.Equal("XDHyp", ps.Run("(Get-PSDrive -PSProvider Obrotro.Hypervisor).Name").Single().ToString());
            var (connection, unit, _) = Unit();
            // A hosting unit lists two networks, two storages and the Master VM in this order,
            // with their type suffixes.
            Assert.Equal(new[] { "Network 0.network", "Network 1.network", "Local storage.storage", "Shared storage.storage", "Master.vm" },
                ps.Run($@"Get-ChildItem XDHyp:\HostingUnits\{unit} | % FullName").Select(o => o.ToString()));
            Assert.Equal("Vm", ps.Run($@"(Get-Item XDHyp:\HostingUnits\{unit}\Master.vm).ObjectType").Single().ToString());
            // Test-Path gives a boxed true for the existing VM and false for a missing one, so
            // BaseObject is compared.
            Assert.Equal(new object[] { true, false }, ps.Run($@"Test-Path XDHyp:\HostingUnits\{unit}\Master.vm; Test-Path XDHyp:\HostingUnits\{unit}\None.vm").Select(o => o.BaseObject));

            // Maintenance mode is switched on and read back, then switched off again on the next
            // line, before the rename.
            ps.Run($@"Set-Item XDHyp:\Connections\{connection} -MaintenanceMode $true");
            Assert.True((bool)ps.Run($@"(Get-Item XDHyp:\Connections\{connection}).MaintenanceMode").Single().BaseObject);
            ps.Run($@"Set-Item XDHyp:\Connections\{connection} -MaintenanceMode $false; Set-Item XDHyp:\HostingUnits\{unit} -VmTagging $false");
            // After both renames, the unit reports the renamed connection's name, so the link
            // follows the rename.
            ps.Run($@"Rename-Item XDHyp:\HostingUnits\{unit} -NewName {unit}r; Rename-Item XDHyp:\Connections\{connection} -NewName {connection}r");
            Assert.Equal(new object[] { connection + "r", false }, ps.Run($@"$u = Get-Item XDHyp:\HostingUnits\{unit}r; $u.HypervisorConnection.HypervisorConnectionName; $u.VMTaggingEnabled").Select(o => o.BaseObject));

            // The unit is removed before its connection; removing a connection that still has a
            // hosting unit fails, as the last test shows.
            ps.Run($@"Remove-Item XDHyp:\HostingUnits\{unit}r; Remove-Item XDHyp:\Connections\{connection}r");
            Assert.False((bool)ps.Run($@"Test-Path XDHyp:\Connections\{connection}r").Single().BaseObject);

            var session = Name("s");
            // This connection is created without -Persist but still lists its cluster, named after
            // its host.
            ps.Run($@"New-Item XDHyp:\Connections\{session} -ConnectionType VCenter -HypervisorAddress https://h{session}.lab -UserName admin -Password pw");
            Assert.Equal($"h{session}.cluster", ps.Run($@"Get-ChildItem XDHyp:\Connections\{session} | % FullName").Single().ToString());
        }

        [Fact]
        public void TheDriveCreatesSecurityGroupsInACloudsNetwork()
        {
            var cloud = Name("aws");
            ps.Run($@"New-Item XDHyp:\Connections\{cloud} -ConnectionType AWS -HypervisorAddress https://h{cloud}.lab -UserName key -Password secret -Persist");
            var vpc = $@"XDHyp:\Connections\{cloud}\h{cloud}.virtualprivatecloud";
            // -ItemType SecurityGroup creates the group in the connection's virtualprivatecloud
            // item, and the given name gains the .securitygroup suffix.
            var group = ps.Run($@"New-Item -ItemType SecurityGroup '{vpc}\web' -Description 'web servers'").Single();
            Assert.Equal($@"{vpc}\web.securitygroup", group.Properties["FullPath"].Value);
            // The new group also appears among the VPC's children.
            Assert.Contains("web.securitygroup", ps.Run($@"Get-ChildItem '{vpc}' | % FullName").Select(o => o.ToString()));
        }

        [Fact]
        public void HostingUnitStorageNetworksAndMetadataChange()
        {
            var (_, unit, cluster) = Unit();
            var jobGroup = Guid.NewGuid();
            // New-HypStorage registers the shared storage as TemporaryStorage under a job group,
            // before any hosting unit refers to it.
            ps.Run($@"New-HypStorage -JobGroup {jobGroup} -StorageType TemporaryStorage -StoragePath '{cluster}\Shared storage.storage'");
            var temp = Name("hu");
            // cluster.Split('\\') on XDHyp:\Connections\cX\hcX.cluster gives "XDHyp:",
            // "Connections", "cX", "hcX.cluster", so index 2 is the connection name; passing the
            // same -JobGroup lets this unit take the storage registered above.
            ps.Run($@"New-Item XDHyp:\HostingUnits\{temp} -HypervisorConnectionName {cluster.Split('\\')[2]} -RootPath '{cluster}' -NetworkPath '{cluster}\Network 0.network' -StoragePath '{cluster}\Local storage.storage' -JobGroup {jobGroup}");
            // The unit reports the job group's storage as AdditionalStorage, under its storage
            // type name.
            Assert.Equal("TemporaryStorage", ps.Run($@"(Get-Item XDHyp:\HostingUnits\{temp}).AdditionalStorage.Name").Single().ToString());

            var shared = $@"XDHyp:\HostingUnits\{unit}\Shared storage.storage";
            // Adding shared storage gives a second entry next to the unit's local storage.
            Assert.Equal(2, ps.Run($@"(Add-HypHostingUnitStorage -LiteralPath XDHyp:\HostingUnits\{unit} -StoragePath '{shared}').Storage").Count);
            // Set marks the added entry as superseded, and it stays second in the list.
            Assert.True((bool)ps.Run($@"(Set-HypHostingUnitStorage -LiteralPath XDHyp:\HostingUnits\{unit} -StoragePath '{shared}' -StorageType Storage -Superseded $true).Storage[1].Superseded").Single().BaseObject);
            // Removing the shared storage leaves one storage entry.
            Assert.Single(ps.Run($@"(Remove-HypHostingUnitStorage -LiteralPath XDHyp:\HostingUnits\{unit} -StoragePath '{shared}').Storage"));
            // Adding with -StorageType PersonalvDiskStorage fills a separate list, which holds
            // just this entry.
            Assert.Single(ps.Run($@"(Add-HypHostingUnitStorage -LiteralPath XDHyp:\HostingUnits\{unit} -StoragePath '{shared}' -StorageType PersonalvDiskStorage).PersonalvDiskStorage"));

            // The added network joins the unit's first one as a second permitted network, and
            // removing it leaves one.
            Assert.Equal(2, ps.Run($@"(Add-HypHostingUnitNetwork -LiteralPath XDHyp:\HostingUnits\{unit} -NetworkPath 'XDHyp:\HostingUnits\{unit}\Network 1.network').PermittedNetworks").Count);
            Assert.Single(ps.Run($@"(Remove-HypHostingUnitNetwork -LiteralPath XDHyp:\HostingUnits\{unit} -NetworkPath 'XDHyp:\HostingUnits\{unit}\Network 1.network').PermittedNetworks"));

            // Set overwrites the value that Add created, so the map reads "dev".
            ps.Run($"Add-HypHostingUnitMetadata -HostingUnitName {unit} -Name owner -Value ops; Set-HypHostingUnitMetadata -HostingUnitName {unit} -Name owner -Value dev");
            Assert.Equal("dev", ps.Run($@"(Get-Item XDHyp:\HostingUnits\{unit}).MetadataMap['owner']").Single().ToString());
            ps.Run($"Remove-HypHostingUnitMetadata -HostingUnitName {unit} -Name owner");
            // After removal, the metadata map is empty.
            Assert.Equal(0, ps.Run($@"(Get-Item XDHyp:\HostingUnits\{unit}).MetadataMap.Count").Single().BaseObject);
            // The availability check takes several names at once and answers for each in order:
            // the existing unit's name is taken, and the suffixed name is free.
            Assert.Equal(new object[] { false, true }, ps.Run($"Test-HypHostingUnitNameAvailable -HostingUnitName {unit},{unit}free | % Available").Select(o => o.BaseObject));
        }

        [Fact]
        public void ConnectionsAreTestedAddressedScopedAndGetMetadata()
        {
            var (connection, _, _) = Unit();
            var path = $@"XDHyp:\Connections\{connection}";
            // Testing a working connection produces no output.
            Assert.Empty(ps.Run($"Test-HypHypervisorConnection -LiteralPath {path}"));
            // A wrong password gives one result whose Category is Credentials.
            Assert.Equal("Credentials", ps.Run($"Test-HypHypervisorConnection -LiteralPath {path} -UserName root -Password wrong | % Category").Single().ToString());
            ps.Run($"Update-HypHypervisorConnection -LiteralPath {path}");

            // Adding a second address makes HypervisorAddress a two-item list, and removing it
            // leaves one.
            ps.Run($"Add-HypHypervisorConnectionAddress -LiteralPath {path} -HypervisorAddress http://h{connection}b.lab");
            Assert.Equal(2, ps.Run($"(Get-Item {path}).HypervisorAddress").Count);
            ps.Run($"Remove-HypHypervisorConnectionAddress -LiteralPath {path} -HypervisorAddress http://h{connection}b.lab");
            Assert.Single(ps.Run($"(Get-Item {path}).HypervisorAddress"));

            // Set replaces the value that Add created for "site"; Add-HypMetadata by path adds
            // "tier" to the same map.
            ps.Run($"Add-HypHypervisorConnectionMetadata -HypervisorConnectionName {connection} -Name site -Value a; Set-HypHypervisorConnectionMetadata -HypervisorConnectionName {connection} -Name site -Value b");
            ps.Run($"Add-HypMetadata -LiteralPath {path} -Property tier -Value gold");
            // Both keys are read from the one MetadataMap, showing that the connection cmdlets and
            // the path-based cmdlets share storage.
            Assert.Equal(new[] { "b", "gold" }, ps.Run($"$m = (Get-Item {path}).MetadataMap; $m['site']; $m['tier']").Select(o => o.ToString()));
            ps.Run($"Remove-HypHypervisorConnectionMetadata -HypervisorConnectionName {connection} -Name site; Remove-HypMetadata -LiteralPath {path} -Property tier");
            // Each kind of metadata is removed by the matching cmdlet, and the map ends empty.
            Assert.Equal(0, ps.Run($"(Get-Item {path}).MetadataMap.Count").Single().BaseObject);

            ps.Run($"Add-HypHypervisorConnectionScope -HypervisorConnectionName {connection} -Scope Finance");
            // The connection is then found as a scoped object with the Finance scope, and after
            // the scope is removed it is not listed at all.
            Assert.Equal("Finance", ps.Run($"Get-HypScopedObject -ObjectName {connection} | % ScopeName").Single().ToString());
            ps.Run($"Remove-HypHypervisorConnectionScope -HypervisorConnectionName {connection} -Scope Finance");
            Assert.Empty(ps.Run($"Get-HypScopedObject -ObjectName {connection}"));
            // As with hosting units, the existing connection's name is taken and the suffixed name
            // is free.
            Assert.Equal(new object[] { false, true }, ps.Run($"Test-HypHypervisorConnectionNameAvailable -HypervisorConnectionName {connection},{connection}free | % Available").Select(o => o.BaseObject));

            // Set-HypAdminConnection stores its values on the XDHyp drive, where they are read
            // back as drive properties.
            ps.Run($"Set-HypAdminConnection -AdminAddress {ps.AdminAddress} -BearerToken token1");
            Assert.Equal(new[] { ps.AdminAddress, "token1" }, ps.Run("$d = Get-PSDrive XDHyp; $d.AdminAddress; $d.BearerToken").Select(o => o.ToString()));
            // Clears the drive properties so later tests on the shared host do not send this
            // bearer token.
            ps.Run("$d = Get-PSDrive XDHyp; $d.AdminAddress = $null; $d.AdminBinding = $null; $d.BearerToken = $null");
        }

        [Fact]
        public void TheDriveBrowsesThroughTheAdminAddressSetOnIt()
        {
            var (connection, _, _) = Unit();
            // With the admin address set on the drive, listing Connections still finds the
            // connection made above.
            ps.Run($"Set-HypAdminConnection -AdminAddress {ps.AdminAddress}");
            Assert.Contains(connection, ps.Run(@"Get-ChildItem XDHyp:\Connections | % HypervisorConnectionName").Select(o => o.ToString()));
            // Clears the address and binding again, because the drive outlives this test.
            ps.Run("$d = Get-PSDrive XDHyp; $d.AdminAddress = $null; $d.AdminBinding = $null");
        }

        [Fact]
        public void TheDriveKeepsTheClientIPAndTraceContextSetOnIt()
        {
            var (connection, _, _) = Unit();
            // The client IP, traceparent and tracestate given here are kept verbatim on the drive.
            ps.Run($"Set-HypAdminConnection -AdminAddress {ps.AdminAddress} -AdminClientIP 10.0.0.7 -TraceParent 00-0af7651916cd43dd8448eb211c80319c-b7ad6b7169203331-01 -TraceState vendor=t1");
            Assert.Equal(new[] { "10.0.0.7", "00-0af7651916cd43dd8448eb211c80319c-b7ad6b7169203331-01", "vendor=t1" },
                ps.Run("$d = Get-PSDrive XDHyp; $d.AdminClientIP; $d.TraceParent; $d.TraceState").Select(o => o.ToString()));
            // Browsing still works with these extra values set.
            Assert.Contains(connection, ps.Run(@"Get-ChildItem XDHyp:\Connections | % HypervisorConnectionName").Select(o => o.ToString()));
            // Clears all five drive properties this test set.
            ps.Run("$d = Get-PSDrive XDHyp; $d.AdminAddress = $null; $d.AdminBinding = $null; $d.AdminClientIP = $null; $d.TraceParent = $null; $d.TraceState = $null");
        }

        [Fact]
        public void AHostingUnitListsAChildNamedAfterItsRootUnderTheChildsOwnPath()
        {
            var (connection, unit, _) = Unit();
            // Master.vm already has a Base snapshot, and the new snapshot is created under it.
            var snapshot = $@"XDHyp:\HostingUnits\{unit}\Master.vm\Base.snapshot";
            ps.Run($@"New-HypVMSnapshot -LiteralPath XDHyp:\HostingUnits\{unit}\Master.vm -SnapshotName 'h{connection}.cluster copy'");
            // The snapshot's name contains the cluster's name, yet its FullPath stays under the
            // Base snapshot with .snapshot appended, rather than pointing at the cluster.
            Assert.Equal($@"{snapshot}\h{connection}.cluster copy.snapshot", ps.Run($"Get-ChildItem '{snapshot}' | % FullPath").Single().ToString());
        }

        [Fact]
        public void InventoryQueriesAnswerFromTheHypervisor()
        {
            var (connection, unit, cluster) = Unit();
            var path = $@"XDHyp:\Connections\{connection}";
            // -MaxRecords 5 still returns just the cluster's two networks, by name without a
            // suffix.
            Assert.Equal(new[] { "Network 0", "Network 1" }, ps.Run($"Get-HypInventoryItem -LiteralPath '{cluster}' -ResourceType network -MaxRecords 5 | % Name").Select(o => o.ToString()));
            // Looking an item up through a hosting unit gives a FullPath under that unit, and
            // Test-Path accepts that path.
            Assert.Equal(new object[] { $@"XDHyp:\HostingUnits\{unit}\Network 0.network", true },
                ps.Run($@"$n = Get-HypInventoryItem -LiteralPath XDHyp:\HostingUnits\{unit} -ResourceType network; $n.FullPath; Test-Path -LiteralPath $n.FullPath").Select(o => o.BaseObject));
            // Configuration data for the Master VM reports 4096 MB of memory.
            Assert.Equal(4096, ps.Run($@"(Get-HypConfigurationDataForItem -LiteralPath XDHyp:\HostingUnits\{unit}\Master.vm).MemoryMB").Single().BaseObject);
            // The snapshot's configuration object has a CPU count of 2 and, for the VM, a network
            // mapping whose path lies under the hosting unit.
            var snapshot = ps.Run($@"Get-HypConfigurationObjectForItem -LiteralPath XDHyp:\HostingUnits\{unit}\Master.vm\Base.snapshot").Single();
            Assert.Equal(2, snapshot.Properties["CpuCount"].Value);
            Assert.Equal($@"XDHyp:\HostingUnits\{unit}\Network 0.network", ps.Run($@"(Get-HypConfigurationObjectForItem -LiteralPath XDHyp:\HostingUnits\{unit}\Master.vm).NetworkMappings[0].Network.NetworkPath").Single().ToString());
            // The region is named after the connection's host, and the thumbprint string is 40
            // characters long.
            Assert.Equal($"h{connection}.lab", ps.Run($"Get-HypConnectionRegion -LiteralPath {path} | % Name").Single().ToString());
            Assert.Equal(40, ps.Run($"Get-HypServerAddressDetails -LiteralPath {path} | % Thumbprint").Single().ToString().Length);
            // The XenServer address is the connection's original address.
            Assert.Equal($"http://h{connection}.lab", ps.Run($"Get-HypXenServerAddress -LiteralPath {path}").Single().ToString());
            // The MAC address is "02" followed by five lower-case hex pairs, separated by colons.
            Assert.Matches("^02(:[0-9a-f]{2}){5}$", ps.Run($"Get-HypVMMacAddress -LiteralPath {path} | % MacAddress").Single().ToString());
            Assert.Contains("Snapshot", ps.Run($"Get-HypLocalizedString -LiteralPath {path} -Locale en -Category ObjectType | % LookupKey").Select(o => o.ToString()));
            // The plug-in list includes VCenter, which Unit uses in the next test.
            Assert.Contains("VCenter", ps.Run("Get-HypHypervisorPlugin | % DisplayName").Select(o => o.ToString()));
        }

        [Fact]
        public void VmsStartStopAndAreSnapshotted()
        {
            // Uses a VCenter connection instead of the XenServer default.
            var (_, unit, _) = Unit("VCenter");
            var vm = $@"XDHyp:\HostingUnits\{unit}\Master.vm";
            ps.Run($"Start-HypVM -LiteralPath {vm}");
            // Start and Stop are seen through the PowerState entry of the VM's AdditionalData.
            Assert.Equal("On", ps.Run($"(Get-Item {vm}).AdditionalData['PowerState']").Single().ToString());
            ps.Run($"Stop-HypVM -LiteralPath {vm}");
            Assert.Equal("Off", ps.Run($"(Get-Item {vm}).AdditionalData['PowerState']").Single().ToString());

            // The new snapshot goes under the existing Base snapshot, and its path is the cmdlet's
            // output.
            Assert.Equal($@"{vm}\Base.snapshot\Patched.snapshot", ps.Run($"New-HypVMSnapshot -LiteralPath {vm} -SnapshotName Patched -SnapshotDescription 'after patch'").Single().ToString());
            // Invoke returns the error records, so the duplicate name can be checked by its error
            // id.
            var (_, errors) = ps.Invoke($"New-HypVMSnapshot -LiteralPath {vm} -SnapshotName Patched");
            Assert.Contains(errors, e => e.FullyQualifiedErrorId.StartsWith("Obrotro.XDPowerShell.HostStatus.SnapshotNameAlreadyInUse"));
        }

        [Fact]
        public void SecurityGroupRulesAreGrantedAndRevoked()
        {
            var cloud = Name("aws");
            ps.Run($@"New-Item XDHyp:\Connections\{cloud} -ConnectionType AWS -HypervisorAddress https://h{cloud}.lab -UserName key -Password secret -Persist");
            var vpc = $@"XDHyp:\Connections\{cloud}\h{cloud}.virtualprivatecloud";
            // default.securitygroup is used without being created, so the cloud's VPC already has
            // it.
            var group = vpc + @"\default.securitygroup";
            ps.Run($"Grant-HypSecurityGroupIngress -LiteralPath '{group}' -Protocol tcp -FromPort 443 -ToPort 443 -IPRange 10.0.0.0/8; Grant-HypSecurityGroupEgress -LiteralPath '{group}' -Protocol tcp -FromPort 0 -ToPort 65535 -IPRange 0.0.0.0/0");
            // Formats the default group's rule counts as "ingress/egress".
            string Rules() => ps.Run($"Get-ChildItem '{vpc}' | ? FullName -eq 'default.securitygroup' | % {{ \"$($_.IngressRules.Count)/$($_.EgressRules.Count)\" }}").Single().ToString();
            // One ingress rule and one egress rule are granted.
            Assert.Equal("1/1", Rules());
            ps.Run($"Revoke-HypSecurityGroupIngress -LiteralPath '{group}' -Protocol tcp -FromPort 443 -ToPort 443 -IPRange 10.0.0.0/8; Revoke-HypSecurityGroupEgress -LiteralPath '{group}' -Protocol tcp -FromPort 0 -ToPort 65535 -IPRange 0.0.0.0/0");
            // Revoking with the same protocol, ports and range removes each rule, leaving 0/0.
            Assert.Equal("0/0", Rules());
        }

        [Fact]
        public void PvsSitesAndServersRegisterAndUnregister()
        {
            Guid site = Guid.NewGuid(), farm = Guid.NewGuid(), server = Guid.NewGuid();
            ps.Run($"Register-HypPvsSite -SiteId {site} -SiteName s1 -FarmId {farm} -FarmName f1 -ResourceLocation {Guid.NewGuid()}");
            // Registering a server returns an object whose SnapshotServiceUrl starts with a PEM
            // public key header.
            var registered = ps.Run($"Register-HypPvsServer -SiteId {site} -SiteName s1 -FarmId {farm} -FarmName f1 -ServerId {server} -ServerName pvs1 -ServerAddress 10.1.1.5 -Thumbprint AB12").Single();
            Assert.StartsWith("-----BEGIN PUBLIC KEY-----", registered.Properties["SnapshotServiceUrl"].Value.ToString());
            Assert.Equal("f1", ps.Run($"Get-HypPvsSite -SiteId {site} | % FarmName").Single().ToString());
            Assert.Equal("10.1.1.5", ps.Run($"Get-HypPvsServer -ServerId {server} | % IP").Single().ToString());
            // The site's single store id is taken from Get-HypPvsStore.
            var store = ps.Run($"Get-HypPvsStore -SiteId {site}").Single().Properties["StoreId"].Value;
            // Disk info for each of the farm's stores gives two records, both carrying that store
            // id.
            Assert.Equal(new[] { store, store }, ps.Run($"Get-HypPvsStore -FarmId {farm} | % {{ Get-HypPvsDiskInfo -SiteId {site} -StoreId $_.StoreId }} | % StoreId").Select(o => o.BaseObject));
            // "Collection" is already taken in the site, and "coll1" is free.
            Assert.Equal(new object[] { false, true }, ps.Run($"'Collection', 'coll1' | % {{ (Test-HypPvsCollectionNameAvailable -SiteId {site} -CollectionName $_).Available }}").Select(o => o.BaseObject));

            // The server is unregistered before its site.
            ps.Run($"Unregister-HypPvsServer -ServerId {server}; Unregister-HypPvsSite -SiteId {site}");
            // After unregistering, Get-HypPvsSite returns nothing, while Get-HypPvsStore reports
            // ObjectNotFound in its error records.
            Assert.Empty(ps.Run($"Get-HypPvsSite -SiteId {site}"));
            Assert.Contains(ps.Invoke($"Get-HypPvsStore -SiteId {site}").Errors, e => e.FullyQualifiedErrorId.StartsWith("Obrotro.XDPowerShell.HostStatus.ObjectNotFound"));
        }

        [Fact]
        public void VolumeServiceConfigurationsChange()
        {
            var cloud = Name("cp");
            ps.Run($@"New-Item XDHyp:\Connections\{cloud} -ConnectionType CloudPlatform -HypervisorAddress https://h{cloud}.lab -UserName key -Password secret -Persist");
            // A configuration named Default exists for CloudPlatform before any Set.
            Assert.Contains("Default", ps.Run("Get-HypVolumeServiceConfiguration -ConnectionType CloudPlatform | % VolumeServiceConfigurationName").Select(o => o.ToString()));
            // Set returns the updated configuration, so the new package URI is read straight from
            // its output.
            Assert.Equal("https://pkg.example/worker.zip", ps.Run("(Set-HypVolumeServiceConfiguration -ConnectionType CloudPlatform -VolumeServiceConfigurationName Default -VolumeWorkerPackageUri https://pkg.example/worker.zip).VolumeWorkerPackageUri").Single().ToString());
            // With -RegionName, the template id is stored in BaseLinuxTemplateId under the region
            // key.
            Assert.Equal("tpl-1", ps.Run("(Set-HypVolumeServiceConfiguration -ConnectionType CloudPlatform -VolumeServiceConfigurationName Default -RegionName east -BaseLinuxTemplateId tpl-1).BaseLinuxTemplateId['east']").Single().ToString());
            // Updating a configuration name that does not exist is reported as an error record,
            // not as output.
            Assert.Contains(ps.Invoke("Set-HypVolumeServiceConfiguration -ConnectionType CloudPlatform -VolumeServiceConfigurationName None -RegionName east -BaseLinuxTemplateId t").Errors,
                e => e.FullyQualifiedErrorId.StartsWith("Obrotro.XDPowerShell.HostStatus.VolumeServiceConfigurationObjectToUpdateDoesNotExist"));
        }

        [Fact]
        public void ServiceAndDataStoreCmdletsAnswer()
        {
            // One service and two service instances are reported, and the added capabilities
            // include TemporaryStorage.
            Assert.Single(ps.Run("Get-HypService"));
            Assert.Equal(2, ps.Run("Get-HypServiceInstance").Count);
            Assert.Contains("TemporaryStorage", ps.Run("Get-HypServiceAddedCapability").Select(o => o.ToString()));
            ps.Run("Set-HypDBConnection -DBConnection 'Server=db1;Initial Catalog=Site;Integrated Security=True'");
            // The connection string set is returned unchanged.
            Assert.Equal("Server=db1;Initial Catalog=Site;Integrated Security=True", ps.Run("Get-HypDBConnection").Single().ToString());
            // The service status reads "OK".
            Assert.Equal("OK", ps.Run("Get-HypServiceStatus").Single().ToString());
        }

        [Fact]
        public void CheckedMistakesGiveTheirErrorRecords()
        {
            var (connection, unit, cluster) = Unit();
            // Runs the script and returns the id of its first error record; each line below
            // triggers exactly one such check.
            string Error(string script) => ps.Invoke(script).Errors.First().FullyQualifiedErrorId;

            // A missing item under Connections gives PowerShell's PathNotFound.
            Assert.StartsWith("PathNotFound", Error(@"Get-ChildItem XDHyp:\Connections\none"));
            // Starting a VM that is not there gives InvalidHypervisorItemPath.
            Assert.StartsWith("Obrotro.XDPowerShell.HostStatus.InvalidHypervisorItemPath", Error($@"Start-HypVM -LiteralPath XDHyp:\HostingUnits\{unit}\None.vm"));
            // Creating the connection from Unit again under the same name is a duplicate.
            Assert.StartsWith("Obrotro.XDPowerShell.HostStatus.HypervisorConnectionDuplicateObjectExists", Error($@"New-Item XDHyp:\Connections\{connection} -ConnectionType XenServer -HypervisorAddress http://h{connection}.lab -UserName root -Password pw -Persist"));
            // Creating the hosting unit from Unit again under the same name is a duplicate.
            Assert.StartsWith("Obrotro.XDPowerShell.HostStatus.HostingUnitDuplicateObjectExists", Error($@"New-Item XDHyp:\HostingUnits\{unit} -HypervisorConnectionName {connection} -RootPath '{cluster}' -NetworkPath '{cluster}\Network 0.network' -StoragePath '{cluster}\Local storage.storage'"));
            // The name with an "x" suffix is free, so this failure comes from the root path, which
            // names a cluster that does not exist.
            Assert.StartsWith("Obrotro.XDPowerShell.HostStatus.HostingUnitRootPathInvalid", Error($@"New-Item XDHyp:\HostingUnits\{unit}x -HypervisorConnectionName {connection} -RootPath '{cluster}\None.cluster' -NetworkPath '{cluster}\Network 0.network' -StoragePath '{cluster}\Local storage.storage'"));
            // A semicolon in the connection name makes the name invalid.
            Assert.StartsWith("Obrotro.XDPowerShell.HostStatus.InputNameInvalid", Error(@"New-Item 'XDHyp:\Connections\bad;name' -ConnectionType XenServer -HypervisorAddress http://x.lab -UserName u -Password p"));
            // The connection still has its hosting unit, so it cannot be removed.
            Assert.StartsWith("Obrotro.XDPowerShell.HostStatus.HypervisorConnectionObjectToDeleteIsInUse", Error($@"Remove-Item XDHyp:\Connections\{connection}"));
            // A new name with a wrong password and -Persist fails on invalid credentials.
            Assert.StartsWith("Obrotro.XDPowerShell.HostStatus.ConnectionInvalidCredentials", Error($@"New-Item XDHyp:\Connections\{connection}w -ConnectionType XenServer -HypervisorAddress http://h{connection}.lab -UserName root -Password wrong -Persist"));
        }
    }
}
