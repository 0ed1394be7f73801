// The Acct snap-in's cmdlets (its SVC and DB cmdlets included) run as a user runs them: the built
// module imported into in-process PowerShell, against the controller stand-in.
using System;
using System.Linq;
using SnapIn.Tests;
using Xunit;

namespace Acct.Tests
{
    /// <summary>
    /// xUnit builds this class fixture once for AcctJobTests and shares it with every test, so
    /// pools, accounts and service accounts made by one test stay visible to the others; that is
    /// why each test builds its names with Name.
    /// </summary>
    public sealed class AcctHost : IDisposable
    {
        public SnapInHost Host { get; } = new SnapInHost("Obrotro.ADIdentity.Sdk.dll");

        /// <summary>
        /// Disposing the fixture disposes the one shared host, after the last test of the class has
        /// run.
        /// </summary>
        public void Dispose() => Host.Dispose();
    }

    public class AcctJobTests : IClassFixture<AcctHost>
    {
        /// <summary>
        /// Borrowed from the fixture, which owns and disposes it; a test must not dispose it.
        /// </summary>
        private readonly SnapInHost ps;

        public AcctJobTests(AcctHost fixture) => ps = fixture.Host;

        /// <summary>
        /// Takes the first six of the 32 hex digits that the "N" format gives, for example "pool" +
        /// "3fa2c1" → "pool3fa2c1". Letters and digits only, so the name can sit unquoted in script
        /// text; six hex digits allow about 16.7 million values per prefix.
        /// </summary>
        private static string Name(string prefix) => prefix + Guid.NewGuid().ToString("N")[..6];

        [Fact]
        public void IdentityPoolsAreCreatedListedChangedScopedAndRemoved()
        {
            var name = Name("pool");
            var made = ps.Run($"New-AcctIdentityPool -IdentityPoolName {name} -NamingScheme 'VM-###' -NamingSchemeType Numeric -Domain corp.example.com -Scope Sales").Single();
            Assert.Equal("Sales", ps.Run($"(Get-AcctIdentityPool -IdentityPoolName {name}).Scopes.ScopeName").Single().ToString());

            // From here on the pool is {name}x; the uid check below shows that the rename and the
            // later Set calls changed the same object that New returned.
            ps.Run($"Rename-AcctIdentityPool -IdentityPoolName {name} -NewIdentityPoolName {name}x");
            ps.Run($"Set-AcctIdentityPool -IdentityPoolName {name}x -StartCount 7");
            ps.Run($"Set-AcctIdentityPoolMetadata -IdentityPoolName {name}x -Name Owner -Value ops");
            ps.Run($"Add-AcctIdentityPoolScope -IdentityPoolName {name}x -Scope Lab");
            // The filter is one double-quoted script argument with the name in single quotes;
            // StartCount -gt 5 matches only because the Set above made it 7.
            var pool = ps.Run($"Get-AcctIdentityPool -Filter \"IdentityPoolName -eq '{name}x' -and StartCount -gt 5\"").Single();
            Assert.Equal(made.Properties["IdentityPoolUid"].Value, pool.Properties["IdentityPoolUid"].Value);
            Assert.Equal("ops", ps.Run($"(Get-AcctIdentityPool -IdentityPoolName {name}x).MetadataMap['Owner']").Single().ToString());
            // One scoped-object row per scope of the pool: Sales from creation and Lab from
            // Add-AcctIdentityPoolScope, hence 2.
            Assert.Equal(2, ps.Run($"Get-AcctScopedObject -ObjectName {name}x").Count);
            Assert.False((bool)ps.Run($"(Test-AcctIdentityPoolNameAvailable -IdentityPoolName {name}x).Available").Single().BaseObject);

            ps.Run($"Copy-AcctIdentityPool -IdentityPoolName {name}x -NewIdentityPoolName {name}c");
            // A leading '-' in SortBy sorts descending, so "…x" comes before "…c"; the quoted
            // wildcard matches both the original and the copy.
            Assert.Equal(new[] { name + "x", name + "c" }, ps.Run($"Get-AcctIdentityPool -IdentityPoolName '{name}*' -SortBy '-IdentityPoolName' | % IdentityPoolName").Select(o => o.ToString()));

            ps.Run($"Remove-AcctIdentityPool -IdentityPoolName {name}x; Remove-AcctIdentityPool -IdentityPoolName {name}c");
            Assert.Empty(ps.Run($"Get-AcctIdentityPool -IdentityPoolName '{name}*'"));
        }

