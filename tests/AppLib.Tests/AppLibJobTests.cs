// The AppLib snap-in's cmdlets (its SVC and DB cmdlets included) run as a user runs them: the built
// module imported into in-process PowerShell, against the controller stand-in.
using System;
using System.IO;
using System.IO.Compression;
using System.Linq;
using Obrotro.AppLibrary.Sdk;
using SnapIn.Tests;
using Xunit;

namespace AppLib.Tests
{
    /// <summary>
    /// Shared by every test in AppLibJobTests through IClassFixture, so one PowerShell host and one
    /// package folder serve the whole class and are torn down once, after its last test.
    /// </summary>
    public sealed class AppLibHost : IDisposable
    {
        /// <summary>
        /// Loads the named snap-in assembly into the in-process host; because this one instance
        /// lives for the whole class, tests see each other's packages, groups and metadata.
        /// </summary>
        public SnapInHost Host { get; } = new SnapInHost("Obrotro.AppLibrary.Sdk.dll");

        /// <summary>A folder of package files (a share on this machine).</summary>
        public string Share { get; } = Directory.CreateTempSubdirectory("applib").FullName;

        public void Dispose()
        {
            Host.Dispose();
            // The recursive delete removes every .appv file and subfolder the tests wrote under
            // the share, the discovery folders included.
            Directory.Delete(Share, true);
        }
    }

    /// <summary>
    /// Each test builds its object names with Name, so objects left in the shared host by other
    /// tests do not collide with its own.
    /// </summary>
    public class AppLibJobTests : IClassFixture<AppLibHost>
    {
        private readonly SnapInHost ps;
        private readonly string share;

        public AppLibJobTests(AppLibHost fixture)
        {
            ps = fixture.Host;
            share = fixture.Share;
        }

        /// <summary>
        /// Appends the first six hex digits of a fresh GUID in "N" form (32 digits, no hyphens);
        /// for example, prefix "pkg" and a GUID starting 3f2a9c give "pkg3f2a9c".
        /// </summary>
        private static string Name(string prefix) => prefix + Guid.NewGuid().ToString("N")[..6];

        /// <summary>An App-V manifest: one application (notepad.exe) opening .txt files.</summary>
        private static string Manifest(string name) =>
            "<Package xmlns='http://schemas.microsoft.com/appx/2010/manifest' xmlns:appv='http://schemas.microsoft.com/appv/2010/manifest'>" +
            $"<Identity Name='{name}' Version='1.2.0.0' appv:PackageId='{Guid.NewGuid()}' appv:VersionId='{Guid.NewGuid()}'/>" +
            $"<Properties><DisplayName>{name}</DisplayName></Properties><Applications><Application Id='[{{AppVPackageRoot}}]\\notepad.exe'>" +
            $"<appv:VisualElements><appv:Name>{name}App</appv:Name></appv:VisualElements></Application></Applications>" +
            "<appv:ExtensionsConfiguration><appv:Extension><appv:FileTypeAssociation><appv:FileExtension><appv:Name>.txt</appv:Name>" +
            "<appv:ProgId>txtfile</appv:ProgId><appv:ContentType>text/plain</appv:ContentType></appv:FileExtension></appv:FileTypeAssociation>" +
            "</appv:Extension></appv:ExtensionsConfiguration></Package>";

        /// <summary>Writes an .appv package (a zip holding AppxManifest.xml) into the share; returns its path.</summary>
        private string PackageFile(string name, string folder = null)
        {
            // With no folder, Path.Combine(share, string.Empty) yields the share itself;
            // CreateDirectory does nothing when the folder already exists.
            var directory = Path.Combine(share, folder ?? string.Empty);
            Directory.CreateDirectory(directory);
            var path = Path.Combine(directory, name + ".appv");
            // Both using declarations are disposed at method end in reverse order, so the writer
            // flushes the manifest into its entry before the archive is finalized, and the caller
            // gets the path of a complete file.
            using var zip = ZipFile.Open(path, ZipArchiveMode.Create);
            using var writer = new StreamWriter(zip.CreateEntry("AppxManifest.xml").Open());
            writer.Write(Manifest(name));
            return path;
        }

