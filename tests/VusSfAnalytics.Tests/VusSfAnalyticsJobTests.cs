// The Vus (039), Sf (035) and Analytics (004) snap-ins' cmdlets (their SVC, DB and TASK cmdlets included)
// run as a user runs them: the built modules imported into in-process PowerShell, against
// the controller stand-in.
using System;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using SnapIn.Tests;
using Xunit;

namespace VusSfAnalytics.Tests
{
    /// <summary>
    /// Class fixture: one SnapInHost with the three assemblies is shared by every test in the class
    /// and disposed after the last one, so objects one test creates or changes stay visible to the
    /// others.
    /// </summary>
    public sealed class VusSfAnalyticsHost : IDisposable
    {
        public SnapInHost Host { get; } = new SnapInHost("Obrotro.VdaUpdateService.Sdk.dll", "Obrotro.Storefront.Sdk.dll", "Obrotro.Analytics.Sdk.dll");

        public void Dispose() => Host.Dispose();
    }

    public class VusSfAnalyticsJobTests : IClassFixture<VusSfAnalyticsHost>
    {
        private readonly SnapInHost ps;

        public VusSfAnalyticsJobTests(VusSfAnalyticsHost fixture) => ps = fixture.Host;

        /// <summary>
        /// Expects exactly one output object, because Single throws on none or many. A null object
        /// gives null text.
        /// </summary>
        private string Text(string script) => ps.Run(script).Single()?.ToString();

        /// <summary>The error records the script wrote: each one's id and message.</summary>
        private string Error(string script) => string.Join(" | ", ps.Invoke(script).Errors.Select(e => $"{e.FullyQualifiedErrorId}: {e.Exception.Message}"));

        [Fact]
        public void VusCatalogUpgradesAreScheduledMovedCancelledAndRun()
        {
            // Read first so the last assertion can check that the upgrade steps raised the
            // revision.
            var revision = int.Parse(Text("Get-VusRevision"));
            ps.Run("Set-VusCatalogUpgradeType -CatalogName Finance -UpgradeType LTSR");
            // After the type change the catalog is offered the LTSR version, and each of its
            // machines takes the same type.
            Assert.Equal("UpgradeAvailable 2402.0.2000", Text("Get-VusCatalog -Name Finance | % { \"$($_.UpgradeState) $($_.UpgradeVersion)\" }"));
            Assert.Equal(new[] { "LTSR", "LTSR" }, ps.Run("Get-VusMachine -CatalogName Finance | % UpgradeType").Select(o => o.ToString()));

            var when = "(Get-Date).ToUniversalTime().AddDays(1)";
            // The time is a PowerShell expression evaluated in the script, one day ahead in UTC,
            // so the schedule stays pending.
            Assert.Equal("UpgradeScheduled", Text($"(New-VusCatalogSchedule -CatalogName Finance -ScheduledTimeInUtc {when} -DurationInHours 4).State"));
            // A second schedule for the same catalog is refused as a duplicate instead of
            // replacing the first.
            Assert.Contains("Status.DuplicateObject", Error($"New-VusCatalogSchedule -CatalogName Finance -ScheduledTimeInUtc {when} -DurationInHours 4"));
            Assert.Equal("6", Text($"(Set-VusCatalogUpgrade -CatalogName Finance -ScheduledTimeInUtc {when} -DurationInHours 6).DurationInHours"));
            // Moving the catalog schedule carries the new duration to the machine schedules under
            // it, so both report 6.
            Assert.Equal(new[] { "6", "6" }, ps.Run("$s = Get-VusSchedule -EntityType Catalog -StateId UpgradeScheduled; Get-VusMachineSchedule -ScheduleId $s.Uid | % DurationInHours").Select(o => o.ToString()));

            ps.Run("Remove-VusCatalogUpgrade -CatalogName Finance");
            // After cancelling, the catalog shows UpgradeCancelled and CancelledUpgrades of 2, and
            // is offered the upgrade again.
            Assert.Equal("UpgradeCancelled 2 UpgradeAvailable", Text("Get-VusCatalog -Name Finance | % { \"$($_.StateId) $($_.CancelledUpgrades) $($_.UpgradeState)\" }"));

            // An upgrade whose time has come runs: the machines get the version and the included component.
            ps.Run("$appv = (Get-VusComponents -CatalogName Finance).AvailableComponents | ? ComponentName -eq AppV; $sel = [Obrotro.VdaUpdateService.Sdk.ComponentSelection]::new(); $sel.ComponentId = $appv.ComponentId; "
                + "New-VusCatalogSchedule -CatalogName Finance -ScheduledTimeInUtc (Get-Date).ToUniversalTime() -DurationInHours 1 -IncludeAdditionalComponents $sel | Out-Null");
            // A schedule at the current time runs at once, so the catalog reads successful and up
            // to date without waiting.
            Assert.Equal("UpgradeSuccessful UpToDate 2", Text("Get-VusCatalog -Uid 1 | % { \"$($_.StateId) $($_.UpgradeState) $($_.SuccessfulUpgrades)\" }"));
            // Counts AppV rows at the new version that belong to the catalog's machines. 2 means
            // the included component reached both.
            Assert.Equal(2, ps.Run("$ids = Get-VusMachine -CatalogName Finance | % MachineUuid; Get-VusComponentVersion -ComponentType AppV | ? { $ids -contains $_.MachineId -and $_.Version -eq '2402.0.2000' }").Count);
            Assert.True(int.Parse(Text("Get-VusRevision")) > revision);
        }

