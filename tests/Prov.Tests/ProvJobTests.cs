// The Prov snap-in's cmdlets (its SVC, DB and TASK cmdlets included) run as a user runs them: the built
// module imported into in-process PowerShell with the Hyp module (its XDHyp: drive) and the Acct module, against
// the controller stand-in.
using System;
using System.Linq;
using SnapIn.Tests;
using Xunit;

namespace Prov.Tests
{
    /// <summary>
    /// xUnit creates one ProvHost for the ProvJobTests class and disposes it after the class's
    /// tests, so every test shares the same host and whatever objects earlier tests left in it.
    /// </summary>
    public sealed class ProvHost : IDisposable
    {
        /// <summary>
        /// Opens the host with these three SDK assemblies loaded next to the Prov module.
        /// </summary>
        public SnapInHost Host { get; } = new SnapInHost("Obrotro.Host.Sdk.dll", "Obrotro.ADIdentity.Sdk.dll", "Obrotro.MachineCreation.Sdk.dll");

        public void Dispose() => Host.Dispose();
    }

    /// <summary>
    /// Because the fixture's host is shared, each test builds its own catalog through Catalog with
    /// fresh names rather than relying on objects made by another test.
    /// </summary>
    public class ProvJobTests : IClassFixture<ProvHost>
    {
        private readonly SnapInHost ps;

        public ProvJobTests(ProvHost fixture) => ps = fixture.Host;

        /// <summary>
        /// Appends the first six hex digits of a new Guid in "N" format (no hyphens), so "cat"
        /// becomes something like "cat3f9a1c"; objects from different tests in the shared host do
        /// not clash.
        /// </summary>
        private static string Name(string prefix) => prefix + Guid.NewGuid().ToString("N")[..6];

        /// <summary>
        /// Uses Invoke, whose result exposes the Errors collection, and returns the first error's
        /// FullyQualifiedErrorId; First throws if the script produced no error. In PowerShell that
        /// ID carries the error ID followed by more text, which is why callers compare with
        /// StartsWith.
        /// </summary>
        private string Error(string script) => ps.Invoke(script).Errors.First().FullyQualifiedErrorId;

        /// <summary>
        /// Single throws unless the script outputs exactly one object; the PSObject wrapper is
        /// removed so the value compares directly with C# constants.
        /// </summary>
        private object One(string script) => ps.Run(script).Single().BaseObject;

        /// <summary>
        /// A hosting unit on a hypervisor of its own, a workgroup identity pool with three accounts, and a scheme on
        /// the unit's master image with VMs for the first <paramref name="vms"/> accounts ("&lt;pool&gt;-01", ...).
        /// </summary>
        private (string Scheme, string Unit, string Pool) Catalog(int vms = 0)
        {
            // Four fresh names are drawn; the connection name is used only inside this method and
            // is not returned.
            var (connection, unit, pool, scheme) = (Name("c"), Name("hu"), Name("p"), Name("cat"));
            // Every hypervisor path hangs off this cluster item: for a connection named "c1a2b3c"
            // it is XDHyp:\Connections\c1a2b3c\hc1a2b3c.cluster, and the unit's network and
            // storage paths are built under it.
            var cluster = $@"XDHyp:\Connections\{connection}\h{connection}.cluster";
            ps.Run($@"New-Item XDHyp:\Connections\{connection} -ConnectionType XenServer -HypervisorAddress http://h{connection}.lab -UserName root -Password pw -Persist");
            ps.Run($@"New-Item XDHyp:\HostingUnits\{unit} -HypervisorConnectionName {connection} -RootPath '{cluster}' -NetworkPath '{cluster}\Network 0.network' -StoragePath '{cluster}\Local storage.storage'");
            // The numeric scheme '<pool>-##' starting at 1 gives the three accounts "<pool>-01" to
            // "<pool>-03", the names that New-ProvVM uses below.
            ps.Run($"New-AcctIdentityPool -IdentityPoolName {pool} -NamingScheme '{pool}-##' -NamingSchemeType Numeric -StartCount 1 -WorkgroupMachine; New-AcctADAccount -IdentityPoolName {pool} -Count 3");
            // The doubled braces in the interpolated string produce the single braces of the
            // PowerShell hashtable @{'0'=...} that maps NIC 0 to the unit's network.
            ps.Run($@"New-ProvScheme -ProvisioningSchemeName {scheme} -HostingUnitName {unit} -IdentityPoolName {pool} -MasterImageVM 'XDHyp:\HostingUnits\{unit}\Master.vm\Base.snapshot' -CleanOnBoot -NetworkMapping @{{'0'='XDHyp:\HostingUnits\{unit}\Network 0.network'}}");
            if (vms > 0)
            {
                // For vms = 2 and pool "p1a2b3c" this passes "p1a2b3c-01,p1a2b3c-02". The "-0"
                // prefix fits single digits only, and the pool holds three accounts, so vms must
                // stay between 0 and 3.
                ps.Run($"New-ProvVM -ProvisioningSchemeName {scheme} -ADAccountName {string.Join(",", Enumerable.Range(1, vms).Select(i => $"{pool}-0{i}"))}");
            }

            return (scheme, unit, pool);
        }

