// Stand-in for the controller services (not in the repo): the Delegated Administration service the Admin snap-in
// (022) calls at Obrotro/DelegatedAdminContract/v1. Administrators, roles, scopes, permissions, permission groups
// and role configurations are stored kinds; the site (revision, last admin sync) is kept beside them. Every answer
// is computed from what callers sent. The real service's rules are not in the repo; the stand-in keeps these:
// - the caller: the binding is anonymous, so the caller is the local account the stand-in runs as (on Windows
//   its user and group SIDs; elsewhere the Unix-user SID S-1-22-1-<uid>, named <UserDomainName>\<UserName>).
//   That account is the only one the stand-in can translate between name and SID; other administrators are
//   named by SID strings and keep no name;
// - a right is a role on a scope; Guid.Empty (or the name "All") is the All scope. The effective rights are the
//   rights of the enabled administrators whose SID is the caller's; an operation is allowed on the scopes of the
//   effective rights whose role holds a permission listing that operation;
// - a role configuration is XML: <RoleConfiguration Name=".." Version="1.0" Locale="en" Priority="0">
//   <PermissionGroup Id=".." Name=".."><Permission Id=".." Name=".." Description=".." ReadOnly="false">
//   <Operation>..</Operation></Permission></PermissionGroup>
//   <Role Name=".." Description=".." IsFull="false"><Permission>permission id</Permission></Role></RoleConfiguration>.
//   Its roles are built in (Set-AdminRole and Add/Remove-AdminPermission leave them); an older version than the one
//   imported before is refused unless forced. A full role (IsFull) is granted on the All scope only, and no
//   change may leave no enabled administrator with a full role once one had it.
using System.Runtime.InteropServices;
using System.Security.Principal;
using System.Text.RegularExpressions;
using System.Xml;
using System.Xml.Linq;
using ControllerStandIn.Engine;
using Obrotro.DelegatedAdmin.Logic;
using Obrotro.DelegatedAdmin.Sdk;
using Obrotro.Fma.Sdk.CommonCmdlets;

namespace ControllerStandIn.Admin;

public static class AdminService
{
    /// <summary>The Delegated Administration service, ready to be listed in <see cref="Contracts.Services"/>.</summary>
    public static ServedService Create() =>
        new ServedService("Admin", typeof(DelegatedAdminStatus),
                "TestAdminAccessMultipleExclusiveAccess", "TestAdminAccessMultiple", "FeatureToggle", "HiddenPermissionsAndRoles",
                "Obrotro Cloud Identity Support", "HiddenRolesSettable", "TenantSpecificScope", "TenantSpecificScopeForNonCsp",
                "ExclusiveAccessPermissions", "BuiltInAdmin", "SetManageAndMonitor", "GetAdminsWithScopeInUse", "FeatureTelemetrySiteService")
            .At<IDelegatedAdminContract>("Obrotro/DelegatedAdminContract/v1")
            .Kind<Administrator>("Administrator", "Sid", "Name")
            .Kind<Role>("Role", "Id", "Name")
            .Kind<Scope>("Scope", "Id", "Name")
            .Kind<Permission>("Permission", "Id", "Name")
            .Kind<PermissionGroup>("PermissionGroup", "Id", "Name")
            .Kind<RoleConfiguration>("RoleConfiguration", "Id", "Name")
            .View("Site", s => new object[] { new Site { ConfigRevision = AdminState.Of(s).Revision, LastAdminSyncTime = AdminState.Of(s).LastAdminSync } })
            .Complete<Administrator>((s, a) => Named(s, a.Rights))
            .Handler(e => new AdminHandler(e));

    /// <summary>Rights name their role and scope as they are called now.</summary>
    internal static Right[] Named(Store store, Right[] rights)
    {
        foreach (var right in rights ?? Array.Empty<Right>())
        {
            right.RoleName = store.All<Role>().FirstOrDefault(r => r.Id == right.RoleId)?.Name ?? right.RoleName;
            right.ScopeName = right.ScopeId == Guid.Empty ? "All" : store.All<Scope>().FirstOrDefault(c => c.Id == right.ScopeId)?.Name ?? right.ScopeName;
        }

        return rights;
    }
}

