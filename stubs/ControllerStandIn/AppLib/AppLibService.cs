// Stand-in for the controller services (not in the repo): the App Library service the AppLib snap-in (005)
// calls at Obrotro/AppLibrary/PowerShellSdk/v1 (contract IPowerShellSdk). Libraries, packages, applications,
// isolation groups (and their package links), App-V servers, discovery profiles and discoveries are stored
// kinds. Every answer is computed from what callers sent. The real service's rules are not in the repo; the
// stand-in keeps these plain ones:
// - the service holds one library (Uid 1) from the start: no operation creates libraries;
// - a package is read from an App-V or MSIX manifest (AppxManifest.xml: Identity, Properties, Applications,
//   file type associations), given as text or read from the package file (a zip) at the path; an App-V
//   manifest's PackageId/VersionId are the package's guids, else they are made from the identity's name
//   (and version); a package's applications are stored with it and removed with it;
// - Exists tells whether the package file is at its path on this machine;
// - Remove-AppLibAppVPackage with -Purge (the default) deletes the package; without it the package stays,
//   marked as absent; a package in an isolation group is not removed;
// - an application's target is in its package when it is relative or a package token path ([{...}]\...);
// - the Get-AppLib*ApplicationsPolicy operations answer a policy when every identifier names a stored
//   application (by its identifier or name);
// - a discovery scans a folder on this machine (recursively when asked) for .appv (App-V) and .msix/.appx
//   (MSIX), and .vhd/.vhdx/.cim (App Attach) files, imports those whose manifest can be read and, when asked,
//   removes the library's packages under that folder whose file is gone; an App-V server or a folder that
//   cannot be reached gives a failed discovery; FlexApp files have no known file type and are not found;
// - events are stored as sent.
using System.IO.Compression;
using System.Management.Automation;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using System.Xml.Linq;
using ControllerStandIn.Engine;
using Obrotro.AppLibrary.Sdk;
using Obrotro.Fma.Sdk.CommonCmdlets;

namespace ControllerStandIn.AppLib;

public static class AppLibService
{
    /// <summary>The App Library service, ready to be listed in <see cref="Contracts.Services"/>.</summary>
    public static ServedService Create() =>
        new ServedService("AppLib", typeof(AppLibraryStatus), "FeatureToggle", "AppLibAppVApplicationsPolicyCmdlet")
            .At<IPowerShellSdk>("Obrotro/AppLibrary/PowerShellSdk/v1")
            .Kind<Library>("Library", "Uid", "Name")
            .Kind<AppVPackage>("AppVPackage", "Uid", "Name")
            .Kind<AppVApplication>("AppVApplication", "Uid", "Name")
            .Kind<IsolationGroup>("IsolationGroup", "IsolationGroupUid", "Name")
            .Kind<IsolationGroupPackage>()
            .Kind<AppVServer>("AppVServer", "Uid", "ManagementServer")
            .Kind<PackageDiscoveryProfile>("PackageDiscoveryProfile", "Uid", "Name")
            .Kind<PackageDiscovery>("PackageDiscovery", "Id")
            .Kind<AppVAppPublishedEvent>("AppVAppPublishedEvent", "Uid")
            .Kind<AppVPackageRepositoryEvent>("AppVPackageRepositoryEvent", "Uid")
            .Kind<ServiceConfigurationData>("ServiceConfigurationData", "Name", "Name")
            .Handler(e => new AppLibHandler(e));
}

public sealed class AppLibHandler
{
    private static readonly MethodInfo CommonGetMethod = typeof(IPowerShellSdk).GetMethod(nameof(IPowerShellSdk.CommonGet));

    private readonly ServiceEngine engine;

    /// <summary>File type associations of each application (by application uid), read from its package's manifest.</summary>
    private readonly Dictionary<int, FileTypeAssociation[]> associations = new();

    public AppLibHandler(ServiceEngine engine)
    {
        this.engine = engine;
        if (!Rows<Library>().Any())
        {
            engine.Store.Rows(typeof(Library)).Add(new Library { Uid = 1, Name = "Default", MetadataMap = new Dictionary<string, string>() });
        }
    }

    private IEnumerable<T> Rows<T>() => engine.Store.All<T>();

    private static ReturnRecord Record(Enum code, params string[] items) => Records.Of(code, items);

    private static readonly ReturnRecord Success = ReturnRecord.CreateRecord(ReturnCode.Success);

    private int Next<T>(Func<T, int> uid) => Rows<T>().Select(uid).DefaultIfEmpty(0).Max() + 1;

    private static T Copy<T>(T row) => (T)Shape.Clone(row);

    // ---- queries -------------------------------------------------------------------------------------

    /// <summary>The generic filtered, sorted and paged query, as CommonGet answers it.</summary>
    private ReturnRecord Query(out int total, out object[] records, string operationName, Dictionary<string, object> arguments, Dictionary<string, object> variables, string[] propertyList, int skip, int maximumResultCount, bool returnTotal)
    {
        var args = new object[] { 0, null, operationName, arguments, variables, propertyList, skip, maximumResultCount, returnTotal };
        var result = (ReturnRecord)new Query(engine).CommonGet(CommonGetMethod, args);
        total = (int)args[0];
        records = (object[])args[1];
        return result;
    }

    public ReturnRecord GetLibrary(out int totalAvailableResultCount, out object[] records, string operationName, Dictionary<string, object> arguments, Dictionary<string, object> variables, string[] propertyList, int skip, int maximumResultCount, bool returnTotalAvailableResultCount) =>
        Query(out totalAvailableResultCount, out records, operationName, arguments, variables, propertyList, skip, maximumResultCount, returnTotalAvailableResultCount);