        [Fact]
        public void VusCatalogMistakesAreRefused()
        {
            // UpgradeNow on this catalog is refused as an invalid parameter.
            Assert.Contains("Status.InvalidParameter", Error("New-VusCatalogSchedule -CatalogName Developers -UpgradeNow -DurationInHours 2"));
            Assert.Contains("Status.UnknownObject", Error("Remove-VusCatalogUpgrade -CatalogName Nowhere"));
            Assert.Contains("Status.UnknownObject", Error("Set-VusCatalogUpgradeType -CatalogUid 99 -UpgradeType CR"));
            // A 30-hour duration is rejected with an error that names the parameter.
            Assert.Contains("DurationInHours", Error("New-VusCatalogSchedule -CatalogName Developers -UpgradeNow -DurationInHours 30"));
            Assert.Contains("Status.UnknownObject", Error("Get-VusComponents -CatalogName Nowhere"));
            Assert.Contains("Status.UnknownObject", Error("Get-VusComponents -CatalogUid 99"));
        }

        [Fact]
        public void VusMachineUpgradesAreScheduledMovedAndCancelled()
        {
            ps.Run("Set-VusCatalogUpgradeType -CatalogName Labs -UpgradeType CR");
            // With the catalog on CR, an immediate upgrade of LAB-WS01 is refused, while LAB-WS02
            // can be scheduled two days out at the CR version.
            Assert.Contains("Status.InvalidParameter", Error(@"New-VusMachineUpgrade -MachineName 'CORP\LAB-WS01' -UpgradeNow -DurationInHours 2"));
            Assert.Equal("2503.0.0", Text(@"(New-VusMachineUpgrade -MachineName 'CORP\LAB-WS02' -ScheduledTimeInUtc (Get-Date).ToUniversalTime().AddDays(2) -DurationInHours 3)[0].UpgradeVersion"));

            Assert.Equal("8", Text(@"(Set-VusMachineUpgrade -MachineName 'CORP\LAB-WS02' -ScheduledTimeInUtc (Get-Date).ToUniversalTime().AddDays(3) -DurationInHours 8).DurationInHours"));
            // $m is assigned in this script and stays in the shared runspace, so the later scripts
            // in this test reuse it.
            Assert.Equal("UpgradeScheduled 8", Text(@"$m = Get-VusMachine -MachineName 'CORP\LAB-WS02'; Get-VusMachineSchedule -EntityId $m.MachineUuid | % { ""$($_.StateId) $($_.DurationInHours)"" }"));
            Assert.Equal("Machine", Text(@"(Get-VusSchedule -Uid (Get-VusMachineSchedule -EntityId $m.MachineUuid).ScheduleId).EntityType"));

            ps.Run("Remove-VusMachineUpgrade -MachineUuid $m.MachineUuid");
            Assert.Equal("UpgradeCancelled UpgradeAvailable", Text(@"Get-VusMachine -MachineName 'CORP\LAB-WS02' | % { ""$($_.StateId) $($_.UpgradeState)"" }"));
            // A second removal fails because the schedule is gone, and an unknown uid fails the
            // same way.
            Assert.Contains("Status.UnknownObject", Error("Remove-VusMachineUpgrade -MachineUuid $m.MachineUuid"));
            Assert.Contains("Status.UnknownObject", Error("Remove-VusMachineUpgrade -MachineUid 999"));
        }