        [Fact]
        public void SchemesAreMadeOnTheHostingUnitChangedAndRemoved()
        {
            var (scheme, unit, _) = Catalog();
            // A second scheme "<scheme>b" on the same unit reuses the first scheme's identity pool
            // and names the VM itself, without a snapshot, as its master image; the task object is
            // the command's only output.
            var task = ps.Run($@"New-ProvScheme -ProvisioningSchemeName {scheme}b -HostingUnitName {unit} -IdentityPoolName (Get-ProvScheme {scheme}).IdentityPoolName -MasterImageVM 'XDHyp:\HostingUnits\{unit}\Master.vm'").Single();
            // The task reports the master image path as it was given, with no snapshot appended.
            Assert.Equal(new object[] { "Finished", false, $@"XDHyp:\HostingUnits\{unit}\Master.vm" }, new[] { "TaskState", "Active", "MasterImage" }.Select(p => task.Properties[p].Value));
            // The first scheme keeps the snapshot path from Catalog and reports 2 CPUs, 4096 MB
            // and version 1, the values a new scheme has in this host.
            Assert.Equal(new object[] { $@"XDHyp:\HostingUnits\{unit}\Master.vm\Base.snapshot", 2, 4096, 1 },
                ps.Run($"$s = Get-ProvScheme {scheme}; $s.MasterImageVM; $s.CpuCount; $s.MemoryMB; $s.ProvisioningSchemeVersion").Select(o => o.BaseObject));

            ps.Run($"Set-ProvScheme -ProvisioningSchemeName {scheme} -VMCpuCount 4");
            // Changing the CPU count adds version 2 next to version 1 instead of overwriting it.
            Assert.Equal(new object[] { 1, 2 }, ps.Run($"Get-ProvSchemeVersion -ProvisioningSchemeName {scheme} | % Version").Select(o => o.BaseObject));
            ps.Run($"Set-ProvScheme -ProvisioningSchemeName {scheme} -Version 1; Remove-ProvSchemeVersion -ProvisioningSchemeName {scheme} -Version 2");
            // After switching back to version 1 and removing version 2, the CPU count is again 2.
            Assert.Equal(2, One($"(Get-ProvScheme {scheme}).CpuCount"));
            // The Test- cmdlet returns the failure as an object with an ErrorId instead of writing
            // an error record, so One can read it.
            Assert.Equal("ServiceOfferingPathResolutionFailed", One($@"(Test-ProvSetProvScheme -ProvisioningSchemeName {scheme} -ServiceOffering 'XDHyp:\HostingUnits\{unit}\None.serviceoffering').ErrorId"));
            // Both names go in one call and the results come back in input order: the existing
            // name is unavailable, the unused "x" name is available.
            Assert.Equal(new object[] { false, true }, ps.Run($"Test-ProvSchemeNameAvailable -ProvisioningSchemeName {scheme}, {scheme}x | % Available").Select(o => o.BaseObject));

            ps.Run($"Set-ProvSchemeMetadata -ProvisioningSchemeName {scheme} -Name owner -Value ops; Add-ProvSchemeScope -ProvisioningSchemeName {scheme} -Scope Sales; Add-ProvSchemeControllerAddress -ProvisioningSchemeName {scheme} -ControllerAddress ddc1.lab, ddc2.lab");
            ps.Run($"Remove-ProvSchemeControllerAddress -ProvisioningSchemeName {scheme} -ControllerAddress ddc1.lab; Rename-ProvScheme -ProvisioningSchemeName {scheme} -NewProvisioningSchemeName {scheme}r; Unlock-ProvScheme -ProvisioningSchemeName {scheme}r");
            // Of the two controller addresses only ddc2.lab is left, and the metadata and scope
            // are read from the renamed "<scheme>r".
            Assert.Equal(new object[] { "ops", "Sales", "ddc2.lab" }, ps.Run($"$s = Get-ProvScheme {scheme}r; $s.MetadataMap.owner; $s.Scopes.ScopeName; $s.ControllerAddress").Select(o => o.BaseObject));
            // The scoped-object listing follows the rename, so the Sales scope shows the new name.
            Assert.Equal($"{scheme}r", One($"Get-ProvScopedObject -ScopeName Sales | ? ObjectName -eq {scheme}r | % ObjectName"));
            Assert.Equal(1, One($"(Get-ProvSchemeResourceInStorage -ProvisioningSchemeName {scheme}r).ProvResourceInStorage.Count"));
            ps.Run($"Remove-ProvSchemeMetadata -ProvisioningSchemeName {scheme}r -Name owner; Remove-ProvSchemeScope -ProvisioningSchemeName {scheme}r -Scope Sales");

            ps.Run($"Remove-ProvScheme -ProvisioningSchemeName {scheme}r");
            Assert.Empty(ps.Run($"Get-ProvScheme | ? ProvisioningSchemeName -eq {scheme}r"));
            // Removing a scheme queues its image for deletion with a reason that quotes the scheme
            // name followed by "removed".
            Assert.Contains(ps.Run("Get-ProvImagesPendingDelete | % Reason").Select(o => o.ToString()), r => r.Contains($"'{scheme}r' removed"));
        }