        /// <summary>
        /// Always imports into library 1 from a newly written package; Single fails the test unless
        /// exactly one Uid is output, and the Uid is unboxed to int for use in later script text.
        /// </summary>
        private int Import(string name) => (int)ps.Run($"(New-AppLibAppVPackage -LibraryUid 1 -Path '{PackageFile(name)}').Uid").Single().BaseObject;

        /// <summary>
        /// Runs the script through Invoke so that errors are collected; each error becomes "id:
        /// message", the errors are joined with " | ", and the result is empty when the script
        /// raised none.
        /// </summary>
        private string Error(string script) => string.Join(" | ", ps.Invoke(script).Errors.Select(e => e.FullyQualifiedErrorId + ": " + e.Exception.Message));

        [Fact]
        public void Packages_AreImportedListedFilteredGivenMetadataAndRemoved()
        {
            var name = Name("pkg");
            var package = ps.Run($"New-AppLibAppVPackage -LibraryUid 1 -Path '{PackageFile(name)}'").Single();
            Assert.Equal(name, package.Properties["Name"].Value);
            // Exists must be true for a package whose file is present in the share.
            Assert.True((bool)package.Properties["Exists"].Value);

            var msix = Name("msix");
            // Builds an MSIX package from inline manifest XML and an icon dictionary rather than
            // from a file; the UNC path is never created, and Square44x44Logo names the same
            // 'logo.png' key that the dictionary holds.
            ps.Run("$icons = [Collections.Generic.Dictionary[string,byte[]]]::new(); $icons['logo.png'] = [byte[]](1,2,3); " +
                $"New-AppLibAppVPackage -Path '\\\\share\\{msix}.msix' -AppManifestIcons $icons -AppManifestXml \"<Package><Identity Name='{msix}' Version='2.0.0.0'/>" +
                "<Applications><Application Id='App' Executable='calc.exe'><VisualElements DisplayName='Calc' Square44x44Logo='logo.png'/></Application></Applications></Package>\"");
            Assert.Equal("2.0.0.0", ps.Run($"(Get-AppLibAppVPackage -Name {msix}).Version").Single().BaseObject);
            // Icon data is left out unless it is asked for; SingleOrDefault with ?. lets the check
            // pass whether the pipeline yields one null or nothing at all.
            Assert.Null(ps.Run($"(Get-AppLibAppVPackage -Name {msix}).IconData").SingleOrDefault()?.BaseObject);
            // With -RetrieveIcon, the three bytes stored under logo.png come back as the string
            // asserted here.
            Assert.Equal("AQID", ps.Run($"(Get-AppLibAppVPackage -Name {msix} -RetrieveIcon $true).IconData").Single().BaseObject);
            // The filter joins a -like clause and an -eq clause; the -eq clause narrows the result
            // to this test's package alone.
            Assert.Equal(new[] { name }, ps.Run($"Get-AppLibAppVPackage -Filter \"Name -like 'pkg*' -and Name -eq '{name}'\" | ForEach-Object Name").Select(o => o.BaseObject));
            // The application's Target comes from the manifest's Executable attribute; policy
            // retrieval is switched off because only application data is read.
            Assert.Equal("calc.exe", ps.Run($"(Get-AppLibAppVPackage -Name {msix} -RetrieveApplicationData $true -RetrieveApplicationPolicy $false).AppVApplications.Target").Single().BaseObject);

            ps.Run($"Set-AppLibAppVPackageMetadata -AppVPackageUid {package.Properties["Uid"].Value} -Name Owner -Value IT");
            // Metadata set by package Uid is read back through MetadataMap when the package is
            // fetched by name.
            Assert.Equal("IT", ps.Run($"(Get-AppLibAppVPackage -Name {name}).MetadataMap['Owner']").Single().BaseObject);
            ps.Run($"Remove-AppLibAppVPackage -Uid {package.Properties["Uid"].Value}");
            Assert.Empty(ps.Run($"Get-AppLibAppVPackage -Name {name}"));
            // Once the package is removed, no applications are listed under its Uid.
            Assert.Empty(ps.Run($"Get-AppLibAppVApplication -AppVPackageUid {package.Properties["Uid"].Value}"));

            // A plain package uid piped in removes that package.
            var piped = Name("pipe");
            // Import's integer Uid is written into the script as a literal, so the pipeline
            // carries a plain number rather than a package object.
            ps.Run($"{Import(piped)} | Remove-AppLibAppVPackage");
            Assert.Empty(ps.Run($"Get-AppLibAppVPackage -Name {piped}"));
        }

