// The Admin snap-in's cmdlets (its SVC and DB cmdlets included) run as a user runs them: the built
// module imported into in-process PowerShell, against one controller stand-in (one site). The site holds
// the caller as an administrator with no rights and the "Site roles" configuration; only the rights test
// grants the caller rights, and each test names its own administrators, scopes and roles.
using System;
using System.IO;
using System.Linq;
using SnapIn.Tests;
using Xunit;

namespace Admin.Tests
{
    /// <summary>
    /// The fixture constructor runs once, before any test of the class, so the "Site roles"
    /// configuration, the Sales scope and the caller as administrator are there for every test.
    /// </summary>
    public sealed class AdminSite : IDisposable
    {
        public AdminSite()
        {
            // Roles writes its XML with single-quoted attributes only, so it can sit inside this
            // double-quoted -Content argument; Out-Null keeps the scope object out of the output.
            Host.Run($"Import-AdminRoleConfiguration -Content \"{AdminJobTests.Roles("Site", "1.0")}\"; New-AdminScope -Name Sales | Out-Null");
            // [Environment]::UserName has no domain, while Caller adds Environment.UserDomainName,
            // the form the service reports back.
            Host.Run("New-AdminAdministrator -Name ([Environment]::UserName) | Out-Null");
        }

        public SnapInHost Host { get; } = new SnapInHost("Obrotro.DelegatedAdmin.Sdk.dll");

        public void Dispose() => Host.Dispose();
    }

    public class AdminJobTests : IClassFixture<AdminSite>
    {
        /// <summary>The caller as the stand-in names it (the account the tests run as).</summary>
        private static readonly string Caller = Environment.UserDomainName + "\\" + Environment.UserName;

        private readonly SnapInHost ps;

        /// <summary>
        /// Borrowed from the fixture, which disposes it after the last test.
        /// </summary>
        public AdminJobTests(AdminSite site) => ps = site.Host;

        /// <summary>A role configuration: "Full" (IsFull) and "Reader" roles over a read and an edit permission.</summary>
        internal static string Roles(string name, string version) => $@"<RoleConfiguration Name='{name} roles' Version='{version}' Locale='en' Priority='1'>
  <PermissionGroup Id='{name}' Name='{name} administration'>
    <Permission Id='{name}_Read' Name='Read' ReadOnly='true'><Operation>{name}.Read</Operation></Permission>
    <Permission Id='{name}_Edit' Name='Edit'><Operation>{name}.Edit</Operation><Operation>{name}.Read</Operation></Permission>
  </PermissionGroup>
  <Role Name='{name} Full' IsFull='true'><Permission>{name}_Read</Permission><Permission>{name}_Edit</Permission></Role>
  <Role Name='{name} Reader'><Permission>{name}_Read</Permission></Role>
</RoleConfiguration>";

        /// <summary>
        /// Expects exactly one error record (Single throws otherwise). It keeps the part before the
        /// first comma, since a PowerShell FullyQualifiedErrorId is "ErrorId,CommandName":
        /// "X.AdminNotFound,Cmd" → "X.AdminNotFound".
        /// </summary>
        private string ErrorId(string script) => ps.Invoke(script).Errors.Single().FullyQualifiedErrorId.Split(',')[0];

        [Fact]
        public void AdministratorsAreCreatedListedChangedAndFoundEffective()
        {
            const string sid = "S-1-5-21-1000-2000-3000-1101";
            // An administrator made from a SID alone has no Name until one is resolved, hence the
            // null.
            var made = ps.Run($"New-AdminAdministrator -Sid {sid} -Enabled $false").Single();
            Assert.Null(made.Properties["Name"].Value);
            // Single holds only while this is the one disabled administrator in the shared site;
            // another test leaving a disabled one would break it.
            Assert.Equal(sid, ps.Run("Get-AdminAdministrator -Enabled $false | % Sid").Single().ToString());
            // -PassThru returns the changed administrator, so Enabled can be read from the result.
            Assert.True((bool)ps.Run($"(Set-AdminAdministrator -Sid {sid} -Enabled $true -PassThru).Enabled").Single().BaseObject);
            Assert.Contains(sid, ps.Run("Get-AdminAdministrator -Filter 'Enabled -eq $true' | % Sid").Select(o => o.ToString()));

            var me = ps.Run($"Get-AdminEffectiveAdministrator -Name '{Caller}'").Single();
            Assert.Equal(Caller, me.Properties["Name"].Value);
            Assert.StartsWith("S-1-", (string)me.Properties["Sid"].Value);
        }