/// <summary>The service's state beside the stored kinds.</summary>
internal sealed class AdminState
{
    public int Revision { get; set; }

    public DateTime? LastAdminSync { get; set; }

    /// <summary>Roles that configurations mark IsFull.</summary>
    public HashSet<Guid> FullRoles { get; } = new();

    public static AdminState Of(Store store)
    {
        var settings = store.SettingsOf("Admin");
        if (!settings.TryGetValue(nameof(AdminState), out var state))
        {
            settings[nameof(AdminState)] = state = new AdminState();
        }

        return (AdminState)state;
    }
}

/// <summary>The operations of IDelegatedAdminContract that mean more than the generic engine does.</summary>
public sealed class AdminHandler
{
    private static readonly Regex SidText = new(@"^S-1-\d+(-\d+)+$", RegexOptions.IgnoreCase);

    private readonly ServiceEngine engine;

    public AdminHandler(ServiceEngine engine) => this.engine = engine;

    /// <summary>The SIDs of the caller: the account the stand-in runs as.</summary>
    public static string[] CallerSids { get; } = OperatingSystem.IsWindows()
        ? new[] { WindowsIdentity.GetCurrent().User.Value }.Concat(WindowsIdentity.GetCurrent().Groups?.Select(g => g.Value) ?? Array.Empty<string>()).ToArray()
        : new[] { "S-1-22-1-" + getuid() };

    public static string CallerName { get; } = Environment.UserDomainName + "\\" + Environment.UserName;

    [DllImport("libc")]
    private static extern uint getuid();

    private Store Store => engine.Store;

    private AdminState State => AdminState.Of(Store);

    private static ReturnRecord Ok => ReturnRecord.CreateRecord(ReturnCode.Success);

    private static ReturnRecord Fail(Enum code, params string[] items) => Records.Of(code, items);

    private ReturnRecord Changed()
    {
        State.Revision++;
        return Ok;
    }

    // ---- Names and SIDs ----

    private static string SidOf(string name) =>
        name == null ? null
        : SidText.IsMatch(name) ? name.ToUpperInvariant()
        : string.Equals(name, CallerName, StringComparison.OrdinalIgnoreCase) || string.Equals(name, Environment.UserName, StringComparison.OrdinalIgnoreCase) ? CallerSids[0]
        : null;

    private static string NameOf(string sid) => string.Equals(sid, CallerSids[0], StringComparison.OrdinalIgnoreCase) ? CallerName : null;

    private Administrator FindAdmin(string nameOrSid) =>
        nameOrSid == null ? null : Store.All<Administrator>().FirstOrDefault(a =>
            string.Equals(a.Sid, nameOrSid, StringComparison.OrdinalIgnoreCase) || string.Equals(a.Name, nameOrSid, StringComparison.OrdinalIgnoreCase)
            || string.Equals(a.Sid, SidOf(nameOrSid), StringComparison.OrdinalIgnoreCase));

    private T Find<T>(object idOrName, Func<T, Guid> id, Func<T, string> name) =>
        idOrName is Guid g || Guid.TryParse(idOrName as string, out g)
            ? Store.All<T>().FirstOrDefault(x => id(x) == g)
            : Store.All<T>().FirstOrDefault(x => string.Equals(name(x), idOrName as string, StringComparison.OrdinalIgnoreCase));

    private Role FindRole(object idOrName) => Find<Role>(idOrName, r => r.Id, r => r.Name);

    private Scope FindScope(object idOrName) => Find<Scope>(idOrName, s => s.Id, s => s.Name);

    // ---- Administrators ----

    public ReturnRecord NewAdminAdministrator(out Administrator newObject, Dictionary<string, object> values, object notUsedJustPassNull, Guid? loggingId)
    {
        newObject = null;
        var given = values.GetValueOrDefault("Sid") as string ?? values.GetValueOrDefault("Name") as string;
        var sid = SidOf(given);
        if (sid == null)
        {
            return Fail(DelegatedAdminStatus.AdminNotFound, given);
        }

        if (FindAdmin(sid) != null)
        {
            return Fail(DelegatedAdminStatus.AdminAlreadyExists, given);
        }

        var admin = new Administrator
        {
            Sid = sid,
            UserIdentity = sid,
            UserIdentityType = UserIdentityType.Sid,
            Name = NameOf(sid),
            Enabled = values.GetValueOrDefault("Enabled") as bool? ?? true,
            IsHidden = values.GetValueOrDefault("IsHidden") as bool? ?? false,
            Rights = Array.Empty<Right>(),
            MetadataMap = new Dictionary<string, string>(),
        };
        Store.Rows(typeof(Administrator)).Add(admin);
        newObject = (Administrator)engine.Completed(admin);
        return Changed();
    }