        [Fact]
        public void Packages_ThatCannotBeReadOrFound_GiveTheServicesErrors()
        {
            // The path names a file that was never written; the error text must carry both the
            // status id and its message.
            var missing = Error($"New-AppLibAppVPackage -LibraryUid 1 -Path '{share}/missing.appv'");
            Assert.Contains("AppLibraryStatus.AppVPackageNotFound", missing);
            Assert.Contains("The package could not be found or loaded.", missing);
            // Uid 99999 is taken to match no package in the shared host.
            Assert.Contains("AppLibraryStatus.AppVPackageNotFound", Error("Remove-AppLibAppVPackage -Uid 99999"));
            // '<Package' is unterminated XML, so the format status is reported rather than
            // not-found.
            Assert.Contains("AppLibraryStatus.AppVPackageFormatInvalid", Error("New-AppLibAppVPackage -Path '\\\\share\\x.msix' -AppManifestXml '<Package' -AppManifestIcons ([Collections.Generic.Dictionary[string,byte[]]]::new())"));
        }

        [Fact]
        public void Applications_AreListedDescribedAndGivenMetadata()
        {
            var name = Name("app");
            var package = Import(name);
            // Single requires that the manifest's one Application entry gives exactly one
            // application, named from VisualElements Name, which is the package name plus "App".
            var application = ps.Run($"Get-AppLibAppVApplication -AppVPackageUid {package}").Single();
            Assert.Equal(name + "App", application.Properties["Name"].Value);

            // Application info is keyed by the package's GUID, not its Uid, so the GUID is fetched
            // first and quoted into the next script.
            var guid = ps.Run($"(Get-AppLibAppVPackage -Uid {package}).PackageGuid").Single();
            var info = ps.Run($"Get-AppLibAppVApplicationInfo -PackageGuid '{guid}' -ApplicationId {application.Properties["Uid"].Value}").Single();
            // The manifest's Application Id lies under [{AppVPackageRoot}], and the info must
            // report that target as inside the package.
            Assert.True((bool)info.Properties["TargetInPackage"].Value);
            // The single FileTypeAssociation in Manifest gives one association, with extension
            // .txt.
            Assert.Equal(".txt", ps.Run($"(Get-AppLibAppVApplicationInfo -PackageGuid '{guid}' -ApplicationId {application.Properties["Uid"].Value}).FileTypeAssociations.Extension").Single().BaseObject);

            ps.Run($"Set-AppLibAppVApplicationMetadata -AppVApplicationUid {application.Properties["Uid"].Value} -Name Tier -Value Gold");
            Assert.Equal("Gold", ps.Run($"(Get-AppLibAppVApplication -Uid {application.Properties["Uid"].Value}).MetadataMap['Tier']").Single().BaseObject);
            // A fresh random GUID matches no imported package.
            Assert.Contains("AppVPackageNotFound", Error($"Get-AppLibAppVApplicationInfo -PackageGuid '{Guid.NewGuid()}' -ApplicationId 1"));
        }