        [Fact]
        public void PagedListsReturnTheTotalAndWarnWhenCut()
        {
            var name = Name("page");
            // The doubled braces are the C# interpolated-string escape, so PowerShell receives a
            // script block that makes {name}1, {name}2 and {name}3.
            ps.Run($"1..3 | % {{ New-AcctIdentityPool -IdentityPoolName {name}$_ }}");
            // Sorted by name, skipping one and taking one leaves only {name}2. Invoke is used
            // because it hands back the error records beside the output. The test accepts either
            // an OperationStopped record for the cut list or a message that carries the total of
            // 3.
            var (output, errors) = ps.Invoke($"Get-AcctIdentityPool -IdentityPoolName '{name}*' -SortBy IdentityPoolName -Skip 1 -MaxRecordCount 1 -ReturnTotalRecordCount");
            Assert.Equal(name + "2", output.Single().Properties["IdentityPoolName"].Value);
            Assert.Contains(errors, e => e.CategoryInfo.Category == System.Management.Automation.ErrorCategory.OperationStopped || e.Exception.Message.Contains('3'));
        }

        [Fact]
        public void PoolsExportAndImportWithTheirAccounts()
        {
            var name = Name("io");
            // 'IO-##' with StartCount 1 gives two-digit names, so the two accounts below are IO-01
            // and IO-02, the names that the removal step lists explicitly.
            ps.Run($"New-AcctIdentityPool -IdentityPoolName {name} -NamingScheme 'IO-##' -NamingSchemeType Numeric -StartCount 1 -WorkgroupMachine");
            ps.Run($"New-AcctADAccount -IdentityPoolName {name} -Count 2");
            // Finding IO-01 in the exported text shows that the accounts travel with the pool.
            var data = ps.Run($"Export-AcctIdentityPool -IdentityPoolName {name}").Single().ToString();
            Assert.Contains("IO-01", data);

            ps.Run($"Remove-AcctADAccount -IdentityPoolName {name} -ADAccountName IO-01,IO-02; Remove-AcctIdentityPool -IdentityPoolName {name}");
            // The export is embedded in a single-quoted PowerShell string, so each single quote is
            // doubled (PowerShell's escape there). The pool and both accounts come back even
            // though they were removed just before.
            var imported = ps.Run($"Import-AcctIdentityPool -IdentityPoolData '{data.Replace("'", "''")}' -Scope Imported").Single();
            Assert.Equal(name, imported.Properties["IdentityPoolName"].Value);
            Assert.Equal(2, ps.Run($"Get-AcctADAccount -IdentityPoolName {name}").Count);
        }

        [Fact]
        public void AccountsAreMadeThroughTheServiceAccount()
        {
            var name = Name("acc");
            // In a regular C# string "\\" is one backslash, so PowerShell receives corp\svc;
            // selecting ServiceAccountUid inside the parentheses makes the uid the only output.
            var account = ps.Run("(New-AcctServiceAccount -IdentityProviderType ActiveDirectory -IdentityProviderIdentifier corp.example.com -AccountId 'corp\\svc' -AccountSecret (ConvertTo-SecureString 'pw' -AsPlainText -Force) -SecretExpiryTime (Get-Date).AddDays(30) -Capabilities ComputerManagement).ServiceAccountUid").Single();
            ps.Run($"New-AcctIdentityPool -IdentityPoolName {name} -NamingScheme 'AC-###' -NamingSchemeType Numeric -StartCount 1 -Domain corp.example.com -ServiceAccountUid {account}");

            // 'AC-###' from 1 gives AC-001 and AC-002; they are listed in the form DOMAIN\NAME$
            // with the domain in upper case, as the next assertion expects.
            var summary = ps.Run($"New-AcctADAccount -IdentityPoolName {name} -Count 2 -UseServiceAccount").Single();
            Assert.Equal(2, summary.Properties["SuccessfulAccountsCount"].Value);
            Assert.Equal(new[] { "CORP\\AC-001$", "CORP\\AC-002$" }, ps.Run($"Get-AcctADAccount -IdentityPoolName {name} -SortBy ADAccountName | % ADAccountName").Select(o => o.ToString()));
            // StartCount moves past the numbers used: 1 + 2 accounts = 3.
            Assert.Equal(3, ps.Run($"(Get-AcctIdentityPool -IdentityPoolName {name}).StartCount").Single().BaseObject);

            // Deleting AC-001 leaves a single account, whose State is read after
            // Update-AcctADAccount.
            ps.Run($"Remove-AcctADAccount -IdentityPoolName {name} -ADAccountName AC-001 -RemovalOption Delete -UseServiceAccount");
            Assert.Single(ps.Run($"Get-AcctADAccount -IdentityPoolName {name}"));
            ps.Run($"Update-AcctADAccount -IdentityPoolName {name}");
            Assert.Equal("Available", ps.Run($"(Get-AcctADAccount -IdentityPoolName {name}).State").Single().ToString());

            // Accounts of two pools piped together are each removed from their own pool.
            ps.Run($"New-AcctIdentityPool -IdentityPoolName {name}b -NamingScheme 'BC-###' -NamingSchemeType Numeric -StartCount 1 -Domain corp.example.com -ServiceAccountUid {account}; New-AcctADAccount -IdentityPoolName {name}b -Count 1 -UseServiceAccount");
            // No -IdentityPoolName is given, so the pool for each removal has to come from the
            // piped account object itself.
            ps.Run($"@(Get-AcctADAccount -IdentityPoolName {name}) + @(Get-AcctADAccount -IdentityPoolName {name}b) | Remove-AcctADAccount");
            // Both Get commands run in one script and their output is joined; an empty result
            // means neither pool has an account left.
            Assert.Empty(ps.Run($"Get-AcctADAccount -IdentityPoolName {name}; Get-AcctADAccount -IdentityPoolName {name}b"));
        }

        [Fact]
        public void AccountsAreAddedAndRepairedThroughTheServiceAccountWithoutAPassword()
        {
            var name = Name("ad");
            var account = ps.Run("(New-AcctServiceAccount -IdentityProviderType ActiveDirectory -IdentityProviderIdentifier corp.example.com -AccountId 'corp\\svc3' -AccountSecret (ConvertTo-SecureString 'pw' -AsPlainText -Force) -SecretExpiryTime (Get-Date).AddDays(30) -Capabilities ComputerManagement).ServiceAccountUid").Single();
            // The pool starts without a service account; the Set below attaches one, so Add and
            // Repair use the account attached afterwards. The scheme '{name}-#' from 1 gives
            // {name}-1.
            ps.Run($"New-AcctIdentityPool -IdentityPoolName {name} -NamingScheme '{name}-#' -NamingSchemeType Numeric -StartCount 1 -Domain corp.example.com");
            // The account is made and then removed from the pool, so that Add-AcctADAccount can
            // take the existing account back by name.
            ps.Run($"Set-AcctIdentityPool -IdentityPoolName {name} -ServiceAccountUid {account}; New-AcctADAccount -IdentityPoolName {name} -Count 1 -UseServiceAccount; Remove-AcctADAccount -IdentityPoolName {name} -ADAccountName {name}-1");

            Assert.Equal(1, ps.Run($"(Add-AcctADAccount -IdentityPoolName {name} -ADAccountName 'corp\\{name}-1' -UseServiceAccount).SuccessfulAccountsCount").Single().BaseObject);
            Assert.Equal(1, ps.Run($"(Repair-AcctADAccount -ADAccountName 'corp\\{name}-1' -UseServiceAccount).SuccessfulAccountsCount").Single().BaseObject);

            // The caller's own secure password is still usable after Add and Repair.
            Assert.Equal(2, ps.Run($"$pw = ConvertTo-SecureString 'pw' -AsPlainText -Force; $null = Remove-AcctADAccount -IdentityPoolName {name} -ADAccountName {name}-1; " +
                $"$null = Add-AcctADAccount -IdentityPoolName {name} -ADAccountName 'corp\\{name}-1' -UseServiceAccount -SecurePassword $pw; " +
                $"$null = Repair-AcctADAccount -ADAccountName 'corp\\{name}-1' -UseServiceAccount -SecurePassword $pw; $pw.Length").Single().BaseObject);
        }

        [Fact]
        public void UserCertificatesAreSetThroughTheServiceAccount()
        {
            var name = Name("cert");
            var account = ps.Run("(New-AcctServiceAccount -IdentityProviderType ActiveDirectory -IdentityProviderIdentifier corp.example.com -AccountId 'corp\\svc2' -AccountSecret (ConvertTo-SecureString 'pw' -AsPlainText -Force) -SecretExpiryTime (Get-Date).AddDays(30) -Capabilities ComputerManagement).ServiceAccountUid").Single();
            ps.Run($"New-AcctIdentityPool -IdentityPoolName {name} -NamingScheme 'CE-###' -NamingSchemeType Numeric -Domain corp.example.com -ServiceAccountUid {account}");
            ps.Run($"New-AcctADAccount -IdentityPoolName {name} -Count 1 -UseServiceAccount");

            // -AllAccounts covers every account of the pool; the check is on zero failures rather
            // than on a success count.
            var summary = ps.Run($"Set-AcctADAccountUserCert -IdentityPoolName {name} -AllAccounts -UseServiceAccount").Single();
            Assert.Equal(0, summary.Properties["FailedAccountsCount"].Value);
        }

        [Fact]
        public void ServiceAccountsAreManaged()
        {
            var uid = ps.Run("(New-AcctServiceAccount -IdentityProviderType AzureAD -IdentityProviderIdentifier tenant1 -AccountId app1 -AccountSecret (ConvertTo-SecureString 'pw' -AsPlainText -Force) -SecretExpiryTime (Get-Date).AddDays(30) -Capabilities AzureADDeviceManagement -DisplayName one).ServiceAccountUid").Single();
            ps.Run($"Set-AcctServiceAccount -ServiceAccountUid {uid} -DisplayName two");
            ps.Run($"Set-AcctServiceAccountCapabilityEffectiveScope -ServiceAccountUid {uid} -Capability AzureADDeviceManagement -EffectiveScope grpA");
            ps.Run($"Add-AcctServiceAccountScope -ServiceAccountUid {uid} -Scope Ops");
            var account = ps.Run($"Get-AcctServiceAccount -ServiceAccountUid {uid}").Single();
            Assert.Equal("two", account.Properties["DisplayName"].Value);
            // The account was made with one capability, so index 0 is AzureADDeviceManagement,
            // whose scope was just set to grpA.
            Assert.Equal("grpA", ps.Run($"(Get-AcctServiceAccount -ServiceAccountUid {uid}).Capabilities[0].EffectiveScope").Single().ToString());
            // The scoped object is listed under the display name "two", which shows that the Set
            // above changed the name.
            Assert.Equal("two", ps.Run("(Get-AcctScopedObject -ScopeName Ops -ObjectType ServiceAccount).ObjectName").Single().ToString());

            // The Ops scope is removed before the account itself.
            ps.Run($"Remove-AcctServiceAccountScope -ServiceAccountUid {uid} -Scope Ops; Remove-AcctServiceAccount -ServiceAccountUid {uid}");
            Assert.Empty(ps.Run($"Get-AcctServiceAccount -ServiceAccountUid {uid}"));
        }

        [Fact]
        public void AzureADSecurityGroupsAndMembersAreListedAndAdded()
        {
            var name = Name("az");
            // Each pool gets a fresh tenant GUID and the literal token t; the Get calls below find
            // groups by the names given here.
            ps.Run($"New-AcctIdentityPool -IdentityPoolName {name}a -IdentityType AzureAD -AzureADSecurityGroupName {name}-groupA -AzureADAccessToken t -AzureADTenantId {Guid.NewGuid()}");
            ps.Run($"New-AcctIdentityPool -IdentityPoolName {name}b -IdentityType AzureAD -AzureADSecurityGroupName {name}-groupB -AzureADAccessToken t -AzureADTenantId {Guid.NewGuid()}");
            var a = ps.Run($"(Get-AcctAzureADSecurityGroup -AccessToken t -Name {name}-groupA).ObjectId").Single().ToString();
            var b = ps.Run($"(Get-AcctAzureADSecurityGroup -AccessToken t -Name {name}-groupB).ObjectId").Single().ToString();

            // Group B is added to group A by ObjectId, so listing A's members must give exactly
            // B's name.
            ps.Run($"Add-AcctAzureADSecurityGroupMember -AccessToken t -GroupId {a} -RefGroupId {b}");
            Assert.Equal(name + "-groupB", ps.Run($"(Get-AcctAzureADSecurityGroupMember -AccessToken t -GroupId {a}).Name").Single().ToString());
        }

        [Fact]
        public void ServiceStatusCapabilitiesAndInstancesAnswer()
        {
            // Assert.Equal on sequences compares order and length, so the service must report
            // exactly these two capabilities in this order.
            Assert.Equal(new[] { "DelegatedAdministration", "ConfigurationLogging" }, ps.Run("Get-AcctServiceAddedCapability").Select(o => o.ToString()));
            var instance = ps.Run("Get-AcctServiceInstance").First();
            Assert.Equal("Acct", instance.Properties["ServiceType"].Value);
            Assert.StartsWith("http://" + ps.AdminAddress, instance.Properties["Address"].Value.ToString());
            var hostId = ps.Run("(Get-AcctService).ServiceHostId").Single();
            ps.Run($"Set-AcctServiceMetadata -ServiceHostId {hostId} -Name Rack -Value r7");
            Assert.Equal("r7", ps.Run("(Get-AcctService).MetadataMap['Rack']").Single().ToString());
        }

        [Fact]
        public void DataStoreConnectionIsSetTestedAndShown()
        {
            var connection = "Server=db.example.com;Database=CitrixSite;Integrated Security=True";
            Assert.Equal("OK", ps.Run($"(Test-AcctDBConnection -DBConnection '{connection}').ServiceStatus").Single().ToString());
            // Setting $null first clears any stored connection, so the second Set always starts
            // from none.
            ps.Run($"Set-AcctDBConnection -DBConnection $null; Set-AcctDBConnection -DBConnection '{connection}'");
            Assert.Equal(connection, ps.Run("Get-AcctDBConnection").Single().ToString());
            Assert.Equal("OK", ps.Run("(Get-AcctServiceStatus).ServiceStatus").Single().ToString());
            Assert.IsType<string>(ps.Run("Get-AcctDBSchema -DatabaseName CitrixSite -ServiceGroupName Acct").Single().BaseObject);
            // Without -ServiceGroupName the call must give exactly one error record, whose text
            // names both required parameters.
            Assert.Contains("{ DatabaseName, ServiceGroupName } are required for script type Database", ps.Invoke("Get-AcctDBSchema -DatabaseName CitrixSite").Errors.Single().ToString());
            Assert.NotEmpty(ps.Run("Get-AcctInstalledDBVersion"));
        }

        [Fact]
        public void BadInputsGiveTheirErrorRecords()
        {
            // The slash fails parameter validation, which shows in the first part of
            // FullyQualifiedErrorId.
            var (_, errors) = ps.Invoke("New-AcctIdentityPool -IdentityPoolName 'bad/name'");
            Assert.Contains(errors, e => e.FullyQualifiedErrorId.StartsWith("ParameterArgumentValidationError", StringComparison.Ordinal));

            (_, errors) = ps.Invoke("Get-AcctIdentityPool -AdminAddress 'localhost:abc'");
            Assert.Contains(errors, e => e.Exception.Message.Contains("invalid port number"));

            (_, errors) = ps.Invoke("Get-AcctIdentityPool -Filter 'NoSuchProperty -eq 1'");
            Assert.Contains(errors, e => e.FullyQualifiedErrorId.Contains("InvalidFilter"));

            (_, errors) = ps.Invoke($"Remove-AcctIdentityPool -IdentityPoolName {Name("none")}");
            Assert.Contains(errors, e => e.FullyQualifiedErrorId.Contains("IdentityPoolObjectNotFound"));

            (_, errors) = ps.Invoke($"New-AcctADAccount -IdentityPoolName {Name("none")} -Count 1 -UseServiceAccount");
            Assert.Contains(errors, e => e.FullyQualifiedErrorId.Contains("IdentityPoolObjectNotFound"));
        }
    }
}