    /// <summary>The administrators the references name; a failure when one is unknown or built in.</summary>
    private ReturnRecord Referenced(SdkObjectReference[] objects, out List<Administrator> admins)
    {
        admins = new List<Administrator>();
        foreach (var o in objects ?? Array.Empty<SdkObjectReference>())
        {
            var admin = FindAdmin(o.UniqueId as string ?? o.Name);
            if (admin == null)
            {
                return Fail(DelegatedAdminStatus.AdminNotFound, o.UniqueId as string ?? o.Name);
            }

            if (admin.BuiltIn)
            {
                return Fail(DelegatedAdminStatus.CannotModifyBuiltInAdministrator, admin.Sid);
            }

            admins.Add(admin);
        }

        return null;
    }

    public ReturnRecord SetAdminAdministrator(out Administrator[] newObjects, SdkObjectReference[] objects, Dictionary<string, object> values, object notUsedJustPassNull, bool passThru, Guid? loggingId)
    {
        newObjects = null;
        if (Referenced(objects, out var admins) is { } failure)
        {
            return failure;
        }

        if (values.GetValueOrDefault("Enabled") is bool enabled)
        {
            var before = admins.Select(a => a.Enabled).ToList();
            var hadFull = HasFullAdmin();
            admins.ForEach(a => a.Enabled = enabled);
            if (hadFull && !HasFullAdmin())
            {
                admins.Select((a, i) => (a, before[i])).ToList().ForEach(x => x.a.Enabled = x.Item2);
                return Fail(DelegatedAdminStatus.LastFullAdmin);
            }
        }

        newObjects = admins.Select(a => (Administrator)engine.Completed(a)).ToArray();
        return Changed();
    }

    public ReturnRecord RemoveAdminAdministrator(SdkObjectReference[] objects, Guid? loggingId)
    {
        if (Referenced(objects, out var admins) is { } failure)
        {
            return failure;
        }

        var rows = Store.Rows(typeof(Administrator));
        var hadFull = HasFullAdmin();
        admins.ForEach(a => rows.Remove(a));
        if (hadFull && !HasFullAdmin())
        {
            rows.AddRange(admins);
            return Fail(DelegatedAdminStatus.LastFullAdmin);
        }

        return Changed();
    }

    // ---- Rights ----

    /// <summary>Resolves a right's role and scope; null and <paramref name="failure"/> when one is not found or not allowed.</summary>
    private Right Resolve(Right given, out ReturnRecord failure)
    {
        failure = null;
        var role = given.RoleId != Guid.Empty ? FindRole(given.RoleId) : FindRole(given.RoleName);
        if (role == null)
        {
            failure = Fail(DelegatedAdminStatus.RoleNotFound, given.RoleName ?? given.RoleId.ToString());
            return null;
        }

        var all = given.ScopeId == Guid.Empty && (given.ScopeName == null || string.Equals(given.ScopeName, "All", StringComparison.OrdinalIgnoreCase));
        var scope = all ? null : given.ScopeId != Guid.Empty ? FindScope(given.ScopeId) : FindScope(given.ScopeName);
        if (!all && scope == null)
        {
            failure = Fail(ReturnCode.ScopeNotFound, given.ScopeName ?? given.ScopeId.ToString());
            return null;
        }

        if (!all && State.FullRoles.Contains(role.Id))
        {
            failure = Fail(DelegatedAdminStatus.FullAdminMustUseAllScope, role.Name);
            return null;
        }

        return new Right((scope?.Id ?? Guid.Empty).ToString(), role.Id.ToString()) { RoleName = role.Name, ScopeName = scope?.Name ?? "All" };
    }