        [Fact]
        public void Policies_AreAnsweredForKnownApplicationsOnly()
        {
            var name = Name("pol");
            var package = Import(name);
            // ToString on the PSObject gives the identifier as text, ready to be quoted into the
            // policy scripts below.
            var identifier = ps.Run($"(Get-AppLibAppVApplication -AppVPackageUid {package}).Identifier").Single().ToString();
            // The App-V and App Attach policy cmdlets take the application Identifier, the MSIX
            // one takes the application name, and FlexApp takes no list.
            Assert.Equal("AppVAsdPolicy", ps.Run($"(Get-AppLibAppVApplicationsPolicy -AppIdentifierList '{identifier}').GetType().Name").Single().BaseObject);
            Assert.Equal("MsixPolicy", ps.Run($"(Get-AppLibMsixApplicationsPolicy -AppIdentifierList {name}App).GetType().Name").Single().BaseObject);
            Assert.Equal("AppAttachPolicy", ps.Run($"(Get-AppLibAppAttachApplicationsPolicy -AppIdentifierList '{identifier}').GetType().Name").Single().BaseObject);
            Assert.Equal("FlexAppPolicy", ps.Run("(Get-AppLibFlexAppApplicationsPolicy).GetType().Name").Single().BaseObject);
            // An identifier that no application has is refused with UnknownObject rather than
            // answered with an empty policy.
            Assert.Contains("Status.UnknownObject", Error("Get-AppLibAppVApplicationsPolicy -AppIdentifierList nosuchapp"));
        }

        [Fact]
        public void IsolationGroups_AreCreatedChangedGivenPackagesAndRemoved()
        {
            var name = Name("grp");
            var package = Import(Name("iso"));
            var uid = ps.Run($"(New-AppLibIsolationGroup -LibraryUid 1 -Name {name} -Description tools -Version 1).IsolationGroupUid").Single();
            ps.Run($"Set-AppLibIsolationGroup -IsolationGroupUid {uid} -Description editors");
            // name[..4] is "grp" plus one hex digit, so the wildcard may match other groups; Where
            // keeps only this test's exact name before Description is read.
            Assert.Equal("editors", ps.Run($"(Get-AppLibIsolationGroup -Name {name[..4]}*).Where({{ $_.Name -eq '{name}' }}).Description").Single().BaseObject);
            // Setting k, removing it by name and then setting k2 must leave k2 as the only key.
            ps.Run($"Set-AppLibIsolationGroupMetadata -IsolationGroupUid {uid} -Name k -Value v; Remove-AppLibIsolationGroupMetadata -IsolationGroupUid {uid} -Name k; Set-AppLibIsolationGroupMetadata -IsolationGroupUid {uid} -Name k2 -Value v2");
            Assert.Equal(new object[] { "k2" }, ps.Run($"(Get-AppLibIsolationGroup -IsolationGroupUid {uid}).MetadataMap.Keys").Select(k => k.BaseObject));

            // The package is linked at order 1; Set then changes that same link to order 3 with
            // explicit inclusion, and Get must show one link holding the new values.
            ps.Run($"Add-AppLibIsolationGroupPackage -IsolationGroupUid {uid} -AppVPackageUid {package} -OrderNumber 1");
            ps.Run($"Set-AppLibIsolationGroupPackage -IsolationGroupUid {uid} -AppVPackageUid {package} -OrderNumber 3 -ExplicitInclusion $true");
            var link = ps.Run($"Get-AppLibIsolationGroupPackage -IsolationGroupUid {uid}").Single();
            Assert.Equal(3, link.Properties["OrderNumber"].Value);
            Assert.True((bool)link.Properties["ExplicitInclusion"].Value);

            // A package in a group is not removed; the service's reason comes from the snap-in's resources.
            var held = Error($"Remove-AppLibAppVPackage -Uid {package}");
            Assert.Contains("AppLibraryStatus.NoDeletePackageAssociatedWithIsolationGroup", held);
            Assert.Contains("The App-V Package is part of an Isolation Group", held);
            // Order matters here: the link goes first so the group can be removed, and only then
            // can the package itself be removed below.
            ps.Run($"Remove-AppLibIsolationGroupPackage -IsolationGroupUid {uid} -AppVPackageUid {package}; Remove-AppLibIsolationGroup -IsolationGroupUid {uid}");
            // Once the group is removed, asking for it by Uid gives UnknownObject rather than an
            // empty result.
            Assert.Contains("Status.UnknownObject", Error($"Get-AppLibIsolationGroup -IsolationGroupUid {uid}"));
            ps.Run($"Remove-AppLibAppVPackage -Uid {package}");
        }