        [Fact]
        public void VusInformationComesFromTheBrokerAndTheFeed()
        {
            // The exact array comparison also fixes the order: by type, then by version.
            Assert.Equal(new[] { "LTSR 2203.0.5000", "LTSR 2402.0.2000", "CR 2411.0.0", "CR 2503.0.0" }, ps.Run("Get-VusAvailableVdaVersion | % { \"$($_.UpgradeType) $($_.Version)\" }").Select(o => o.ToString()));
            Assert.Equal("AppV,Upm", Text("((Get-VusComponents -CatalogName Developers).InstalledComponents.ComponentName | Sort-Object) -join ','"));
            Assert.Equal("Catalog", Text(@"(Get-VusEntityUnit -EntityUUID (Get-VusEntityUnit -EntityName 'CORP\DEV-WS01').ParentUUID).EntityType"));
            Assert.Equal(5, ps.Run("Get-VusComponentVersion -ComponentType VDA").Count);

            // $sel stays in the session for the Confirm-VusSelection calls below.
            ps.Run("$mps = (Get-VusComponents -CatalogName Developers).AvailableComponents | ? ComponentName -eq Mps; $sel = [Obrotro.VdaUpdateService.Sdk.ComponentSelection]::new(); $sel.ComponentId = $mps.ComponentId");
            Assert.Equal("True", Text("(Confirm-VusSelection -CatalogName Developers -SelectedComponents $sel -Features RemotePC).IsValid"));
            // Conflicts come back in the result's Message, not as error records. Only the
            // malformed XML below produces an error.
            Assert.Contains("both included and excluded", Text("(Confirm-VusSelection -CatalogName Developers -SelectedComponents $sel -ExcludedComponents $sel).Message"));
            Assert.Contains("Feature 'Teleport' is not offered", Text("(Confirm-VusSelection -CatalogName Developers -Features Teleport).Message"));
            Assert.Contains("Status.InvalidParameter", Error("Confirm-VusSelection -CatalogName Developers -SelectedComponentsXml '<nope/>'"));
        }

        [Fact]
        public void SfClustersAreBuiltJoinedChangedAndShrunkByTasks()
        {
            Assert.Equal("True", Text("Get-SfIsStorefrontInstalled"));
            // Without -RunAsynchronously the cmdlet returns the cluster, and its store URL is the
            // given URL with Store appended.
            ps.Run("$c = New-SfCluster -ServerName sf1 -FarmName Farm1 -XmlServices http://ddc1.corp.example.com/ -StorefrontUrl https://sf.corp.example.com/");
            Assert.Equal("sf1 https://sf.corp.example.com/Store", Text("\"$($c.Servers) $($c.StoreUrls)\""));

            // With -RunAsynchronously the cmdlet returns a task id. While that task runs, another
            // change to the cluster is refused as busy.
            var task = Text("Add-SfServerToCluster -ClusterId $c.Id -ServerName sf2 -RunAsynchronously $true");
            Assert.Contains("busy", Error("Set-SfCluster -ClusterId $c.Id -FarmName Farm2 -RunAsynchronously $true"));
            // The server list is read only after the join task has finished.
            Wait(task);
            Assert.Equal("sf1,sf2", Text("(Get-SfCluster | ? Id -eq $c.Id).Servers -join ','"));

            Wait(Text("Set-SfCluster -ClusterId $c.Id -StorefrontUrl https://store.corp.example.com/ -RunAsynchronously $true"));
            // The web receiver URL comes from the new store URL with StoreWeb appended.
            Assert.Equal("https://store.corp.example.com/StoreWeb", Text("(Get-SfCluster | ? Id -eq $c.Id).WebReceiverUrls[0]"));

            Wait(Text("Remove-SfServerFromCluster -ClusterId $c.Id -ServerName sf2 -RunAsynchronously $true"));
            Assert.Equal("sf1", Text("(Get-SfCluster | ? Id -eq $c.Id).Servers -join ','"));
        }

        [Fact]
        public void SfClusterMistakesAreRefused()
        {
            // These errors come back from the call itself, even with -RunAsynchronously set.
            Assert.Contains("Invalid or no StoreFront Url", Error("New-SfCluster -ServerName sfx -FarmName F -XmlServices http://ddc1/ -StorefrontUrl ftp://sf/ -RunAsynchronously $true"));
            Assert.Contains("Invalid or no farm data", Error("New-SfCluster -ServerName sfx -FarmName F -XmlServices ddc1 -RunAsynchronously $true"));
            Assert.Contains("Unknown database object", Error($"Add-SfServerToCluster -ClusterId {Guid.NewGuid()} -ServerName sfy -RunAsynchronously $true"));
        }