        [Fact]
        public void AdministratorMistakesGiveTheirErrorRecords()
        {
            const string sid = "S-1-5-21-1000-2000-3000-1102";
            ps.Run($"New-AdminAdministrator -Sid {sid}");
            // Passing the SID just used as -Name finds that administrator and is refused as a
            // duplicate; an unknown account name and a SID never created both give AdminNotFound.
            Assert.Equal("Obrotro.XDPowerShell.DelegatedAdminStatus.AdminAlreadyExists", ErrorId($"New-AdminAdministrator -Name {sid}"));
            Assert.Equal("Obrotro.XDPowerShell.DelegatedAdminStatus.AdminNotFound", ErrorId(@"New-AdminAdministrator -Name 'CORP\nobody'"));
            Assert.Equal("Obrotro.XDPowerShell.DelegatedAdminStatus.AdminNotFound", ErrorId("Set-AdminAdministrator -Sid S-1-5-21-9 -Enabled $false"));
        }

        [Fact]
        public void RightsAreGrantedAndAccessIsComputedFromThem()
        {
            // Site Reader holds only Site_Read, so Site.Read is granted over Sales and Site.Edit
            // over nothing.
            ps.Run("Add-AdminRight -Administrator ([Environment]::UserName) -Role 'Site Reader' -Scope Sales");
            Assert.Equal("Site Reader:Sales", ps.Run("Get-AdminEffectiveRight | % ToString").Single().ToString());
            Assert.Equal("Sales", ps.Run("Test-AdminAccess -Operation Site.Read | % ScopeName").Single().ToString());
            Assert.Empty(ps.Run("Test-AdminAccess -Operation Site.Edit"));

            // -All grants over the All scope, whose ScopeId is reported as the empty GUID.
            ps.Run("Add-AdminRight -Administrator ([Environment]::UserName) -Role 'Site Full' -All");
            Assert.Equal(Guid.Empty, ps.Run("Test-AdminAccess -Operation Site.Edit | % ScopeId").Single().BaseObject);
            var annotated = ps.Run("Test-AdminAccess -Operation Site.Read, Site.Edit | % { $_.Operation + ':' + $_.ScopeName }").Select(o => o.ToString());
            // Each operation is listed once per scope that grants it: Site.Read by both rights and
            // Site.Edit by Site Full only. This test leaves the caller with Site Full over All for
            // later tests.
            Assert.Equal(new[] { "Site.Read:Sales", "Site.Read:All", "Site.Edit:All" }, annotated);
            Assert.Equal("All", ps.Run("(Test-AdminAccess -Operation Site.Edit -RejectedScopes)[0].AllowedScopes.ScopeName").Single().ToString());

            ps.Run("Remove-AdminRight -Administrator ([Environment]::UserName) -Role 'Site Reader' -Scope Sales");
            Assert.Equal("Site Full:All", ps.Run("Get-AdminEffectiveRight | % ToString").Single().ToString());

            // Removing Site_Edit leaves Site_Read alone; Remove-AdminPermission -All then leaves
            // no permissions.
            ps.Run("New-AdminRole -Name Helpdesk | Out-Null; Add-AdminPermission -Role Helpdesk -Permission Site_Read, Site_Edit; Remove-AdminPermission -Role Helpdesk -Permission Site_Edit");
            Assert.Equal("Site_Read", ps.Run("(Get-AdminRole -Name Helpdesk).Permissions").Single().ToString());
            Assert.Empty(ps.Run("Remove-AdminPermission -Role Helpdesk -All; (Get-AdminRole -Name Helpdesk).Permissions"));
        }

        [Fact]
        public void RoleConfigurationsImportAndScopesTakeMetadata()
        {
            var dir = Directory.CreateTempSubdirectory("roles").FullName;
            File.WriteAllText(Path.Combine(dir, "lab.xml"), Roles("Lab", "2.0"));
            ps.Run($"Import-AdminRoleConfiguration -Path '{dir}/lab.xml'");
            Assert.Equal("2.0", ps.Run("(Get-AdminRoleConfiguration -Name 'Lab roles').Version").Single().ToString());
            Assert.Equal(new[] { "Lab_Read", "Lab_Edit" }, ps.Run("(Get-AdminRole -Name 'Lab Full').Permissions").Select(o => o.ToString()));
            Assert.Equal(2, ps.Run("Get-AdminPermission -GroupId Lab").Count);

            // "Lab roles" is already loaded at 2.0, so importing 1.0 is refused as an older
            // version until -Force is given.
            Assert.Equal("Obrotro.XDPowerShell.DelegatedAdminStatus.InvalidRoleConfigFileVersion", ErrorId($"Import-AdminRoleConfiguration -Content \"{Roles("Lab", "1.0")}\""));
            ps.Run($"Import-AdminRoleConfiguration -Content \"{Roles("Lab", "1.0")}\" -Force");
            File.WriteAllText(Path.Combine(dir, "more.xml"), Roles("Lab", "3.0"));
            // The directory now holds lab.xml and more.xml, so the wildcard matches two files and
            // the cmdlet asks for one.
            Assert.Equal("Obrotro.XDPowerShell.DelegatedAdminStatus.SingleFileRequired", ErrorId($"Import-AdminRoleConfiguration -Path '{dir}/*.xml'"));

            // Owner is set through the pipeline and Site through -Map; both keys remain, so -Map
            // adds to the metadata rather than replacing it.
            ps.Run("New-AdminScope -Name Lab | Set-AdminScopeMetadata -Name Owner -Value ops; Set-AdminScopeMetadata -ScopeName Lab -Map @{ Site = 'Lab' }");
            Assert.Equal("Lab:ops", ps.Run("$m = (Get-AdminScope -Name Lab).MetadataMap; $m.Site + ':' + $m.Owner").Single().ToString());
        }