        [Fact]
        public void WarningsAreAcknowledgedAndRemoved()
        {
            var (scheme, unit, _) = Catalog();
            // Publishing the same snapshot three times is what makes this host raise a scheme
            // warning.
            ps.Run($@"1..3 | % {{ Publish-ProvMasterVMImage -ProvisioningSchemeName {scheme} -MasterImageVM 'XDHyp:\HostingUnits\{unit}\Master.vm\Base.snapshot' }}");
            Assert.NotEmpty(ps.Run($"Get-ProvSchemeWarning -ProvisioningSchemeName {scheme}"));
            ps.Run($"Set-ProvSchemeWarning -ProvisioningSchemeName {scheme}");
            // One needs a single value, so after the three publishes the scheme has exactly one
            // warning, now acknowledged by the call without a warning ID.
            Assert.Equal("Acknowledged", One($"(Get-ProvSchemeWarning -ProvisioningSchemeName {scheme}).WarningData.WarningStateType"));
            // Both removal forms run in one script, and the following assertion expects no warning
            // to be left.
            ps.Run($"Remove-ProvSchemeWarning -ProvisioningSchemeName {scheme}; Clear-ProvSchemeWarning -ProvisioningSchemeName {scheme} -All");
            Assert.Empty(ps.Run($"Get-ProvSchemeWarning -ProvisioningSchemeName {scheme}"));
        }

        [Fact]
        public void WarningsOfOneSchemeAreRemovedByIdOrAll()
        {
            var (scheme, unit, _) = Catalog();
            var publish = $@"1..3 | % {{ Publish-ProvMasterVMImage -ProvisioningSchemeName {scheme} -MasterImageVM 'XDHyp:\HostingUnits\{unit}\Master.vm\Base.snapshot' }}";
            ps.Run(publish);
            // The [int] cast of the WarningId only works when one warning is returned, so this
            // targets the single warning by its ID.
            ps.Run($"Set-ProvSchemeWarning -ProvisioningSchemeName {scheme} -WarningId ([int](Get-ProvSchemeWarning -ProvisioningSchemeName {scheme}).WarningId)");
            Assert.Equal("Acknowledged", One($"(Get-ProvSchemeWarning -ProvisioningSchemeName {scheme}).WarningData.WarningStateType"));
            ps.Run($"Remove-ProvSchemeWarning -ProvisioningSchemeName {scheme} -WarningId ([int](Get-ProvSchemeWarning -ProvisioningSchemeName {scheme}).WarningId)");
            Assert.Empty(ps.Run($"Get-ProvSchemeWarning -ProvisioningSchemeName {scheme}"));
            // Publishing again raises a warning anew, so that removal with -All has something to
            // remove.
            ps.Run(publish);
            ps.Run($"Remove-ProvSchemeWarning -ProvisioningSchemeName {scheme} -All");
            Assert.Empty(ps.Run($"Get-ProvSchemeWarning -ProvisioningSchemeName {scheme}"));
        }

        [Fact]
        public void SchemesAreExportedAndImported()
        {
            var (scheme, _, _) = Catalog();
            ps.Run($"$data = Export-ProvScheme -ProvisioningSchemeName {scheme}");
            // The -replace swaps the quoted value "<scheme>" for "<scheme>i" in the exported text;
            // with the quotes included, only the exact name string is replaced. The escaped \" in
            // C# becomes a plain " in the PowerShell pattern.
            var imported = ps.Run($"Import-ProvScheme -ProvisioningSchemeData ($data -replace '\"{scheme}\"', '\"{scheme}i\"') -Scope HR").Single();
            // The source scheme had no VMs, so the imported one reports a machine count of 0.
            Assert.Equal(new object[] { $"{scheme}i", 0 }, new[] { "ProvisioningSchemeName", "MachineCount" }.Select(p => imported.Properties[p].Value));
            // The unchanged data still carries the original name, which is already taken.
            Assert.StartsWith("Obrotro.XDPowerShell.MachineCreationStatus.ProvisioningSchemeNameAlreadyExists", Error("Import-ProvScheme -ProvisioningSchemeData $data"));
            Assert.StartsWith("Obrotro.XDPowerShell.MachineCreationStatus.InvalidImportProvSchemeData", Error("Import-ProvScheme -ProvisioningSchemeData 'not json'"));
        }