    public ReturnRecord GetAppVPackage(out int totalAvailableResultCount, out object[] records, string operationName, Dictionary<string, object> arguments, Dictionary<string, object> variables, string[] propertyList, int skip, int maximumResultCount, bool returnTotalAvailableResultCount, bool retrieveIcon, bool retrieveApplicationData, bool retrieveApplicationPolicy, bool retrieveMetadata)
    {
        var result = Query(out totalAvailableResultCount, out records, operationName, arguments, variables, propertyList, skip, maximumResultCount, returnTotalAvailableResultCount);
        records = records.Cast<AppVPackage>().Select(p =>
        {
            var package = Copy(p);
            package.IconData = retrieveIcon ? package.IconData : null;
            package.MetadataMap = retrieveMetadata ? package.MetadataMap : null;
            package.AppVApplications = retrieveApplicationData
                ? Rows<AppVApplication>().Where(a => a.AppVPackageUid == p.Uid).Select(a => Strip(a, retrieveIcon, retrieveApplicationPolicy, true, true)).ToArray()
                : null;
            return (object)package;
        }).ToArray();
        return result;
    }

    public ReturnRecord GetAppVApplication(out int totalAvailableResultCount, out object[] records, string operationName, Dictionary<string, object> arguments, Dictionary<string, object> variables, string[] propertyList, int skip, int maximumResultCount, bool returnTotalAvailableResultCount, bool retrieveIcon, bool retrievePolicy, bool retrieveUsers, bool retrieveMetadata)
    {
        var result = Query(out totalAvailableResultCount, out records, operationName, arguments, variables, propertyList, skip, maximumResultCount, returnTotalAvailableResultCount);
        records = records.Cast<AppVApplication>().Select(a => (object)Strip(a, retrieveIcon, retrievePolicy, retrieveUsers, retrieveMetadata)).ToArray();
        return result;
    }

    public ReturnRecord GetAppLibAppVApplication(out int totalAvailableResultCount, out object[] records, string operationName, Dictionary<string, object> arguments, Dictionary<string, object> variables, string[] propertyList, int skip, int maximumResultCount, bool returnTotalAvailableResultCount, bool retrieveIcon, bool retrievePolicy) =>
        GetAppVApplication(out totalAvailableResultCount, out records, operationName, arguments, variables, propertyList, skip, maximumResultCount, returnTotalAvailableResultCount, retrieveIcon, retrievePolicy, true, true);

    private static AppVApplication Strip(AppVApplication stored, bool icon, bool policy, bool users, bool metadata)
    {
        var application = Copy(stored);
        application.IconData = icon ? application.IconData : null;
        application.Policy = policy ? application.Policy : null;
        application.Users = users ? application.Users : null;
        application.MetadataMap = metadata ? application.MetadataMap : null;
        return application;
    }

    public ReturnRecord GetAppVServer(out int totalAvailableResultCount, out object[] records, string operationName, Dictionary<string, object> arguments, Dictionary<string, object> variables, string[] propertyList, int skip, int maximumResultCount, bool returnTotalAvailableResultCount, bool retrievePolicy, bool retrievePackageIds)
    {
        var result = Query(out totalAvailableResultCount, out records, operationName, arguments, variables, propertyList, skip, maximumResultCount, returnTotalAvailableResultCount);
        records = records.Cast<AppVServer>().Select(s =>
        {
            var server = Copy(s);
            server.Policy = retrievePolicy ? server.Policy : null;
            server.AppVPackageIds = retrievePackageIds ? server.AppVPackageIds ?? Array.Empty<int>() : null;
            return (object)server;
        }).ToArray();
        return result;
    }

    public ReturnRecord GetIsolationGroup(out IsolationGroup[] isolationGroups, int? uid, string name, bool includePolicy, Guid? loggingId)
    {
        var groups = Rows<IsolationGroup>().Where(g => uid == null || g.IsolationGroupUid == uid)
            .Where(g => string.IsNullOrEmpty(name) || WildcardPattern.Get(name, WildcardOptions.IgnoreCase).IsMatch(g.Name ?? string.Empty)).ToList();
        isolationGroups = groups.Select(g =>
        {
            var group = Copy(g);
            group.Policy = includePolicy ? group.Policy : null;
            return group;
        }).ToArray();
        if (groups.Count == 0 && (uid != null || (!string.IsNullOrEmpty(name) && !WildcardPattern.ContainsWildcardCharacters(name))))
        {
            return Record(ReturnCode.UnknownObject, uid?.ToString() ?? name);
        }

        return Success;
    }

    // ---- packages and applications -------------------------------------------------------------------

    /// <summary>New-AppLibAppVPackage with the service's own discovery: the package file at the path is read.</summary>
    public ReturnRecord NewAppVPackage(out AppVPackage appVPackage, int libraryUid, string path, bool retrieveIcon, Guid? loggingId)
    {
        appVPackage = null;
        if (!Rows<Library>().Any(l => l.Uid == libraryUid))
        {
            return Record(ReturnCode.UnknownObject, libraryUid.ToString());
        }

        var read = ReadPackageFile(path, retrieveIcon, out var manifest, out var icons);
        return read.IsSuccess ? Import(out appVPackage, libraryUid, path, manifest, icons, null) : read;
    }

    public ReturnRecord NewMsixPackage(out AppVPackage package, string path, string appManifestXml, Dictionary<string, byte[]> appManifestIcons, Guid? loggingId) =>
        Import(out package, 1, path, appManifestXml, appManifestIcons, null);

    public ReturnRecord NewFlexAppPackage(out AppVPackage package, string path, string appManifestXml, Dictionary<string, byte[]> appManifestIcons, Guid? loggingId) =>
        Import(out package, 1, path, appManifestXml, appManifestIcons, null);

    public ReturnRecord NewCloudAppVPackage(out AppVPackage appVPackage, string path, string appManifestXml, Dictionary<string, byte[]> appManifestIcons, Guid? loggingId) =>
        Import(out appVPackage, 1, path, appManifestXml, appManifestIcons, null);

    /// <summary>A package published by an App-V server pair: imported from its manifest and listed on that server.</summary>
    public ReturnRecord NewDualAppVPackage(out AppVPackage appVPackage, string managementServer, string publishingServer, string appManifestXml, string path, Dictionary<string, object> packageProperties, Dictionary<string, byte[]> icons, Guid? loggingId)
    {
        var result = Import(out appVPackage, 1, path, appManifestXml, icons, packageProperties);
        if (result.IsSuccess)
        {
            NewAppVServer(out var server, managementServer, publishingServer);
            server.AppVPackageIds = (server.AppVPackageIds ?? Array.Empty<int>()).Append(appVPackage.Uid).Distinct().ToArray();
        }

        return result;
    }