        [Fact]
        public void RevisionCountsChangesAndNamesAndSyncAnswer()
        {
            // Each of the two changes below raises the revision by one, so both the revision and
            // the site's ConfigRevision must read before + 2.
            var before = (int)ps.Run("Get-AdminRevision").Single().BaseObject;
            ps.Run("New-AdminAdministrator -Sid S-1-5-21-1000-2000-3000-1105 | Out-Null; New-AdminScope -Name Revised | Out-Null");
            Assert.Equal(before + 2, (int)ps.Run("Get-AdminRevision").Single().BaseObject);
            Assert.Equal(before + 2, (int)ps.Run("(Get-AdminSite).ConfigRevision").Single().BaseObject);

            ps.Run("Update-AdminNameCache; Update-AdminNameCache -Name ([Environment]::UserName)");
            Assert.Equal(Caller, ps.Run($"(Get-AdminAdministrator -Name '{Caller}').Name").Single().ToString());
            // On-premises (the environment the host sets) the admin sync is a cloud-only cmdlet.
            Assert.Equal("Obrotro.XDPowerShell.Status.CmdletNotSupported", ErrorId("Redo-AdminSync"));
        }

        [Fact]
        public void ServiceCmdletsAnswer()
        {
            Assert.Single(ps.Run("Get-AdminServiceStatus"));
            Assert.Contains("TestAdminAccessMultipleExclusiveAccess", ps.Run("Get-AdminServiceAddedCapability").Select(o => o.ToString()));
            ps.Run("$s = Get-AdminService; Set-AdminServiceMetadata -ServiceHostId $s.ServiceHostId -Name Owner -Value ops");
            Assert.Equal("ops", ps.Run("(Get-AdminService).MetadataMap['Owner']").Single().ToString());
            // An empty key list afterwards means Owner was the only metadata on the service host.
            ps.Run("Remove-AdminServiceMetadata -ServiceHostId (Get-AdminService).ServiceHostId -Name Owner; Reset-AdminEnabledFeatureList");
            Assert.Empty(ps.Run("(Get-AdminService).MetadataMap.Keys"));
        }

        [Fact]
        public void DataStoreCmdletsAnswer()
        {
            const string db = "Server=127.0.0.1;Initial Catalog=Site;Integrated Security=True";
            // With no connection set the status is DBUnconfigured; the Set below moves it to OK.
            Assert.Equal("DBUnconfigured", ps.Run("(Get-AdminServiceStatus).ServiceStatus").Single().ToString());
            Assert.Equal("OK", ps.Run($"(Test-AdminDBConnection -DBConnection '{db}').ServiceStatus").Single().ToString());
            // A malformed string is reported through ServiceStatus, not as an error record.
            Assert.Equal("InvalidDBConnectionString", ps.Run("(Test-AdminDBConnection -DBConnection 'not a connection string').ServiceStatus").Single().ToString());
            ps.Run($"Set-AdminDBConnection -DBConnection '{db}' | Out-Null; Set-AdminDBCredentials -Login sa -Password (ConvertTo-SecureString x -AsPlainText -Force)");
            Assert.Equal(db, ps.Run("Get-AdminDBConnection").Single().ToString());
            Assert.Equal("OK", ps.Run("(Get-AdminServiceStatus).ServiceStatus").Single().ToString());
            // The installed version comes back as a System.Version object.
            Assert.NotNull(ps.Run("Get-AdminInstalledDBVersion").Single().BaseObject as Version);
            Assert.IsType<string>(ps.Run("Get-AdminDBSchema -DatabaseName Site -ServiceGroupName Admin").Single().BaseObject);
        }
    }
}