        [Fact]
        public void VMsAreMadeOnTheHypervisorChangedAndRemoved()
        {
            var (scheme, unit, pool) = Catalog(2);
            // VM names are the pool account names in creation order.
            Assert.Equal(new[] { $"{pool}-01", $"{pool}-02" }, ps.Run($"Get-ProvVM -ProvisioningSchemeName {scheme} | % VMName").Select(o => o.ToString()));
            // Each VM appears as a "<name>.vm" item under the hosting unit; filtering on the pool
            // prefix leaves out Master.vm and other items.
            Assert.Equal(new[] { $"{pool}-01.vm", $"{pool}-02.vm" }, ps.Run($@"Get-ChildItem XDHyp:\HostingUnits\{unit} | ? FullName -like '{pool}*' | % FullName").Select(o => o.ToString()));
            // Creating a VM moves its account to InUse.
            Assert.Equal("InUse", One($"(Get-AcctADAccount -IdentityPoolName {pool} | ? ADAccountName -eq {pool}-01).State.ToString()"));
            // The VM's NIC 0 is on the network from the scheme's NetworkMapping, and its disk
            // reports 60 GB.
            Assert.Equal(new object[] { 60, $@"XDHyp:\HostingUnits\{unit}\Network 0.network" },
                ps.Run($@"$c = Get-HypConfigurationObjectForItem -LiteralPath XDHyp:\HostingUnits\{unit}\{pool}-01.vm; $c.HardDiskSizeGB; $c.NetworkMappings[0].Network.NetworkPath").Select(o => o.BaseObject));

            // Variables such as $id persist in the shared session between Run calls, which the
            // Unlock-ProvVM script further down depends on.
            ps.Run($"$id = (Get-ProvVM -ProvisioningSchemeName {scheme} -VMName {pool}-01).VMId; Lock-ProvVM -ProvisioningSchemeName {scheme} -VMID $id -Tag Brokered");
            Assert.Equal(new object[] { true, "Brokered" }, ps.Run($"$v = Get-ProvVM -ProvisioningSchemeName {scheme} -VMName {pool}-01; $v.Lock; $v.Tag").Select(o => o.BaseObject));
            // A locked VM cannot be removed until it is unlocked.
            Assert.StartsWith("Obrotro.XDPowerShell.MachineCreationStatus.VMAlreadyLocked", Error($"Remove-ProvVM -ProvisioningSchemeName {scheme} -VMName {pool}-01"));
            ps.Run($"Unlock-ProvVM -ProvisioningSchemeName {scheme} -VMID $id");

            ps.Run($"Set-ProvVM -ProvisioningSchemeName {scheme} -VMName {pool}-01 -CpuCount 4");
            // Only "<pool>-01" got the override, so its resultant CPU count is 4 while "<pool>-02"
            // keeps the scheme's 2.
            Assert.Equal(new object[] { 4, 2 }, ps.Run($"Get-ProvVMConfigurationResultantSet -ProvisioningSchemeName {scheme} | % CpuCount").Select(o => o.BaseObject));
            Assert.Equal(1, One($"(Get-ProvVMConfiguration -ProvisioningSchemeName {scheme}).Version"));
            ps.Run($"Set-ProvVM -ProvisioningSchemeName {scheme} -VMName {pool}-01 -RevertToProvSchemeConfiguration");
            // Reverting to the scheme configuration deletes the VM's override.
            Assert.Empty(ps.Run($"Get-ProvVMConfiguration -ProvisioningSchemeName {scheme}"));

            // The id of the unit's shared storage item is both the move target and the value
            // expected back from the VM.
            var storage = One($@"(Get-Item 'XDHyp:\HostingUnits\{unit}\Shared storage.storage').Id");
            ps.Run($"Move-ProvVMDisk -ProvisioningSchemeName {scheme} -VMName {pool}-02 -DestinationStorageId {storage}");
            Assert.Equal(storage, One($"(Get-ProvVM -ProvisioningSchemeName {scheme} -VMName {pool}-02).StorageId"));

            ps.Run($"Remove-ProvVM -ProvisioningSchemeName {scheme} -VMName {pool}-02");
            // A plain removal also deletes the VM item from the hypervisor, leaving only
            // "<pool>-01.vm".
            Assert.Equal(new[] { $"{pool}-01.vm" }, ps.Run($@"Get-ChildItem XDHyp:\HostingUnits\{unit} | ? FullName -like '{pool}*' | % FullName").Select(o => o.ToString()));
            ps.Run($"Remove-ProvVM -ProvisioningSchemeName {scheme} -VMName {pool}-01 -ForgetVM");
            // With -ForgetVM the VM stays on the hypervisor and is listed as an orphaned resource
            // whose metadata value is the VM name; that name is what Import-ProvVM uses to bring
            // it back.
            Assert.Equal($"{pool}-01", One($@"(Get-ProvOrphanedResource -HypervisorConnectionUid (Get-Item XDHyp:\HostingUnits\{unit}).HypervisorConnection.HypervisorConnectionUid).Metadata.Value"));
            Assert.Equal("Success", One($"(Import-ProvVM -ProvisioningSchemeName {scheme} -ProvisioningVirtualMachineData '[{{\"VMName\":\"{pool}-01\"}}]').ImportStatus"));
            Assert.Equal($"{pool}-01", One($"(Get-ProvVM -ProvisioningSchemeName {scheme}).VMName"));
        }

        [Fact]
        public void AccountsOutsideThePoolOrInUseFailInTheTask()
        {
            var (scheme, _, pool) = Catalog(1);
            // "<pool>-01" is already used by the VM made in Catalog(1) and "nobody" is not in the
            // pool, so the task records both as failed rather than writing an error.
            var task = ps.Run($"New-ProvVM -ProvisioningSchemeName {scheme} -ADAccountName {pool}-01, nobody").Single();
            Assert.Equal(new object[] { false, 0, 2 }, new[] { "WasSuccess", "VirtualMachinesCreatedCount", "VirtualMachinesCreationFailedCount" }.Select(p => task.Properties[p].Value));
        }