    /// <summary>The App-V server pair (found by its two addresses, else stored anew).</summary>
    public ReturnRecord NewAppVServer(out AppVServer appVServer, string managementServer, string publishingServer)
    {
        appVServer = Rows<AppVServer>().FirstOrDefault(s => string.Equals(s.ManagementServer, managementServer, StringComparison.OrdinalIgnoreCase) && string.Equals(s.PublishingServer, publishingServer, StringComparison.OrdinalIgnoreCase));
        if (appVServer == null)
        {
            appVServer = new AppVServer { Uid = Next<AppVServer>(s => s.Uid), ManagementServer = managementServer, PublishingServer = publishingServer, AppVPackageIds = Array.Empty<int>() };
            engine.Store.Rows(typeof(AppVServer)).Add(appVServer);
        }

        return Success;
    }

    public ReturnRecord RemoveAppVPackage(int uid, bool purge, Guid? loggingId)
    {
        var package = Rows<AppVPackage>().FirstOrDefault(p => p.Uid == uid);
        if (package == null)
        {
            return Record(AppLibraryStatus.AppVPackageNotFound, uid.ToString());
        }

        if (Rows<IsolationGroupPackage>().Any(l => l.AppVPackageUid == uid))
        {
            return Record(AppLibraryStatus.NoDeletePackageAssociatedWithIsolationGroup, package.Name);
        }

        if (!purge)
        {
            package.Exists = false;
            return Success;
        }

        engine.Store.Rows(typeof(AppVPackage)).Remove(package);
        foreach (var application in Rows<AppVApplication>().Where(a => a.AppVPackageUid == uid).ToList())
        {
            engine.Store.Rows(typeof(AppVApplication)).Remove(application);
            associations.Remove(application.Uid);
        }

        foreach (var server in Rows<AppVServer>())
        {
            server.AppVPackageIds = server.AppVPackageIds?.Where(id => id != uid).ToArray();
        }

        return Success;
    }

    /// <summary>The package leaves the server's list; a package no server lists any more is removed as above.</summary>
    public ReturnRecord RemoveDualAppVPackage(int uid, int serverUid, bool purge, Guid? loggingId)
    {
        var server = Rows<AppVServer>().FirstOrDefault(s => s.Uid == serverUid);
        if (server == null || server.AppVPackageIds?.Contains(uid) != true)
        {
            return Record(server == null ? ReturnCode.UnknownObject : AppLibraryStatus.AppVPackageNotFound, server == null ? serverUid.ToString() : uid.ToString());
        }

        server.AppVPackageIds = server.AppVPackageIds.Where(id => id != uid).ToArray();
        if (Rows<AppVServer>().Any(s => s.AppVPackageIds?.Contains(uid) == true))
        {
            return Success;
        }

        var result = RemoveAppVPackage(uid, purge, loggingId);
        if (!result.IsSuccess)
        {
            server.AppVPackageIds = server.AppVPackageIds.Append(uid).ToArray();
        }

        return result;
    }

    public ReturnRecord RemoveAppVServer(int uid, Guid? loggingId)
    {
        var server = Rows<AppVServer>().FirstOrDefault(s => s.Uid == uid);
        if (server == null)
        {
            return Record(ReturnCode.UnknownObject, uid.ToString());
        }

        engine.Store.Rows(typeof(AppVServer)).Remove(server);
        return Success;
    }

    public ReturnRecord GetAppVApplicationInfo(out AppVApplicationInformation data, string packageGuid, int applicationId, int libraryId, AppDataRequests informationRequired)
    {
        data = null;
        var package = Rows<AppVPackage>().FirstOrDefault(p => p.LibraryUid == libraryId && string.Equals(p.PackageGuid.ToString(), packageGuid?.Trim('{', '}'), StringComparison.OrdinalIgnoreCase));
        if (package == null)
        {
            return Record(AppLibraryStatus.AppVPackageNotFound, packageGuid);
        }

        var application = Rows<AppVApplication>().FirstOrDefault(a => a.AppVPackageUid == package.Uid && a.Uid == applicationId);
        if (application == null)
        {
            return Record(ReturnCode.UnknownObject, applicationId.ToString());
        }

        data = new AppVApplicationInformation
        {
            TargetInPackage = InPackage(application.Target),
            FileTypeAssociations = informationRequired.HasFlag(AppDataRequests.GetFileTypeAssociations) ? associations.GetValueOrDefault(application.Uid) ?? Array.Empty<FileTypeAssociation>() : null,
        };
        return Success;
    }

    public ReturnRecord GetAppLibAppVApplicationInfo(out AppVApplicationInformation data, string packageId, int applicationId, int libraryId, AppDataRequests informationRequired) =>
        GetAppVApplicationInfo(out data, packageId, applicationId, libraryId, informationRequired);

    private static bool InPackage(string target) =>
        !string.IsNullOrEmpty(target) && (target.StartsWith("[{", StringComparison.Ordinal) || !(Path.IsPathRooted(target) || target.Contains(":\\") || target.StartsWith("\\\\", StringComparison.Ordinal)));

    public ReturnRecord GetAppVApplicationsPolicy(out AppVAsdPolicy appVPolicy, string[] appIdentifierList)
    {
        var result = PolicyFor(appIdentifierList);
        appVPolicy = result.IsSuccess ? new AppVAsdPolicy() : null;
        return result;
    }

    public ReturnRecord GetMsixApplicationsPolicy(out MsixPolicy msixPolicy, string[] appIdentifierList)
    {
        var result = PolicyFor(appIdentifierList);
        msixPolicy = result.IsSuccess ? new MsixPolicy() : null;
        return result;
    }

    public ReturnRecord GetAppAttachApplicationsPolicy(out AppAttachPolicy appAttachPolicy, string[] appIdentifierList)
    {
        var result = PolicyFor(appIdentifierList);
        appAttachPolicy = result.IsSuccess ? new AppAttachPolicy() : null;
        return result;
    }