    private ReturnRecord ChangeRights(Right[] rights, string adminName, bool add)
    {
        var admin = FindAdmin(adminName);
        if (admin == null)
        {
            return Fail(DelegatedAdminStatus.AdminNotFound, adminName);
        }

        var resolved = new List<Right>();
        foreach (var given in rights ?? Array.Empty<Right>())
        {
            resolved.Add(Resolve(given, out var failure));
            if (failure != null)
            {
                return failure;
            }
        }

        var before = admin.Rights ?? Array.Empty<Right>();
        var hadFull = HasFullAdmin();
        bool Same(Right a, Right b) => a.RoleId == b.RoleId && a.ScopeId == b.ScopeId;
        admin.Rights = add
            ? before.Concat(resolved.Where(r => !before.Any(b => Same(b, r))).DistinctBy(r => (r.RoleId, r.ScopeId))).ToArray()
            : before.Where(b => !resolved.Any(r => Same(b, r))).ToArray();
        if (hadFull && !HasFullAdmin())
        {
            admin.Rights = before;
            return Fail(DelegatedAdminStatus.LastFullAdmin);
        }

        return Changed();
    }

    public ReturnRecord AddRight(Right[] rights, string adminName, Guid? loggingId) => ChangeRights(rights, adminName, true);

    public ReturnRecord RemoveRight(Right[] rights, string adminName, Guid? loggingId) => ChangeRights(rights, adminName, false);

    /// <summary>Whether an enabled administrator holds a full role (changes must not take the last one away).</summary>
    private bool HasFullAdmin() =>
        Store.All<Administrator>().Any(a => a.Enabled && (a.Rights ?? Array.Empty<Right>()).Any(r => State.FullRoles.Contains(r.RoleId)));

    private IEnumerable<Right> CallerRights() =>
        Store.All<Administrator>().Where(a => a.Enabled && CallerSids.Contains(a.Sid, StringComparer.OrdinalIgnoreCase))
            .SelectMany(a => a.Rights ?? Array.Empty<Right>()).DistinctBy(r => (r.RoleId, r.ScopeId));

    public ReturnRecord GetAdminEffectiveRight(out Right[] rights)
    {
        rights = AdminService.Named(Store, CallerRights().ToArray());
        return Ok;
    }

    // ---- Access ----

    /// <summary>The scopes where the caller may perform the operation; null when no permission lists it.</summary>
    private ScopeReference[] Allowed(string operation)
    {
        bool Lists(Permission p) => (p.Operations ?? Array.Empty<string>()).Contains(operation, StringComparer.OrdinalIgnoreCase);
        var permissions = Store.All<Permission>().Where(Lists).Select(p => p.Id).ToList();
        if (permissions.Count == 0)
        {
            return null;
        }

        var granting = CallerRights().Where(r => (FindRole(r.RoleId)?.Permissions ?? Array.Empty<string>()).Intersect(permissions, StringComparer.OrdinalIgnoreCase).Any()).ToArray();
        return AdminService.Named(Store, granting)
            .Select(r => new ScopeReference { ScopeId = r.ScopeId, ScopeName = r.ScopeName }).DistinctBy(s => s.ScopeId).ToArray();
    }

    public ReturnRecord TestAdminAccess(out ScopeReference[] scopes, string operation)
    {
        scopes = Allowed(operation);
        return scopes == null ? Fail(DelegatedAdminStatus.OperationNotFound, operation) : Ok;
    }

    public ReturnRecord TestAdminAccessMultiple(out ScopeReference[][] scopes, string[] operations)
    {
        scopes = (operations ?? Array.Empty<string>()).Select(Allowed).ToArray();
        var unknown = Array.IndexOf(scopes, null);
        if (unknown >= 0)
        {
            var operation = operations[unknown];
            scopes = null;
            return Fail(DelegatedAdminStatus.OperationNotFound, operation);
        }

        return Ok;
    }

    public ReturnRecord TestAdminAccessMultipleWithExcluded(out OperationScopeReferences[] operationsPermissions, string[] operations)
    {
        operationsPermissions = null;
        var result = TestAdminAccessMultiple(out var scopes, operations);
        if (result.IsSuccess)
        {
            operationsPermissions = operations.Select((o, i) => new OperationScopeReferences { Operation = o, AllowedScopes = scopes[i], RejectedScopes = Array.Empty<ScopeReference>() }).ToArray();
        }

        return result;
    }