        [Fact]
        public void SnapshotsAreTakenRevertedAndRemoved()
        {
            var (scheme, unit, pool) = Catalog(1);
            var vm = $"{pool}-01";
            ps.Run($"New-ProvVMSnapshot -ProvisioningSchemeName {scheme} -VMName {vm} -SnapshotNamingScheme 'Daily-##' -Immediate; New-ProvVMSnapshot -ProvisioningSchemeName {scheme} -VMName {vm} -SnapshotNamingScheme 'Daily-##' -Immediate");
            // Each snapshot takes the next number in 'Daily-##', giving Daily-01 and then
            // Daily-02.
            Assert.Equal(new[] { "Daily-01", "Daily-02" }, ps.Run($"Get-ProvVMSnapshot -ProvisioningSchemeName {scheme} | % SnapshotName").Select(o => o.ToString()));
            // Each snapshot shows up as a child item of the VM in the XDHyp: drive.
            Assert.Equal(2, ps.Run($@"Get-ChildItem XDHyp:\HostingUnits\{unit}\{vm}.vm").Count);

            ps.Run($"Set-ProvVMSnapshot -SnapshotUid (Get-ProvVMSnapshot -ProvisioningSchemeName {scheme} | ? SnapshotName -eq Daily-02).SnapshotUid -DeletionProtection $true");
            // A protected snapshot cannot be removed; this host reports that as IllegalParameter.
            Assert.StartsWith("Obrotro.XDPowerShell.MachineCreationStatus.IllegalParameter", Error($"Remove-ProvVMSnapshot -ProvisioningSchemeName {scheme} -VMName {vm} -SnapshotName Daily-02"));
            ps.Run($"Reset-ProvVMSnapshot -ProvisioningSchemeName {scheme} -VMName {vm} -SnapshotName Daily-01 -Immediate");
            Assert.Equal("Daily-01", One($"(Get-ProvVM -ProvisioningSchemeName {scheme}).CurrentSnapshotName"));
            ps.Run($"Remove-ProvVMSnapshot -ProvisioningSchemeName {scheme} -VMName {vm}");
            // Without -SnapshotName the removal leaves only the protected Daily-02.
            Assert.Equal("Daily-02", One($"Get-ProvVMSnapshot -ProvisioningSchemeName {scheme} | % SnapshotName"));
            Assert.StartsWith("Obrotro.XDPowerShell.MachineCreationStatus.SnapshotDoesNotExist", Error($"Reset-ProvVMSnapshot -ProvisioningSchemeName {scheme} -VMName {vm} -SnapshotName None -Immediate"));
        }

        [Fact]
        public void UpdatesAreRequestedScheduledAndCancelled()
        {
            var (scheme, _, pool) = Catalog(2);
            // Changing the memory size makes scheme version 2; "<pool>-01" is moved to it by a
            // request and "<pool>-02" by a schedule just below.
            ps.Run($"Set-ProvScheme -ProvisioningSchemeName {scheme} -VMMemoryMB 8192; Request-ProvVMUpdate -ProvisioningSchemeName {scheme} -VMName {pool}-01");
            ps.Run($"Schedule-ProvVMUpdate -ProvisioningSchemeName {scheme} -VMName {pool}-02 -StartsNow -DurationInMinutes 60");
            Assert.Equal(new object[] { 2, 2 }, ps.Run($"Get-ProvVM -ProvisioningSchemeName {scheme} | % ProvisioningSchemeUpdateVersion").Select(o => o.BaseObject));
            // -StartsNow with 60 minutes sets a window whose end is 60 minutes after its start.
            Assert.Equal(60d, One($"$v = Get-ProvVM -ProvisioningSchemeName {scheme} -VMName {pool}-02; ($v.PropertyUpdateWindowEnd - $v.PropertyUpdateWindowStart).TotalMinutes"));
            ps.Run($"Set-ProvVMUpdateTimeWindow -ProvisioningSchemeName {scheme} -VMName {pool}-01 -StartsNow -DurationInMinutes 30; Clear-ProvVMUpdateTimeWindow -ProvisioningSchemeName {scheme} -VMName {pool}-02");
            // Clearing the window empties its start, and the script still outputs one null value.
            Assert.Null(ps.Run($"(Get-ProvVM -ProvisioningSchemeName {scheme} -VMName {pool}-02).PropertyUpdateWindowStart").Single());
            ps.Run($"Cancel-ProvVMUpdate -ProvisioningSchemeName {scheme}");
            // Cancelling without a VM name clears the update version of both VMs; the ?. handles
            // the null entries the script outputs.
            Assert.Equal(new object[] { null, null }, ps.Run($"Get-ProvVM -ProvisioningSchemeName {scheme} | % ProvisioningSchemeUpdateVersion").Select(o => o?.BaseObject));
        }

        [Fact]
        public void PublishedImagesMakeVMsOutOfDateUntilTheirDisksAreReset()
        {
            var (scheme, unit, pool) = Catalog(2);
            // Publishing the VM itself, without the snapshot, as the new master makes every
            // existing VM out of date.
            ps.Run($@"Publish-ProvMasterVMImage -ProvisioningSchemeName {scheme} -MasterImageVM 'XDHyp:\HostingUnits\{unit}\Master.vm'");
            Assert.Equal(new object[] { true, true }, ps.Run($"Get-ProvVM -ProvisioningSchemeName {scheme} | % ImageOutOfDate").Select(o => o.BaseObject));
            // Resetting the OS disk puts only "<pool>-01" on the new image.
            ps.Run($"Reset-ProvVMDisk -ProvisioningSchemeName {scheme} -VMName {pool}-01 -OS -Force");
            Assert.Equal(new object[] { false, true }, ps.Run($"Get-ProvVM -ProvisioningSchemeName {scheme} | % ImageOutOfDate").Select(o => o.BaseObject));

            // The history lists the earlier image, now Prepared, before the new Current one.
            Assert.Equal(new[] { "Prepared", "Current" }, ps.Run($"Get-ProvSchemeMasterVMImageHistory -ProvisioningSchemeName {scheme} | % ImageStatus").Select(o => o.ToString()));
            Assert.Equal("Prepared", One($@"Get-ProvSchemeMasterVMImageHistory -MasterImageVM 'XDHyp:\HostingUnits\{unit}\Master.vm\Base.snapshot' | % ImageStatus"));
            // $old is kept in the session and used again by the next script.
            ps.Run($"$old = Get-ProvSchemeMasterVMImageHistory -ProvisioningSchemeName {scheme} | ? ImageStatus -eq Prepared; Unpublish-ProvMasterVMImage -VMImageHistoryUid $old.VMImageHistoryUid");
            ps.Run($"Remove-ProvSchemeMasterVMImageHistory -VMImageHistoryUid $old.VMImageHistoryUid");
            Assert.Equal("Current", One($"Get-ProvSchemeMasterVMImageHistory -ProvisioningSchemeName {scheme} | % ImageStatus"));
            // Publishing fails when the master path does not resolve to an item.
            Assert.StartsWith("Obrotro.XDPowerShell.MachineCreationStatus.MasterVMImagePathResolutionFailed", Error($@"Publish-ProvMasterVMImage -ProvisioningSchemeName {scheme} -MasterImageVM 'XDHyp:\HostingUnits\{unit}\None.vm'"));
        }