    public ReturnRecord GetFlexAppApplicationsPolicy(out FlexAppPolicy flexAppPolicy, string[] appIdentifierList)
    {
        var result = PolicyFor(appIdentifierList);
        flexAppPolicy = result.IsSuccess ? new FlexAppPolicy() : null;
        return result;
    }

    private ReturnRecord PolicyFor(string[] identifiers)
    {
        var unknown = (identifiers ?? Array.Empty<string>()).Where(id => !Rows<AppVApplication>().Any(a =>
            string.Equals(a.Identifier.ToString(), id?.Trim('{', '}'), StringComparison.OrdinalIgnoreCase) || string.Equals(a.Name, id, StringComparison.OrdinalIgnoreCase))).ToList();
        return unknown.Count == 0 ? Success : Record(ReturnCode.UnknownObject, string.Join(", ", unknown));
    }

    /// <summary>Stores a package and its applications read from the manifest text.</summary>
    private ReturnRecord Import(out AppVPackage package, int libraryUid, string path, string manifestXml, Dictionary<string, byte[]> icons, Dictionary<string, object> properties)
    {
        package = null;
        XElement root;
        try
        {
            root = XDocument.Parse(manifestXml ?? string.Empty).Root;
        }
        catch (System.Xml.XmlException e)
        {
            return Record(AppLibraryStatus.AppVPackageFormatInvalid, e.Message);
        }

        var identity = Child(root, "Identity");
        if (identity == null || string.IsNullOrEmpty(Attribute(identity, "Name")))
        {
            return Record(AppLibraryStatus.AppVPackageFormatInvalid, "The manifest has no package identity.");
        }

        var identityName = Attribute(identity, "Name");
        var version = Attribute(identity, "Version");
        var packageGuid = Guid.TryParse(Attribute(identity, "PackageId"), out var id) ? id : Made(identityName);
        var versionGuid = Guid.TryParse(Attribute(identity, "VersionId"), out var vid) ? vid : Made(identityName + "/" + version);
        var existing = Rows<AppVPackage>().FirstOrDefault(p => p.LibraryUid == libraryUid && p.VersionGuid == versionGuid);
        if (existing != null)
        {
            return Record(ReturnCode.DuplicateObject, existing.Name);
        }

        var details = Child(root, "Properties");
        package = new AppVPackage
        {
            Uid = Next<AppVPackage>(p => p.Uid),
            LibraryUid = libraryUid,
            Name = Text(Child(details, "DisplayName")) ?? identityName,
            Description = Text(details?.Elements().FirstOrDefault(e => e.Name.LocalName.EndsWith("Description", StringComparison.Ordinal))),
            Version = version,
            PackageGuid = packageGuid,
            VersionGuid = versionGuid,
            Path = path,
            Exists = !string.IsNullOrEmpty(path) && File.Exists(path),
            IconData = icons?.Values.Select(Convert.ToBase64String).FirstOrDefault(),
            MetadataMap = new Dictionary<string, string>(),
        };
        if (properties != null)
        {
            Shape.Apply(package, properties, engine.Store, Shape.Property(typeof(AppVPackage), "Uid"), Shape.Property(typeof(AppVPackage), "LibraryUid"));
        }

        var applications = root.Descendants().Where(e => e.Name.LocalName == "Application" && e.Parent?.Name.LocalName == "Applications").ToList();
        var shared = Associations(root.Descendants().Where(e => !e.Ancestors().Any(a => a.Name.LocalName == "Application"))).ToArray();
        var uid = Next<AppVApplication>(a => a.Uid);
        foreach (var element in applications)
        {
            var visual = element.Descendants().FirstOrDefault(e => e.Name.LocalName == "VisualElements");
            var appId = Attribute(element, "Id");
            var application = new AppVApplication
            {
                Uid = uid++,
                AppVPackageUid = package.Uid,
                Name = Text(Child(visual, "Name")) ?? Attribute(visual, "DisplayName") ?? appId,
                Target = Attribute(element, "Executable") ?? appId,
                Version = Text(Child(visual, "Version")) ?? version,
                Identifier = Made(packageGuid + "/" + appId),
                Users = Array.Empty<string>(),
                MetadataMap = new Dictionary<string, string>(),
            };
            var icon = Text(Child(visual, "Icon")) ?? Attribute(visual, "Square44x44Logo");
            application.IconData = icons?.Where(i => string.Equals(i.Key, icon, StringComparison.OrdinalIgnoreCase) || string.Equals(i.Key, application.Name, StringComparison.OrdinalIgnoreCase))
                .Select(i => Convert.ToBase64String(i.Value)).FirstOrDefault();
            associations[application.Uid] = Associations(element.Descendants()).Concat(shared).ToArray();
            engine.Store.Rows(typeof(AppVApplication)).Add(application);
        }

        engine.Store.Rows(typeof(AppVPackage)).Add(package);
        package = Copy(package);
        return Success;
    }

    /// <summary>File type associations: App-V FileExtension (Name, ContentType, ProgId) or MSIX FileType (text, ContentType) elements.</summary>
    private static IEnumerable<FileTypeAssociation> Associations(IEnumerable<XElement> elements)
    {
        foreach (var element in elements)
        {
            if (element.Name.LocalName == "FileExtension")
            {
                yield return new FileTypeAssociation { Extension = Text(Child(element, "Name")), MimeType = Text(Child(element, "ContentType")), Name = Text(Child(element, "ProgId")) };
            }
            else if (element.Name.LocalName == "FileType" && element.Parent?.Name.LocalName == "SupportedFileTypes")
            {
                var association = element.Parent.Parent;
                yield return new FileTypeAssociation { Extension = element.Value.Trim(), MimeType = Attribute(element, "ContentType"), Name = Attribute(association, "Name"), Description = Text(Child(association, "DisplayName")) };
            }
        }
    }