        [Fact]
        public void IsolationGroups_RefuseEmptyNamesDuplicatesAndEmptyChanges()
        {
            var name = Name("dup");
            // An empty -Name fails PowerShell parameter validation, so the cmdlet never reaches
            // the service.
            Assert.Contains("ParameterArgumentValidationError", Error("New-AppLibIsolationGroup -LibraryUid 1 -Name ''"));
            ps.Run($"New-AppLibIsolationGroup -LibraryUid 1 -Name {name}");
            // A second group with the same name in library 1 is refused as a duplicate.
            Assert.Contains("Status.DuplicateObject", Error($"New-AppLibIsolationGroup -LibraryUid 1 -Name {name}"));
            // Set given only a Uid and no property to change fails with the snap-in's failure
            // message.
            Assert.Contains("Failed to set the App-V Isolation Group", Error("Set-AppLibIsolationGroup -IsolationGroupUid 1"));
        }

        [Fact]
        public void Library_IsListedAndGivenMetadata()
        {
            // The host starts with one library, Uid 1, which every import in these tests uses.
            Assert.Equal(1, ps.Run("(Get-AppLibLibrary).Uid").Single().BaseObject);
            ps.Run("Set-AppLibLibraryMetadata -LibraryUid 1 -Name Site -Value Lab");
            Assert.Equal("Lab", ps.Run("(Get-AppLibLibrary -Uid 1).MetadataMap['Site']").Single().BaseObject);
            ps.Run("Remove-AppLibLibraryMetadata -LibraryUid 1 -Name Site");
            // After removal the key is gone from MetadataMap, not kept with an empty value.
            Assert.False((bool)ps.Run("(Get-AppLibLibrary -Uid 1).MetadataMap.ContainsKey('Site')").Single().BaseObject);
        }

        [Fact]
        public void Servers_ListTheirPackagesAndAreRemoved()
        {
            var name = Name("dual");
            // A unique management server URL keeps this test's server row apart from the others in
            // the shared host.
            var server = "http://" + Name("mgmt");
            // $props supplies a Description that the package takes on, and the two server URLs tie
            // the package to the server row looked up below.
            ps.Run("$props = [Collections.Generic.Dictionary[string,object]]::new(); $props['Description'] = 'from server'; " +
                $"$p = New-AppLibAppVPackage -Path '\\\\appv\\{name}.appv' -AppManifestXml \"{Manifest(name)}\" -AppManifestIcons ([Collections.Generic.Dictionary[string,byte[]]]::new()) " +
                $"-ManagementServer {server} -PublishingServer http://pub -PackageProperties $props");
            Assert.Equal("from server", ps.Run($"(Get-AppLibAppVPackage -Name {name}).Description").Single().BaseObject);
            // RetrievePackageIds fills AppVPackageIds; Single expects exactly one row for this
            // unique URL.
            var row = ps.Run($"Get-AppLibAppVServer -ManagementServer {server} -RetrievePackageIds $true").Single();
            var package = ps.Run($"(Get-AppLibAppVPackage -Name {name}).Uid").Single().BaseObject;
            // The int[] is cast to objects so that it compares element by element with the boxed
            // Uid from PowerShell.
            Assert.Equal(new[] { package }, ((int[])row.Properties["AppVPackageIds"].Value).Cast<object>());

            // The removal is scoped to the server through ServerUid and still deletes the package.
            ps.Run($"Remove-AppLibAppVPackage -Uid {package} -ServerUid {row.Properties["Uid"].Value}");
            Assert.Empty(ps.Run($"Get-AppLibAppVPackage -Name {name}"));
            ps.Run($"Remove-AppLibAppVServer -Uid {row.Properties["Uid"].Value}");
            Assert.Empty(ps.Run($"Get-AppLibAppVServer -ManagementServer {server}"));
            // Removing the same server Uid a second time gives UnknownObject.
            Assert.Contains("Status.UnknownObject", Error($"Remove-AppLibAppVServer -Uid {row.Properties["Uid"].Value}"));
        }