        [Fact]
        public void SfTasksAreListedTaggedAndRemoved()
        {
            // $t holds the build task's id. A running task cannot be removed, so the test waits
            // before removing it.
            ps.Run("$t = New-SfCluster -ServerName sft -FarmName Farm9 -XmlServices http://ddc9/ -RunAsynchronously $true");
            Assert.Equal("BuildCluster", Text("(Get-SfTask -TaskId $t).Type"));
            Assert.Contains("busy", Error("Remove-SfTask -TaskId $t"));
            // Text returns $t as its id string, which Wait then uses.
            Wait(Text("$t"));

            ps.Run("Set-SfTaskMetadata -TaskId $t -Name Owner -Value ops");
            Assert.Equal("ops", Text("(Get-SfTask -TaskId $t).MetadataMap['Owner']"));
            ps.Run("Remove-SfTaskMetadata -TaskId $t -Name Owner");
            Assert.Empty(ps.Run("(Get-SfTask -TaskId $t).MetadataMap.Keys"));
            ps.Run("Remove-SfTask -TaskId $t");
            Assert.Empty(ps.Run("Get-SfTask | ? TaskId -eq $t"));
            // Removing the same task again reports an unknown object.
            Assert.Contains("Status.UnknownObject", Error("Remove-SfTask -TaskId $t"));
        }

        [Fact]
        public void SfOptimalGatewaysAreSetReadAndRemoved()
        {
            ps.Run("Set-SfOptimalGateway -SiteId 1 -ResourcesVirtualPath /Store -HostNames gw.corp.example.com -StaUrls http://ddc1/sta -Farm Farm1 -UseTwoTickets");
            // The trailing slash still finds the gateway set without one. UseTwoTickets is on, and
            // the bypass duration reads one hour although the set call gave none.
            Assert.Equal("gw.corp.example.com True 01:00:00", Text("Get-SfOptimalGateway -SiteId 1 -ResourcesVirtualPath /Store/ | % { \"$($_.HostNames) $($_.UseTwoTickets) $($_.StasBypassDuration)\" }"));
            ps.Run("Remove-SfOptimalGateway -SiteId 1 -ResourcesVirtualPath /Store");
            Assert.Empty(ps.Run("Get-SfOptimalGateway -SiteId 1 -ResourcesVirtualPath /Store"));
            Assert.Contains("Status.UnknownObject", Error("Remove-SfOptimalGateway -SiteId 1 -ResourcesVirtualPath /Store"));
        }

        [Fact]
        public void AnalyticsSiteChangesOnlyWhatIsGiven()
        {
            // Read first to check that the token survives a partial update.
            var token = Text("(Get-AnalyticsSite).UniqueToken");
            // Only -Enabled is given, so the token keeps its value.
            ps.Run("Set-AnalyticsSite -Enabled $false");
            Assert.Equal("False " + token, Text("Get-AnalyticsSite | % { \"$($_.Enabled) $($_.UniqueToken)\" }"));
            ps.Run("$s = Get-AnalyticsSite; $s.Enabled = $true; Set-AnalyticsSite -NewSite $s");
            Assert.Equal("True", Text("(Get-AnalyticsSite).Enabled"));
            // With no parameters there is nothing to change, and the cmdlet fails.
            Assert.Contains("Status.Failed", Error("Set-AnalyticsSite"));
        }

        [Fact]
        public void AnalyticsDataDefinitionIsSentFromItsFileAndARefusalIsReported()
        {
            var definition = "{\"Tables\":[\"Sessions\"]}";
            // The signature is the base64 SHA-256 of the definition's UTF-8 bytes, and with it the
            // import is accepted.
            var signature = Convert.ToBase64String(SHA256.HashData(Encoding.UTF8.GetBytes(definition)));
            // File writes the object as JSON to a temp file, and the cmdlet gets the path.
            ps.Run($"Import-AnalyticsDataDefinition -DataDefinition '{File(new { Version = "3.1", Definition = definition, Signature = signature })}'");
            Assert.Equal("3.1", Text("(Get-AnalyticsSite).DataDefinitionVersion"));

            // A string is written as is, so the file is not JSON. The cmdlet both outputs a
            // message and writes one error record.
            var (output, errors) = ps.Invoke($"Import-AnalyticsDataDefinition -DataDefinition '{File("not json")}'");
            Assert.Equal("Signature validation failed, or the file cannot be parsed.", output.Single().ToString());
            Assert.Single(errors);
        }