        [Fact]
        public void ImageDefinitionsVersionsAndSpecsPrepareImagesForSchemes()
        {
            var (scheme, unit, _) = Catalog();
            var definition = Name("img");
            ps.Run($"New-ProvImageDefinition -ImageDefinitionName {definition} -OsType Windows -VDASessionSupport MultiSession; New-ProvImageVersion -ImageDefinitionName {definition} -Description first");
            // Once the definition exists its name is no longer available, and adding a version
            // makes LatestVersion 1.
            Assert.Equal(new object[] { false, 1 }, ps.Run($"(Test-ProvImageDefinitionNameAvailable -ImageDefinitionName {definition}).Available; (Get-ProvImageDefinition -ImageDefinitionName {definition}).LatestVersion").Select(o => o.BaseObject));
            ps.Run($@"$master = Add-ProvImageVersionSpec -ImageDefinitionName {definition} -ImageVersionNumber 1 -HostingUnitName {unit} -MasterImagePath 'XDHyp:\HostingUnits\{unit}\Master.vm\Base.snapshot'");
            // One unresolvable network in the mapping fails the whole request, even though NIC 0
            // would resolve.
            Assert.StartsWith("Obrotro.XDPowerShell.MachineCreationStatus.NetworkPathResolutionFailed", Error($@"New-ProvImageVersionSpec -SourceImageVersionSpecUid $master.ImageVersionSpecUid -NetworkMapping @{{'0'='XDHyp:\HostingUnits\{unit}\Network 0.network';'1'='XDHyp:\Nope\x.network'}}"));
            ps.Run($@"New-ProvImageVersionSpec -SourceImageVersionSpecUid $master.ImageVersionSpecUid -NetworkMapping @{{'0'='XDHyp:\HostingUnits\{unit}\Network 0.network'}}");
            // The filter keeps the spec that reports IsPrepared, and its uid becomes the scheme's
            // image.
            ps.Run($"$prepared = Get-ProvImageVersionSpec -ImageDefinitionName {definition} | ? IsPrepared; Set-ProvSchemeImage -ProvisioningSchemeName {scheme} -ImageVersionSpecUid $prepared.ImageVersionSpecUid");
            Assert.Equal(new object[] { definition, 1 }, ps.Run($"$s = Get-ProvScheme {scheme}; $s.ImageDefinitionName; $s.ImageVersionNumber").Select(o => o.BaseObject));
            // $s still holds the scheme read in the previous script.
            ps.Run($"New-ProvScheme -ProvisioningSchemeName {scheme}v -HostingUnitName {unit} -IdentityPoolName $s.IdentityPoolName -ImageVersionSpecUid $prepared.ImageVersionSpecUid -CleanOnBoot");
            // A scheme made from the prepared spec gets the master snapshot path from the spec and
            // the usual 2 CPUs.
            Assert.Equal(new object[] { $@"XDHyp:\HostingUnits\{unit}\Master.vm\Base.snapshot", 2 }, ps.Run($"$v = Get-ProvScheme {scheme}v; $v.MasterImageVM; $v.CpuCount").Select(o => o.BaseObject));
            Assert.True((bool)One($"(Get-ProvSchemeImageVersionSpecHistory -ProvisioningSchemeName {scheme}).IsCurrent"));
            // The runtime environment reports the session support given to the image definition.
            Assert.Equal("MultiSession", One("(Get-ProvImageRuntimeEnvironment -ImageVersionSpecUid $prepared.ImageVersionSpecUid).VDASessionSupport"));

            ps.Run($"Set-ProvImageDefinition -ImageDefinitionName {definition} -Description d; Set-ProvImageVersion -ImageDefinitionName {definition} -ImageVersionNumber 1 -Description v");
            ps.Run($"Rename-ProvImageDefinition -ImageDefinitionName {definition} -NewImageDefinitionName {definition}r");
            Assert.Equal(new object[] { $"{definition}r", "v" }, ps.Run($"$v = Get-ProvImageVersion -ImageDefinitionName {definition}r; $v.ImageDefinitionName; $v.Description").Select(o => o.BaseObject));
            // Removal is refused while a definition has versions or a version has specs, which is
            // why the cleanup below goes schemes, specs, version and then definition.
            Assert.StartsWith("Obrotro.XDPowerShell.MachineCreationStatus.UnableToRemoveImageDefinitionWithImageVersions", Error($"Remove-ProvImageDefinition -ImageDefinitionName {definition}r"));
            Assert.StartsWith("Obrotro.XDPowerShell.MachineCreationStatus.UnableToRemoveImageVersionWithImageVersionSpecs", Error($"Remove-ProvImageVersion -ImageDefinitionName {definition}r -ImageVersionNumber 1"));
            Assert.StartsWith("Obrotro.XDPowerShell.MachineCreationStatus.ImageDefinitionNameAlreadyExists", Error($"New-ProvImageDefinition -ImageDefinitionName {definition}r -OsType Windows -VDASessionSupport MultiSession"));

            ps.Run($"Remove-ProvScheme -ProvisioningSchemeName {scheme}; Remove-ProvScheme -ProvisioningSchemeName {scheme}v; Remove-ProvImageVersionSpec -ImageVersionSpecUid $prepared.ImageVersionSpecUid; Remove-ProvImageVersionSpec -ImageVersionSpecUid $master.ImageVersionSpecUid");
            ps.Run($"Remove-ProvImageVersion -ImageDefinitionName {definition}r -ImageVersionNumber 1; Remove-ProvImageDefinition -ImageDefinitionName {definition}r");
            Assert.Empty(ps.Run($"Get-ProvImageDefinition | ? ImageDefinitionName -eq {definition}r"));
            // Every queued image is removed by its id, so the pending list ends empty.
            ps.Run("Get-ProvImagesPendingDelete | % { Remove-ProvImagesPendingDelete -Id $_.Id }");
            Assert.Empty(ps.Run("Get-ProvImagesPendingDelete"));
        }