        [Fact]
        public void Discovery_ProfilesAreKeptAndDiscoveriesImportTheSharesPackages()
        {
            var folder = Name("share");
            var found = Name("found");
            // Both packages go into one subfolder; only the second path is kept, so that file can
            // be deleted before the next discovery.
            PackageFile(found, folder);
            var gone = PackageFile(Name("gone"), folder);
            // CleanupAbsentPackages makes later runs remove packages whose files are no longer at
            // the path.
            var profile = ps.Run($"(New-AppLibPackageDiscoveryProfile -Name {folder} -DesktopGroupUid 1 -Path '{Path.Combine(share, folder)}' -CleanupAbsentPackages $true).Uid").Single();
            // Set is given the same path with Recurse off, and Get must then report Recurse as
            // false.
            ps.Run($"Set-AppLibPackageDiscoveryProfile -Uid {profile} -Path '{Path.Combine(share, folder)}' -Recurse $false");
            Assert.False((bool)ps.Run($"(Get-AppLibPackageDiscoveryProfile -Uid {profile}).Recurse").Single().BaseObject);

            var first = ps.Run($"New-AppLibPackageDiscovery -DiscoveryProfileUid {profile}").Single();
            Assert.Equal("Finished", first.Properties["Status"].Value.ToString());
            // The first run finds both files in the folder and reports two new packages.
            Assert.Equal(2, first.Properties["NewPackages"].Value);
            Assert.Single(ps.Run($"Get-AppLibAppVPackage -Name {found}"));

            File.Delete(gone);
            var second = ps.Run($"New-AppLibPackageDiscovery -DiscoveryProfileUid {profile}").Single();
            // With the gone file deleted, the second run removes exactly that one package.
            Assert.Equal(1, second.Properties["RemovedPackages"].Value);
            // Every run is kept, so the profile now lists two discoveries.
            Assert.Equal(2, ps.Run($"Get-AppLibPackageDiscovery -DiscoveryProfileUid {profile}").Count);
            // Looking a discovery up by its Id must return the record with the same Uid.
            Assert.Equal(second.Properties["Uid"].Value, ps.Run($"(Get-AppLibPackageDiscovery -Id {second.Properties["Id"].Value}).Uid").Single().BaseObject);

            // The password reaches the service as characters; an App-V server that cannot be reached fails the discovery.
            var server = ps.Run("New-AppLibPackageDiscovery -DesktopGroupUid 1 -ManagementServer m -PublishingServer p -Username u -Password (ConvertTo-SecureString pw -AsPlainText -Force)").Single();
            Assert.Equal("Failed", server.Properties["Status"].Value.ToString());
            ps.Run($"Remove-AppLibPackageDiscoveryProfile -Uid {profile}");
            // Once the profile is removed, a lookup of its Uid gives UnknownObject.
            Assert.Contains("Status.UnknownObject", Error($"Get-AppLibPackageDiscoveryProfile -Uid {profile}"));
        }

        [Fact]
        public void Events_AreRecorded()
        {
            // The repository event cmdlet returns the new event's Guid, which is used below to
            // find that event in the store.
            var repository = (Guid)ps.Run("New-AppLibAppVPackageRepositoryEvent -RepositoryType 1 -Location '\\\\share' -PackageCount 2").Single().BaseObject;
            // The published-event cmdlet writes nothing to the pipeline, so its record is read
            // straight from ps.Store.
            Assert.Empty(ps.Run("New-AppLibAppVAppPublishedEvent -ApplicationUid 5 -ApplicationName Notepad -RepositoryTypeValue 3"));
            var published = ps.Store.All<AppVAppPublishedEvent>().Single(e => e.ApplicationName == "Notepad");
            // ApplicationUid is stored as BrokerApplicationUid, and RepositoryTypeValue 3 is
            // stored as the text "3".
            Assert.Equal((5, "3"), (published.BrokerApplicationUid, published.RepositoryTypeString));
            Assert.Equal(2, ps.Store.All<AppVPackageRepositoryEvent>().Single(e => e.Uid == repository).PackageCount);
        }