        [Theory]
        [InlineData("Vus")]
        [InlineData("Sf")]
        [InlineData("Analytics")]
        public void ServiceManagementAnswersForTheService(string p)
        {
            // p is the cmdlet prefix, so the same steps run against the Vus, Sf and Analytics
            // service cmdlets.
            Assert.Equal("On", Text($"(Get-{p}Service).CurrentState"));
            Assert.EndsWith(p == "Vus" ? "VdaUpdateServiceContract/v1" : p == "Sf" ? "StorefrontContract/v1" : "Analytics/v1", Text($"(Get-{p}ServiceInstance).Address"));
            ps.Run($"Set-{p}ServiceMetadata -ServiceHostId (Get-{p}Service).ServiceHostId -Name Owner -Value ops");
            Assert.Equal("ops", Text($"(Get-{p}Service).MetadataMap['Owner']"));
            ps.Run($"Remove-{p}ServiceMetadata -ServiceHostId (Get-{p}Service).ServiceHostId -Name Owner; Reset-{p}EnabledFeatureList");
            ps.Run($"$i = Get-{p}ServiceInstance; $i.ServiceAccount = 'LAB\\CTRL$'; $i.ServiceAccountSid = 'S-1-5-21-1'; Reset-{p}ServiceGroupMembership -ConfigServiceInstance $i");
            // Only the Sf prefix reports added capabilities, three of them.
            Assert.Equal(p == "Sf" ? 3 : 0, ps.Run($"Get-{p}ServiceAddedCapability").Count);
        }

        [Theory]
        [InlineData("Vus")]
        [InlineData("Sf")]
        [InlineData("Analytics")]
        public void DataStoreIsConfiguredAndDescribed(string p)
        {
            // Test-<p>DBConnection checks a string without saving it. The last line shows a string
            // with no database name reported as InvalidDBConnectionString.
            Assert.Equal("OK", Text($"(Test-{p}DBConnection -DBConnection 'Server=db1;Database={p}').ServiceStatus"));
            ps.Run($"Set-{p}DBConnection -DBConnection 'Server=db1;Database={p}' | Out-Null; Set-{p}DBCredentials -Login sa -Password (ConvertTo-SecureString x -AsPlainText -Force)");
            Assert.Equal($"Server=db1;Database={p}", Text($"Get-{p}DBConnection"));
            Assert.Equal("OK", Text($"(Get-{p}ServiceStatus).ServiceStatus"));
            Assert.Equal("1.0.0.0", Text($"Get-{p}InstalledDBVersion"));
            Assert.NotEmpty(Text($"Get-{p}DBSchema -DatabaseName {p} -ServiceGroupName {p}"));
            // No newer schema exists for 9.0, so asking for a change script is an error.
            Assert.Contains("NoDatabaseUpgradeAvailable", Error($"Get-{p}DBVersionChangeScript -DatabaseName {p} -TargetVersion 9.0"));
            Assert.Equal("InvalidDBConnectionString", Text($"(Test-{p}DBConnection -DBConnection 'Server=db1').ServiceStatus"));
        }

        /// <summary>Polls the StoreFront task until it finished.</summary>
        private void Wait(string taskId)
        {
            // Up to 50 polls 200 ms apart, about ten seconds. The [bool] cast makes a missing
            // DateFinished read as False.
            for (var i = 0; i < 50 && Text($"[bool](Get-SfTask -TaskId {taskId}).DateFinished") == "False"; i++)
            {
                System.Threading.Thread.Sleep(200);
            }

            // A task that never finished fails here on its status instead of passing unnoticed.
            Assert.Equal("Finished", Text($"(Get-SfTask -TaskId {taskId}).Status"));
        }

        private static string File(object content)
        {
            var path = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".json");
            // A string is written unchanged, and anything else is serialized with
            // System.Text.Json. A random name keeps files apart.
            System.IO.File.WriteAllText(path, content as string ?? System.Text.Json.JsonSerializer.Serialize(content));
            return path;
        }
    }
}