    // ---- Roles, scopes and permissions ----

    public ReturnRecord NewAdminRole(out Role newObject, Dictionary<string, object> values, object notUsedJustPassNull, Guid? loggingId)
    {
        newObject = null;
        if (FindRole(values.GetValueOrDefault("Name") as string) != null)
        {
            return Fail(DelegatedAdminStatus.RoleAlreadyExists, values["Name"] as string);
        }

        var role = new Role(Guid.NewGuid()) { Permissions = Array.Empty<string>(), MetadataMap = new Dictionary<string, string>() };
        Shape.Apply(role, values, Store);
        Store.Rows(typeof(Role)).Add(role);
        newObject = role;
        return Changed();
    }

    public ReturnRecord SetAdminRole(out Role[] newObjects, SdkObjectReference[] objects, Dictionary<string, object> values, object notUsedJustPassNull, bool passThru, Guid? loggingId) =>
        Set(out newObjects, objects, values, FindRole, r => r.Name, r => r.BuiltIn, DelegatedAdminStatus.RoleNotFound, DelegatedAdminStatus.CannotModifyBuiltInRole, DelegatedAdminStatus.RoleAlreadyExists);

    public ReturnRecord RemoveAdminRole(SdkObjectReference[] objects, bool force, Guid? loggingId) =>
        Remove(objects, force, FindRole, r => r.Id, r => r.BuiltIn, right => right.RoleId, DelegatedAdminStatus.RoleNotFound, DelegatedAdminStatus.CannotModifyBuiltInRole);

    public ReturnRecord NewAdminScope(out Scope newObject, Dictionary<string, object> values, object notUsedJustPassNull, Guid? loggingId)
    {
        newObject = null;
        var name = values.GetValueOrDefault("Name") as string;
        if (FindScope(name) != null || string.Equals(name, "All", StringComparison.OrdinalIgnoreCase))
        {
            return Fail(DelegatedAdminStatus.ScopeAlreadyExists, name);
        }

        var scope = new Scope(Guid.NewGuid()) { MetadataMap = new Dictionary<string, string>() };
        Shape.Apply(scope, values, Store);
        Store.Rows(typeof(Scope)).Add(scope);
        newObject = scope;
        return Changed();
    }

    public ReturnRecord SetAdminScope(out Scope[] newObjects, SdkObjectReference[] objects, Dictionary<string, object> values, object notUsedJustPassNull, bool passThru, Guid? loggingId) =>
        Set(out newObjects, objects, values, FindScope, s => s.Name, s => s.BuiltIn, ReturnCode.ScopeNotFound, DelegatedAdminStatus.CannotModifyBuiltInScope, DelegatedAdminStatus.ScopeAlreadyExists);

    public ReturnRecord RemoveAdminScope(SdkObjectReference[] objects, bool force, Guid? loggingId) =>
        Remove(objects, force, FindScope, s => s.Id, s => s.BuiltIn, right => right.ScopeId, ReturnCode.ScopeNotFound, DelegatedAdminStatus.CannotModifyBuiltInScope);

    private ReturnRecord Set<T>(out T[] newObjects, SdkObjectReference[] objects, Dictionary<string, object> values, Func<object, T> find, Func<T, string> name, Func<T, bool> builtIn, Enum notFound, Enum isBuiltIn, Enum duplicate)
        where T : class
    {
        newObjects = null;
        var rows = new List<T>();
        foreach (var o in objects ?? Array.Empty<SdkObjectReference>())
        {
            var row = find(o.UniqueId ?? o.Name);
            if (row == null)
            {
                return Fail(notFound, (o.UniqueId ?? o.Name)?.ToString());
            }

            if (builtIn(row))
            {
                return Fail(isBuiltIn, name(row));
            }

            rows.Add(row);
        }

        if (values.GetValueOrDefault("Name") is string newName && (find(newName) is { } taken && rows.Any(r => r != taken) || rows.Count > 1))
        {
            return Fail(duplicate, newName);
        }

        rows.ForEach(r => Shape.Apply(r, values, Store, Shape.Property(typeof(T), "Id")));
        newObjects = rows.ToArray();
        return Changed();
    }