    /// <summary>Reads AppxManifest.xml (and, when asked, the icons) from the package file (a zip) at the path.</summary>
    private static ReturnRecord ReadPackageFile(string path, bool withIcons, out string manifest, out Dictionary<string, byte[]> icons)
    {
        manifest = null;
        icons = null;
        if (string.IsNullOrEmpty(path) || !File.Exists(path))
        {
            return Record(AppLibraryStatus.AppVPackageNotFound, path);
        }

        try
        {
            using var zip = ZipFile.OpenRead(path);
            var entry = zip.Entries.FirstOrDefault(e => string.Equals(e.FullName, "AppxManifest.xml", StringComparison.OrdinalIgnoreCase));
            if (entry == null)
            {
                return Record(AppLibraryStatus.AppVPackageFormatInvalid, path);
            }

            using (var reader = new StreamReader(entry.Open()))
            {
                manifest = reader.ReadToEnd();
            }

            if (withIcons)
            {
                icons = new Dictionary<string, byte[]>(StringComparer.OrdinalIgnoreCase);
                foreach (var image in zip.Entries.Where(e => e.FullName.EndsWith(".ico", StringComparison.OrdinalIgnoreCase) || e.FullName.EndsWith(".png", StringComparison.OrdinalIgnoreCase)))
                {
                    using var stream = image.Open();
                    using var bytes = new MemoryStream();
                    stream.CopyTo(bytes);
                    icons[image.FullName] = bytes.ToArray();
                }
            }

            return Success;
        }
        catch (InvalidDataException e)
        {
            return Record(AppLibraryStatus.AppVPackageFormatInvalid, e.Message);
        }
        catch (IOException e)
        {
            return Record(AppLibraryStatus.AppVPackageImportError, e.Message);
        }
    }

    private static XElement Child(XElement parent, string localName) => parent?.Elements().FirstOrDefault(e => e.Name.LocalName == localName);

    private static string Attribute(XElement element, string localName) => element?.Attributes().FirstOrDefault(a => a.Name.LocalName == localName)?.Value;

    private static string Text(XElement element) => string.IsNullOrWhiteSpace(element?.Value) ? null : element.Value.Trim();

    /// <summary>A guid made from a text, so the same text always gives the same guid.</summary>
    private static Guid Made(string text) => new(MD5.HashData(Encoding.UTF8.GetBytes(text.ToUpperInvariant())));

    // ---- isolation groups ----------------------------------------------------------------------------

    public ReturnRecord NewIsolationGroup(out IsolationGroup isolationGroup, int libraryUid, string name, string description, string version, Guid? loggingId)
    {
        isolationGroup = null;
        if (!Rows<Library>().Any(l => l.Uid == libraryUid))
        {
            return Record(ReturnCode.UnknownObject, libraryUid.ToString());
        }

        if (Rows<IsolationGroup>().Any(g => string.Equals(g.Name, name, StringComparison.OrdinalIgnoreCase)))
        {
            return Record(ReturnCode.DuplicateObject, name);
        }

        var group = new IsolationGroup { IsolationGroupUid = Next<IsolationGroup>(g => g.IsolationGroupUid), Identifier = Guid.NewGuid(), LibraryUid = libraryUid, Name = name, Description = description, Version = version, MetadataMap = new Dictionary<string, string>() };
        engine.Store.Rows(typeof(IsolationGroup)).Add(group);
        isolationGroup = Copy(group);
        return Success;
    }

    /// <summary>A null name, description or version leaves that value as it is.</summary>
    public ReturnRecord UpdateIsolationGroup(int uid, string name, string description, string version, Guid? loggingId)
    {
        var group = Rows<IsolationGroup>().FirstOrDefault(g => g.IsolationGroupUid == uid);
        if (group == null)
        {
            return Record(ReturnCode.UnknownObject, uid.ToString());
        }

        if (name != null && Rows<IsolationGroup>().Any(g => g != group && string.Equals(g.Name, name, StringComparison.OrdinalIgnoreCase)))
        {
            return Record(ReturnCode.DuplicateObject, name);
        }

        group.Name = name ?? group.Name;
        group.Description = description ?? group.Description;
        group.Version = version ?? group.Version;
        return Success;
    }

    public ReturnRecord RemoveIsolationGroup(int uid, Guid? loggingId)
    {
        var group = Rows<IsolationGroup>().FirstOrDefault(g => g.IsolationGroupUid == uid);
        if (group == null)
        {
            return Record(ReturnCode.UnknownObject, uid.ToString());
        }

        engine.Store.Rows(typeof(IsolationGroup)).Remove(group);
        engine.Store.Rows(typeof(IsolationGroupPackage)).RemoveAll(l => ((IsolationGroupPackage)l).IsolationGroupUid == uid);
        return Success;
    }

    public ReturnRecord AddIsolationGroupPackage(out IsolationGroupPackage isolationGroupPackage, int isolationGroupUid, int appVPackageUid, int orderNumber, bool explicitInclusion, Guid? loggingId)
    {
        isolationGroupPackage = null;
        if (!Rows<IsolationGroup>().Any(g => g.IsolationGroupUid == isolationGroupUid))
        {
            return Record(ReturnCode.UnknownObject, isolationGroupUid.ToString());
        }

        if (!Rows<AppVPackage>().Any(p => p.Uid == appVPackageUid))
        {
            return Record(AppLibraryStatus.AppVPackageNotFound, appVPackageUid.ToString());
        }

        if (Link(isolationGroupUid, appVPackageUid) != null)
        {
            return Record(ReturnCode.DuplicateObject, appVPackageUid.ToString());
        }

        var link = new IsolationGroupPackage { IsolationGroupUid = isolationGroupUid, AppVPackageUid = appVPackageUid, OrderNumber = orderNumber, ExplicitInclusion = explicitInclusion };
        engine.Store.Rows(typeof(IsolationGroupPackage)).Add(link);
        isolationGroupPackage = Copy(link);
        return Success;
    }