        [Fact]
        public void MetadataConfigurationsEventsTagsReferencesAndInventoryChecksAnswer()
        {
            var (scheme, unit, pool) = Catalog(1);
            ps.Run($"Add-ProvMetadataConfiguration -PluginType XenServer -ConfigurationName {pool} -ConfigurationValue gold");
            // Adding the same plugin type, name and value a second time is rejected.
            Assert.StartsWith("Obrotro.XDPowerShell.MachineCreationStatus.ConfigurationValueAlreadyExists", Error($"Add-ProvMetadataConfiguration -PluginType XenServer -ConfigurationName {pool} -ConfigurationValue gold"));
            Assert.Equal("gold", One($"(Get-ProvMetadataConfiguration -ConfigurationName {pool}).ConfigurationValue"));
            ps.Run($"Remove-ProvMetadataConfiguration -PluginType XenServer -ConfigurationName {pool} -ConfigurationValue gold");
            Assert.Empty(ps.Run($"Get-ProvMetadataConfiguration -ConfigurationName {pool}"));

            ps.Run($"$uid = (Get-ProvScheme {scheme}).ProvisioningSchemeUid; Confirm-ProvOperationEvent -LinkedObjectType ProvisioningScheme -LinkedObjectUid $uid");
            // In this host the scheme has exactly two operation events, and both become Confirmed.
            Assert.Equal(new[] { "Confirmed", "Confirmed" }, ps.Run("Get-ProvOperationEvent -LinkedObjectUid $uid | % EventState").Select(o => o.ToString()));
            ps.Run("Remove-ProvOperationEvent -LinkedObjectType ProvisioningScheme -LinkedObjectUid $uid");
            Assert.Empty(ps.Run("Get-ProvOperationEvent -LinkedObjectUid $uid"));

            // Catalog(1) made one VM, so tagging succeeds on exactly one.
            Assert.Equal(1, One($"(Set-ProvResourceTags -ProvisioningSchemeName {scheme}).SuccessfulVirtualMachineCount"));
            Assert.Equal(1, One($@"(Get-ProvObjectReference -HostingUnitUid (Get-Item XDHyp:\HostingUnits\{unit}).HostingUnitUid).Count"));
            Assert.Equal($"{pool}-01", One($"(Get-ProvResource -ProvisioningSchemeName {scheme}).ProvisionedVirtualMachine.Name"));
            // A path that resolves yields no output; a missing one yields a result whose message
            // says it does not exist.
            Assert.Empty(ps.Run($@"Test-ProvInventoryItem -HostingUnitName {unit} -InventoryPath 'XDHyp:\HostingUnits\{unit}\Master.vm\Base.snapshot'"));
            Assert.Contains("does not exist", One($@"(Test-ProvInventoryItem -HostingUnitName {unit} -InventoryPath 'XDHyp:\HostingUnits\{unit}\None.vm').ErrorMessage").ToString());
        }