        [Fact]
        public void Service_IsDescribedAndConfigured()
        {
            // CurrentState is compared as text through ToString.
            Assert.Equal("On", ps.Run("(Get-AppLibService).CurrentState").Single().ToString());
            Assert.Equal("AppLib", ps.Run("(Get-AppLibServiceInstance).ServiceType").Single().BaseObject);
            // The added capabilities include the policy cmdlet's name as one of their strings.
            Assert.Contains("AppLibAppVApplicationsPolicyCmdlet", ps.Run("Get-AppLibServiceAddedCapability").Select(o => o.BaseObject));
            // ServiceHostId is read from the service on each call, so the metadata targets this
            // host's service.
            ps.Run("Set-AppLibServiceMetadata -ServiceHostId (Get-AppLibService).ServiceHostId -Name a -Value b");
            Assert.Equal("b", ps.Run("(Get-AppLibService).MetadataMap['a']").Single().BaseObject);
            ps.Run("Remove-AppLibServiceMetadata -ServiceHostId (Get-AppLibService).ServiceHostId -Name a");
            ps.Run("Set-AppLibServiceConfigurationData -Name Color -Value blue");
            Assert.Equal("blue", ps.Run("(Get-AppLibServiceConfigurationData -Name Color).Value").Single().BaseObject);
            ps.Run("Remove-AppLibServiceConfigurationData -Name Color");
            // Once removed, the configuration data yields no output for its name.
            Assert.Empty(ps.Run("Get-AppLibServiceConfigurationData -Name Color"));
            ps.Run("Reset-AppLibEnabledFeatureList");
            // The instance from Get-AppLibServiceInstance is given an account and a SID, then
            // passed back; the PowerShell single quotes keep the $ in the account name from being
            // expanded.
            ps.Run("$i = Get-AppLibServiceInstance; $i.ServiceAccount = 'LAB\\CTRL$'; $i.ServiceAccountSid = 'S-1-5-21-1'; Reset-AppLibServiceGroupMembership -ConfigServiceInstance $i");
        }

        [Fact]
        public void DataStore_IsConnectedTestedAndScripted()
        {
            ps.Run("Set-AppLibDBConnection -DBConnection $null");
            // A null connection string leaves the service reporting DBUnconfigured.
            Assert.Equal("DBUnconfigured", ps.Run("(Get-AppLibServiceStatus).ServiceStatus").Single().ToString());
            ps.Run("Set-AppLibDBConnection -DBConnection 'Server=db1;Database=AppLib'");
            // The connection string set above comes back unchanged.
            Assert.Equal("Server=db1;Database=AppLib", ps.Run("Get-AppLibDBConnection").Single().BaseObject);
            // Testing a connection string must report OK, compared as text.
            Assert.Equal("OK", ps.Run("(Test-AppLibDBConnection -DBConnection 'Server=db1;Database=AppLib').ServiceStatus").Single().ToString());
            ps.Run("Set-AppLibDBCredentials -Login sa -Password (ConvertTo-SecureString x -AsPlainText -Force)");
            Assert.Single(ps.Run("Get-AppLibInstalledDBVersion"));
            // The schema script comes back as a single string.
            Assert.IsType<string>(ps.Run("Get-AppLibDBSchema -DatabaseName AppLib -ServiceGroupName AppLib").Single().BaseObject);
            // A change script to version 1.0 is refused with NoDatabaseUpgradeAvailable.
            Assert.Contains("NoDatabaseUpgradeAvailable", Error("Get-AppLibDBVersionChangeScript -DatabaseName AppLib -TargetVersion 1.0"));
        }
    }
}