    public ReturnRecord UpdateIsolationGroupPackage(out IsolationGroupPackage isolationGroupPackage, int isolationGroupUid, int appVPackageUid, int orderNumber, bool explicitInclusion, Guid? loggingId)
    {
        isolationGroupPackage = null;
        var link = Link(isolationGroupUid, appVPackageUid);
        if (link == null)
        {
            return Record(ReturnCode.UnknownObject, isolationGroupUid + "/" + appVPackageUid);
        }

        link.OrderNumber = orderNumber;
        link.ExplicitInclusion = explicitInclusion;
        isolationGroupPackage = Copy(link);
        return Success;
    }

    public ReturnRecord RemoveIsolationGroupPackage(int isolationGroupUid, int appVPackageUid, Guid? loggingId)
    {
        var link = Link(isolationGroupUid, appVPackageUid);
        if (link == null)
        {
            return Record(ReturnCode.UnknownObject, isolationGroupUid + "/" + appVPackageUid);
        }

        engine.Store.Rows(typeof(IsolationGroupPackage)).Remove(link);
        return Success;
    }

    private IsolationGroupPackage Link(int groupUid, int packageUid) => Rows<IsolationGroupPackage>().FirstOrDefault(l => l.IsolationGroupUid == groupUid && l.AppVPackageUid == packageUid);

    // ---- metadata ------------------------------------------------------------------------------------

    public ReturnRecord SetAppLibAppVApplicationMetadata(out Dictionary<string, string> results, int[] objectIds, string objectName, Dictionary<string, string> properties, bool allowUpdate, Guid? loggingId) =>
        Metadata(out results, Rows<AppVApplication>(), a => a.Uid, a => a.Name, a => a.MetadataMap ??= new(), objectIds, objectName, properties, allowUpdate);

    public ReturnRecord RemoveAppLibAppVApplicationMetadata(int[] objectIds, string objectName, Dictionary<string, string> properties, Guid? loggingId) =>
        Metadata(out _, Rows<AppVApplication>(), a => a.Uid, a => a.Name, a => a.MetadataMap ??= new(), objectIds, objectName, properties, null);

    public ReturnRecord SetAppLibAppVPackageMetadata(out Dictionary<string, string> results, int[] objectIds, string objectName, Dictionary<string, string> properties, bool allowUpdate, Guid? loggingId) =>
        Metadata(out results, Rows<AppVPackage>(), p => p.Uid, p => p.Name, p => p.MetadataMap ??= new(), objectIds, objectName, properties, allowUpdate);

    public ReturnRecord RemoveAppLibAppVPackageMetadata(int[] objectIds, string objectName, Dictionary<string, string> properties, Guid? loggingId) =>
        Metadata(out _, Rows<AppVPackage>(), p => p.Uid, p => p.Name, p => p.MetadataMap ??= new(), objectIds, objectName, properties, null);

    public ReturnRecord SetAppLibIsolationGroupMetadata(out Dictionary<string, string> results, int[] objectIds, string objectName, Dictionary<string, string> properties, bool allowUpdate, Guid? loggingId) =>
        Metadata(out results, Rows<IsolationGroup>(), g => g.IsolationGroupUid, g => g.Name, g => g.MetadataMap ??= new(), objectIds, objectName, properties, allowUpdate);

    public ReturnRecord RemoveAppLibIsolationGroupMetadata(int[] objectIds, string objectName, Dictionary<string, string> properties, Guid? loggingId) =>
        Metadata(out _, Rows<IsolationGroup>(), g => g.IsolationGroupUid, g => g.Name, g => g.MetadataMap ??= new(), objectIds, objectName, properties, null);

    public ReturnRecord SetAppLibLibraryMetadata(out Dictionary<string, string> results, int[] objectIds, string objectName, Dictionary<string, string> properties, bool allowUpdate, Guid? loggingId) =>
        Metadata(out results, Rows<Library>(), l => l.Uid, l => l.Name, l => l.MetadataMap ??= new(), objectIds, objectName, properties, allowUpdate);

    public ReturnRecord RemoveAppLibLibraryMetadata(int[] objectIds, string objectName, Dictionary<string, string> properties, Guid? loggingId) =>
        Metadata(out _, Rows<Library>(), l => l.Uid, l => l.Name, l => l.MetadataMap ??= new(), objectIds, objectName, properties, null);

    /// <summary>
    /// Name/value pairs on the objects named by uid or name; a taken name is only replaced when allowUpdate
    /// (a set refused that way is answered in results). allowUpdate null: the names are removed.
    /// </summary>
    private static ReturnRecord Metadata<T>(out Dictionary<string, string> results, IEnumerable<T> rows, Func<T, int> uid, Func<T, string> name, Func<T, Dictionary<string, string>> map, int[] objectIds, string objectName, Dictionary<string, string> properties, bool? allowUpdate)
    {
        results = new Dictionary<string, string>();
        var all = rows.ToList();
        var targets = (objectIds ?? Array.Empty<int>()).Select(id => all.FirstOrDefault(r => uid(r) == id)).ToList();
        if (!string.IsNullOrEmpty(objectName))
        {
            targets.Add(all.FirstOrDefault(r => string.Equals(name(r), objectName, StringComparison.OrdinalIgnoreCase)));
        }

        if (targets.Count == 0 || targets.Any(t => t == null))
        {
            return Record(ReturnCode.UnknownObject, objectName ?? string.Join(", ", objectIds ?? Array.Empty<int>()));
        }

        foreach (var target in targets)
        {
            var metadata = map(target);
            foreach (var (key, value) in properties ?? new())
            {
                if (allowUpdate == null)
                {
                    metadata.Remove(key);
                }
                else if (metadata.ContainsKey(key) && allowUpdate == false)
                {
                    results[key] = value;
                }
                else
                {
                    metadata[key] = value;
                }
            }
        }

        return Success;
    }

    // ---- discovery -----------------------------------------------------------------------------------