        [Fact]
        public void TasksAreListedWaitedOnAndManaged()
        {
            var (scheme, _, _) = Catalog(1);
            // With -RunAsynchronously the only output is the task's Guid.
            var id = One($"New-ProvVMSnapshot -ProvisioningSchemeName {scheme} -Immediate -RunAsynchronously");
            Assert.IsType<Guid>(id);
            Assert.Equal(new object[] { "NewSnapshot", true }, ps.Run($"$t = Get-ProvTask -TaskId {id}; $t.Type.ToString(); $t.WasSuccess").Select(o => o.BaseObject));
            Assert.Contains(id, ps.Run("Get-ProvTask -Type NewSnapshot | % TaskId").Select(o => o.BaseObject));
            // A serialized DateTimeOffset carries the UTC clock and the offset; the instant is the UTC one.
            Assert.Equal(new DateTime(2024, 1, 1, 12, 0, 0), One("([Obrotro.MachineCreation.Sdk.DateTimeOffset]@{ DateTime = [datetime]::new(2024, 1, 1, 12, 0, 0, [DateTimeKind]::Utc); OffsetMinutes = 60 }).ToUniversalTime()"));
            ps.Run($"Set-ProvTaskMetadata -TaskId {id} -Name note -Value hello");
            Assert.Equal("hello", One($"(Get-ProvTask -TaskId {id}).Metadata | ? Property -eq note | % Value"));
            // All four calls run in one script, and afterwards the task no longer appears in the
            // list.
            ps.Run($"Remove-ProvTaskMetadata -TaskId {id} -Name note; Stop-ProvTask -TaskId {id}; Switch-ProvTask -Host ddc2.lab; Remove-ProvTask -TaskId {id}");
            Assert.Empty(ps.Run($"Get-ProvTask | ? TaskId -eq '{id}'"));

            var purged = ps.Run($"New-ProvVMSnapshot -ProvisioningSchemeName {scheme} -Immediate -PurgeJobOnSuccess").Single();
            // With -PurgeJobOnSuccess the returned object still carries its TaskId, but the task
            // record is gone once it has succeeded.
            Assert.Empty(ps.Run($"Get-ProvTask | ? TaskId -eq '{purged.Properties["TaskId"].Value}'"));
        }

        [Fact]
        public void ServiceAndDataStoreCmdletsAnswer()
        {
            // The shared host reports two service instances.
            Assert.Equal(2, ps.Run("Get-ProvServiceInstance").Count);
            Assert.Contains("FastImageUpdate", ps.Run("Get-ProvServiceAddedCapability").Select(o => o.ToString()));
            // $id holds the service host id for the removal in the next script.
            ps.Run("$id = (Get-ProvService).ServiceHostId; Set-ProvServiceMetadata -ServiceHostId $id -Name env -Value lab");
            Assert.Equal("lab", One("(Get-ProvService).MetadataMap.env"));
            ps.Run("Remove-ProvServiceMetadata -ServiceHostId $id -Name env; Reset-ProvEnabledFeatureList");
            ps.Run("Set-ProvServiceConfigurationData -Name VMBackupLocation -Value /backup");
            Assert.Equal("/backup", One("(Get-ProvServiceConfigurationData -Name VMBackupLocation).Value"));
            ps.Run("Remove-ProvServiceConfigurationData -Name VMBackupLocation");
            // After the removal the listing is empty, so no other configuration data exists in the
            // host.
            Assert.Empty(ps.Run("Get-ProvServiceConfigurationData"));

            ps.Run("Set-ProvDBConnection -DBConnection 'Server=db1;Initial Catalog=Site' -Force");
            // The connection string is read back unchanged and the service reports OK.
            Assert.Equal(new object[] { "Server=db1;Initial Catalog=Site", "OK" }, ps.Run("Get-ProvDBConnection; (Get-ProvServiceStatus).ServiceStatus.ToString()").Select(o => o.BaseObject));
            Assert.Equal("OK", One("(Test-ProvDBConnection -DBConnection 'Server=db1;Initial Catalog=Site').ServiceStatus.ToString()"));
            Assert.IsType<string>(One("Get-ProvDBSchema -DatabaseName Site -ServiceGroupName prov"));
        }

        [Fact]
        public void CheckedMistakesGiveTheirErrorRecords()
        {
            var (scheme, unit, pool) = Catalog(1);
            // Each call gets a fresh name from Name("cat"), so a failure comes from the image path
            // and never from a taken name.
            string New(string name, string image) => Error($@"New-ProvScheme -ProvisioningSchemeName {name} -HostingUnitName {unit} -IdentityPoolName {pool} -MasterImageVM '{image}'");

            Assert.StartsWith("Obrotro.XDPowerShell.MachineCreationStatus.MasterVMImagePathResolutionFailed", New(Name("cat"), $@"XDHyp:\HostingUnits\{unit}\None.vm"));
            // For a hosting unit that does not exist, the check is made on the error's message
            // text rather than on its ID.
            Assert.Contains("is not valid", ps.Invoke($@"New-ProvScheme -ProvisioningSchemeName x -HostingUnitName {unit} -IdentityPoolName {pool} -MasterImageVM 'XDHyp:\HostingUnits\none\Master.vm'").Errors.First().ToString());
            // A master path under Connections instead of a hosting-unit folder is refused.
            Assert.StartsWith("Obrotro.XDPowerShell.MachineCreationStatus.MasterVMImagePathMustSpecifyHostingUnitFolder", New(Name("cat"), @"XDHyp:\Connections\x\y"));
            // Naming a version together with a property change in one call is rejected.
            Assert.StartsWith("Obrotro.XDPowerShell.MachineCreationStatus.CannotChangeProvSchemeWithVersion", Error($"Set-ProvScheme -ProvisioningSchemeName {scheme} -Version 1 -VMCpuCount 3"));
            Assert.StartsWith("Obrotro.XDPowerShell.MachineCreationStatus.ServiceOfferingPathResolutionFailed", Error($@"Set-ProvScheme -ProvisioningSchemeName {scheme} -ServiceOffering 'XDHyp:\HostingUnits\{unit}\None.serviceoffering'"));
        }
    }
}