    private ReturnRecord Remove<T>(SdkObjectReference[] objects, bool force, Func<object, T> find, Func<T, Guid> id, Func<T, bool> builtIn, Func<Right, Guid> rightOf, Enum notFound, Enum isBuiltIn)
        where T : class
    {
        var rows = new List<T>();
        foreach (var o in objects ?? Array.Empty<SdkObjectReference>())
        {
            var row = find(o.UniqueId ?? o.Name);
            if (row == null)
            {
                return Fail(notFound, (o.UniqueId ?? o.Name)?.ToString());
            }

            if (builtIn(row))
            {
                return Fail(isBuiltIn, (o.UniqueId ?? o.Name).ToString());
            }

            rows.Add(row);
        }

        var ids = rows.Select(id).ToHashSet();
        var users = Store.All<Administrator>().Where(a => (a.Rights ?? Array.Empty<Right>()).Any(r => ids.Contains(rightOf(r)))).ToList();
        if (users.Count > 0 && !force)
        {
            return Fail(DelegatedAdminStatus.ObjectInUse, users[0].Name ?? users[0].Sid);
        }

        users.ForEach(a => a.Rights = a.Rights.Where(r => !ids.Contains(rightOf(r))).ToArray());
        rows.ForEach(r => Store.Rows(typeof(T)).Remove(r));
        return Changed();
    }

    private ReturnRecord ChangePermissions(string[] permissions, string roleName, bool add)
    {
        var role = FindRole(roleName);
        if (role == null)
        {
            return Fail(DelegatedAdminStatus.RoleNotFound, roleName);
        }

        if (role.BuiltIn)
        {
            return Fail(DelegatedAdminStatus.CannotModifyBuiltInRole, role.Name);
        }

        var ids = new List<string>();
        foreach (var given in permissions ?? Array.Empty<string>())
        {
            var permission = Store.All<Permission>().FirstOrDefault(p => string.Equals(p.Id, given, StringComparison.OrdinalIgnoreCase));
            if (permission == null)
            {
                return Fail(DelegatedAdminStatus.PermissionNotFound, given);
            }

            ids.Add(permission.Id);
        }

        var current = role.Permissions ?? Array.Empty<string>();
        role.Permissions = add ? current.Union(ids, StringComparer.OrdinalIgnoreCase).ToArray() : current.Except(ids, StringComparer.OrdinalIgnoreCase).ToArray();
        return Changed();
    }

    public ReturnRecord AddPermission(string[] permissions, string role, Guid? loggingId) => ChangePermissions(permissions, role, true);

    /// <summary>-All sends no ids (a nil array arrives empty, see NilArrays): every permission of the role goes.</summary>
    public ReturnRecord RemovePermission(string[] permissions, string role, Guid? loggingId) => ChangePermissions(permissions is { Length: > 0 } ? permissions : FindRole(role)?.Permissions, role, false);

    // ---- Role configuration ----