    /// <summary>The password is not kept: a profile holds only what it shows.</summary>
    public ReturnRecord NewPackageDiscoveryProfile(out PackageDiscoveryProfile packageDiscoveryProfile, string name, int desktopGroupUid, string path, bool recurse, string managementServer, string publishingServer, string username, char[] password, bool discoverAppV, bool discoverMsix, bool discoverAppAttach, bool discoverFlexApp, bool automateDiscovery, string autoDiscoveryPeriod, int autoDiscoveryCadence, bool cleanupAbsentPackages, Guid? loggingId)
    {
        packageDiscoveryProfile = null;
        if (Rows<PackageDiscoveryProfile>().Any(p => string.Equals(p.Name, name, StringComparison.OrdinalIgnoreCase)))
        {
            return Record(ReturnCode.DuplicateObject, name);
        }

        var profile = new PackageDiscoveryProfile
        {
            Uid = Next<PackageDiscoveryProfile>(p => p.Uid ?? 0),
            Name = name,
            DesktopGroupUid = desktopGroupUid,
            Path = path,
            Recurse = recurse,
            ManagementServer = managementServer,
            PublishingServer = publishingServer,
            Username = username,
            DiscoverAppV = discoverAppV,
            DiscoverMsix = discoverMsix,
            DiscoverAppAttach = discoverAppAttach,
            DiscoverFlexApp = discoverFlexApp,
            AutomateDiscovery = automateDiscovery,
            AutoDiscoveryPeriod = autoDiscoveryPeriod,
            AutoDiscoveryCadence = autoDiscoveryCadence,
            CleanupAbsentPackages = cleanupAbsentPackages,
        };
        engine.Store.Rows(typeof(PackageDiscoveryProfile)).Add(profile);
        packageDiscoveryProfile = Copy(profile);
        return Success;
    }

    public ReturnRecord GetPackageDiscoveryProfile(out PackageDiscoveryProfile[] records, int? Uid)
    {
        records = Rows<PackageDiscoveryProfile>().Where(p => Uid == null || p.Uid == Uid).Select(Copy).ToArray();
        return Uid != null && records.Length == 0 ? Record(ReturnCode.UnknownObject, Uid.ToString()) : Success;
    }

    /// <summary>A null value leaves that setting as it is.</summary>
    public ReturnRecord UpdatePackageDiscoveryProfile(int uid, string name, int? desktopGroupUid, string path, bool? recurse, string managementServer, string publishingServer, string username, char[] password, bool? discoverAppV, bool? discoverMsix, bool? discoverAppAttach, bool? discoveFlexApp, bool? automateDiscovery, string autoDiscoveryPeriod, int? autoDiscoveryCadence, bool? cleanupAbsentPackages, Guid? loggingId)
    {
        var profile = Rows<PackageDiscoveryProfile>().FirstOrDefault(p => p.Uid == uid);
        if (profile == null)
        {
            return Record(ReturnCode.UnknownObject, uid.ToString());
        }

        if (name != null && Rows<PackageDiscoveryProfile>().Any(p => p != profile && string.Equals(p.Name, name, StringComparison.OrdinalIgnoreCase)))
        {
            return Record(ReturnCode.DuplicateObject, name);
        }

        profile.Name = name ?? profile.Name;
        profile.DesktopGroupUid = desktopGroupUid ?? profile.DesktopGroupUid;
        profile.Path = path ?? profile.Path;
        profile.Recurse = recurse ?? profile.Recurse;
        profile.ManagementServer = managementServer ?? profile.ManagementServer;
        profile.PublishingServer = publishingServer ?? profile.PublishingServer;
        profile.Username = username ?? profile.Username;
        profile.DiscoverAppV = discoverAppV ?? profile.DiscoverAppV;
        profile.DiscoverMsix = discoverMsix ?? profile.DiscoverMsix;
        profile.DiscoverAppAttach = discoverAppAttach ?? profile.DiscoverAppAttach;
        profile.DiscoverFlexApp = discoveFlexApp ?? profile.DiscoverFlexApp;
        profile.AutomateDiscovery = automateDiscovery ?? profile.AutomateDiscovery;
        profile.AutoDiscoveryPeriod = autoDiscoveryPeriod ?? profile.AutoDiscoveryPeriod;
        profile.AutoDiscoveryCadence = autoDiscoveryCadence ?? profile.AutoDiscoveryCadence;
        profile.CleanupAbsentPackages = cleanupAbsentPackages ?? profile.CleanupAbsentPackages;
        return Success;
    }

    public ReturnRecord RemovePackageDiscoveryProfile(int uid, Guid? loggingId)
    {
        var profile = Rows<PackageDiscoveryProfile>().FirstOrDefault(p => p.Uid == uid);
        if (profile == null)
        {
            return Record(ReturnCode.UnknownObject, uid.ToString());
        }

        engine.Store.Rows(typeof(PackageDiscoveryProfile)).Remove(profile);
        return Success;
    }

    /// <summary>Runs a discovery (from a profile, or from the values given) to its end and stores it.</summary>
    public ReturnRecord NewPackageDiscovery(out PackageDiscovery packageDiscovery, int? discoveryProfileUid, int? desktopGroupUid, string path, bool? recurse, string managementServer, string publishingServer, string username, char[] password, bool? discoverAppV, bool? discoverMsix, bool? discoverAppAttach, bool? discoverFlexApp, bool? cleanupAbsentPackages, Guid? loggingId)
    {
        packageDiscovery = null;
        var profile = discoveryProfileUid == null ? null : Rows<PackageDiscoveryProfile>().FirstOrDefault(p => p.Uid == discoveryProfileUid);
        if (discoveryProfileUid != null && profile == null)
        {
            return Record(ReturnCode.UnknownObject, discoveryProfileUid.ToString());
        }

        var discovery = new PackageDiscovery
        {
            Uid = Next<PackageDiscovery>(d => d.Uid),
            Id = Guid.NewGuid(),
            DiscoveryProfileUid = discoveryProfileUid,
            DesktopGroupUid = desktopGroupUid ?? profile?.DesktopGroupUid ?? 0,
            Path = path ?? profile?.Path,
            Recurse = recurse ?? profile?.Recurse ?? true,
            ManagementServer = managementServer ?? profile?.ManagementServer,
            PublishingServer = publishingServer ?? profile?.PublishingServer,
            DiscoverAppV = discoverAppV ?? profile?.DiscoverAppV ?? true,
            DiscoverMsix = discoverMsix ?? profile?.DiscoverMsix ?? false,
            DiscoverAppAttach = discoverAppAttach ?? profile?.DiscoverAppAttach ?? false,
            DiscoverFlexApp = discoverFlexApp ?? profile?.DiscoverFlexApp ?? false,
            DiscoverySessionTime = DateTime.UtcNow,
        };
        Discover(discovery, (cleanupAbsentPackages ?? false) || profile?.CleanupAbsentPackages == true);
        engine.Store.Rows(typeof(PackageDiscovery)).Add(discovery);
        packageDiscovery = Copy(discovery);
        return Success;
    }

    public ReturnRecord GetPackageDiscovery(out PackageDiscovery[] PackageDiscoveries, Guid? id, int? discoveryProfileUid, Guid? loggingId)
    {
        PackageDiscoveries = Rows<PackageDiscovery>().Where(d => (id == null || d.Id == id) && (discoveryProfileUid == null || d.DiscoveryProfileUid == discoveryProfileUid)).Select(Copy).ToArray();
        return id != null && PackageDiscoveries.Length == 0 ? Record(ReturnCode.UnknownObject, id.ToString()) : Success;
    }

    private void Discover(PackageDiscovery discovery, bool cleanup)
    {
        if (!string.IsNullOrEmpty(discovery.ManagementServer))
        {
            discovery.Status = DiscoveryStatus.Failed;
            discovery.StatusMessage = $"The App-V management server '{discovery.ManagementServer}' could not be reached.";
            return;
        }

        if (string.IsNullOrEmpty(discovery.Path) || !Directory.Exists(discovery.Path))
        {
            discovery.Status = DiscoveryStatus.Failed;
            discovery.StatusMessage = $"The path '{discovery.Path}' could not be reached.";
            return;
        }

        var extensions = new List<string>();
        if (discovery.DiscoverAppV) extensions.Add(".appv");
        if (discovery.DiscoverMsix) extensions.AddRange(new[] { ".msix", ".appx" });
        if (discovery.DiscoverAppAttach) extensions.AddRange(new[] { ".vhd", ".vhdx", ".cim" });
        var files = Directory.EnumerateFiles(discovery.Path, "*", discovery.Recurse ? SearchOption.AllDirectories : SearchOption.TopDirectoryOnly)
            .Where(f => extensions.Contains(Path.GetExtension(f), StringComparer.OrdinalIgnoreCase)).OrderBy(f => f, StringComparer.Ordinal).ToList();
        var failed = new List<string>();
        foreach (var file in files)
        {
            if (Rows<AppVPackage>().Any(p => string.Equals(p.Path, file, StringComparison.OrdinalIgnoreCase)))
            {
                discovery.ImportedPackages++;
                continue;
            }

            var read = ReadPackageFile(file, true, out var manifest, out var icons);
            if (read.IsSuccess && Import(out _, 1, file, manifest, icons, null).IsSuccess)
            {
                discovery.ImportedPackages++;
                discovery.NewPackages++;
            }
            else
            {
                failed.Add(Path.GetFileName(file));
            }
        }

        if (cleanup)
        {
            var root = Path.GetFullPath(discovery.Path).TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;
            foreach (var gone in Rows<AppVPackage>().Where(p => p.Path != null && p.Path.StartsWith(root, StringComparison.OrdinalIgnoreCase) && !File.Exists(p.Path)).ToList())
            {
                if (RemoveAppVPackage(gone.Uid, true, null).IsSuccess)
                {
                    discovery.RemovedPackages++;
                }
            }
        }

        discovery.ExpectedPackages = discovery.DiscoveredPackages = discovery.ReportedPackages = files.Count;
        discovery.DiscoveryProgress = discovery.ReportingProgress = discovery.ImportProgress = 100;
        discovery.Status = DiscoveryStatus.Finished;
        discovery.StatusMessage = failed.Count == 0 ? null : "Could not be imported: " + string.Join(", ", failed);
    }

    // ---- events, configuration data, references ------------------------------------------------------

    public ReturnRecord NewAppLibAppVAppPublishedEvent(int brokerApplicationUid, int repositoryTypeValue, string applicationName)
    {
        engine.Store.Rows(typeof(AppVAppPublishedEvent)).Add(new AppVAppPublishedEvent { Uid = Guid.NewGuid(), BrokerApplicationUid = brokerApplicationUid, ApplicationName = applicationName, RepositoryTypeString = repositoryTypeValue.ToString() });
        return Success;
    }

    public ReturnRecord NewAppLibAppVPackageRepositoryEvent(out Guid repositoryUid, int repositoryTypeValue, string location, int packageCount)
    {
        repositoryUid = Guid.NewGuid();
        engine.Store.Rows(typeof(AppVPackageRepositoryEvent)).Add(new AppVPackageRepositoryEvent { Uid = repositoryUid, Location = location, PackageCount = packageCount, RepositoryTypeString = repositoryTypeValue.ToString() });
        return Success;
    }

    /// <summary>A value set under a name (replacing the one it had).</summary>
    public ReturnRecord SetServiceConfigurationData(out ServiceConfigurationData result, string name, string value, Guid? loggingId)
    {
        var rows = engine.Store.Rows(typeof(ServiceConfigurationData));
        rows.RemoveAll(r => string.Equals(((ServiceConfigurationData)r).Name, name, StringComparison.OrdinalIgnoreCase));
        result = new ServiceConfigurationData { Name = name, Value = value };
        rows.Add(result);
        return Success;
    }

    public ReturnRecord RemoveServiceConfigurationData(string name, Guid? loggingId) =>
        engine.Store.Rows(typeof(ServiceConfigurationData)).RemoveAll(r => string.Equals(((ServiceConfigurationData)r).Name, name, StringComparison.OrdinalIgnoreCase)) == 0
            ? Record(ReturnCode.UnknownObject, name)
            : Success;

    /// <summary>Nothing in the app library refers to hosting units.</summary>
    public ReturnRecord GetObjectReferences(out ObjectReferenceCount[] references, Guid[] hostingUnits)
    {
        references = Array.Empty<ObjectReferenceCount>();
        return Success;
    }
}