    public ReturnRecord ImportRoleConfiguration(string content, bool force, Guid? loggingId)
    {
        XElement root;
        try
        {
            root = XDocument.Parse(content ?? string.Empty).Root;
        }
        catch (XmlException e)
        {
            return Fail(DelegatedAdminStatus.Failure, e.Message);
        }

        var name = (string)root.Attribute("Name") ?? root.Name.LocalName;
        if (root.Name.LocalName != "RoleConfiguration" || !Version.TryParse((string)root.Attribute("Version"), out var version))
        {
            return Fail(DelegatedAdminStatus.InvalidRoleConfigFileVersion, (string)root.Attribute("Version"));
        }

        var configuration = Store.All<RoleConfiguration>().FirstOrDefault(c => string.Equals(c.Name, name, StringComparison.OrdinalIgnoreCase));
        if (configuration != null && Version.TryParse(configuration.Version, out var imported) && version < imported && !force)
        {
            return Fail(DelegatedAdminStatus.InvalidRoleConfigFileVersion, version.ToString());
        }

        var permissionIds = root.Descendants("PermissionGroup").Descendants("Permission").Select(p => (string)p.Attribute("Id"))
            .Concat(Store.All<Permission>().Select(p => p.Id)).ToHashSet(StringComparer.OrdinalIgnoreCase);
        foreach (var role in root.Elements("Role"))
        {
            if (FindRole((string)role.Attribute("Name")) is { BuiltIn: false })
            {
                return Fail(DelegatedAdminStatus.RoleAlreadyExists, (string)role.Attribute("Name"));
            }

            if (role.Elements("Permission").Select(p => p.Value.Trim()).FirstOrDefault(p => !permissionIds.Contains(p)) is { } unknown)
            {
                return Fail(DelegatedAdminStatus.PermissionNotFound, unknown);
            }
        }

        foreach (var group in root.Elements("PermissionGroup"))
        {
            var groupId = (string)group.Attribute("Id");
            var stored = Store.All<PermissionGroup>().FirstOrDefault(g => g.Id == groupId);
            if (stored == null)
            {
                Store.Rows(typeof(PermissionGroup)).Add(stored = new PermissionGroup { Id = groupId, MetadataMap = new Dictionary<string, string>() });
            }

            stored.Name = (string)group.Attribute("Name") ?? groupId;
            foreach (var element in group.Elements("Permission"))
            {
                var id = (string)element.Attribute("Id");
                var permission = Store.All<Permission>().FirstOrDefault(p => p.Id == id);
                if (permission == null)
                {
                    Store.Rows(typeof(Permission)).Add(permission = new Permission { Id = id, MetadataMap = new Dictionary<string, string>() });
                }

                permission.Name = (string)element.Attribute("Name") ?? id;
                permission.Description = (string)element.Attribute("Description");
                permission.ReadOnly = (bool?)element.Attribute("ReadOnly") ?? false;
                permission.GroupId = stored.Id;
                permission.GroupName = stored.Name;
                permission.Operations = element.Elements("Operation").Select(o => o.Value.Trim()).ToArray();
            }
        }

        foreach (var element in root.Elements("Role"))
        {
            var role = FindRole((string)element.Attribute("Name"));
            if (role == null)
            {
                Store.Rows(typeof(Role)).Add(role = new Role(Guid.NewGuid()) { Name = (string)element.Attribute("Name"), BuiltIn = true, MetadataMap = new Dictionary<string, string>() });
            }

            role.Description = (string)element.Attribute("Description");
            role.Permissions = element.Elements("Permission").Select(p => permissionIds.First(id => string.Equals(id, p.Value.Trim(), StringComparison.OrdinalIgnoreCase))).ToArray();
            if ((bool?)element.Attribute("IsFull") == true)
            {
                State.FullRoles.Add(role.Id);
            }
            else
            {
                State.FullRoles.Remove(role.Id);
            }
        }

        if (configuration == null)
        {
            Store.Rows(typeof(RoleConfiguration)).Add(configuration = new RoleConfiguration(Guid.NewGuid()) { Name = name });
        }

        configuration.Version = version.ToString();
        configuration.Locale = (string)root.Attribute("Locale");
        configuration.Priority = (int?)root.Attribute("Priority") ?? 0;
        return Changed();
    }

    // ---- Revision, sync and names ----

    public ReturnRecord GetAdminRevision(out int revision)
    {
        revision = State.Revision;
        return Ok;
    }

    /// <summary>Redo-AdminSync (cloud): the stand-in has no cloud administrators to fetch; the sync is recorded.</summary>
    public ReturnRecord UpdateDatabaseWithAdminSync()
    {
        State.LastAdminSync = DateTime.UtcNow;
        return Changed();
    }

    /// <summary>Translates the named administrators' SIDs to names again (all of them when no name is given).</summary>
    public ReturnRecord UpdateAdminNameCache(string[] adminNamesToInvalidate)
    {
        var admins = adminNamesToInvalidate is not { Length: > 0 } ? Store.All<Administrator>().ToList() : adminNamesToInvalidate.Select(FindAdmin).Where(a => a != null).ToList();
        admins.ForEach(a => a.Name = NameOf(a.Sid));
        return Ok;
    }
}
