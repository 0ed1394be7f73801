// Stand-in for the controller services (not in the repo): the Host service the Hyp snap-in (031) calls at
// Obrotro/HostContract/v2 (contract ISdkHostingUnitService; V1 fallback Obrotro/SdkHostingUnitService).
// Hypervisor connections, hosting units, PVS sites and servers and volume service configurations are stored
// kinds; the hypervisors the connections reach are in HypInventory. Every answer is computed from what callers
// sent. The real service's rules are not in the repo; the stand-in keeps these plain ones:
// - a connection made with -Persist:$false (commit false) is answered but not stored (the snap-in keeps it);
// - a connection's calls reach the hypervisor at its addresses with its user name and password (the stored
//   ones, or those sent with the call); they must be the hypervisor's account, and a connection in
//   maintenance mode is not reached;
// - a hosting unit's root, networks and storage are items of its connection's hypervisor; a path is either a
//   hypervisor path ("/a.cluster/b.network") or one relative to the unit's root;
// - a connection that hosting units use is not removed;
// - each cloud connection type gets a volume service configuration named "Default" with its first connection;
// - a PVS site gets a key pair when registered; its public key is what RegisterPvsServer answers; its stores,
//   disks and device collections are those of the PVS server the stand-in plays for it (PvsInventory).
using System.Runtime.Serialization;
using System.Security.Cryptography;
using ControllerStandIn.Engine;
using Obrotro.Fma.Sdk.CommonCmdlets;
using Obrotro.Host.Sdk;
using HostCapabilities = Obrotro.Host.Logic.Capabilities;

namespace ControllerStandIn.Hyp;

public static class HypService
{
    /// <summary>The Host service, ready to be listed in <see cref="Contracts.Services"/>.</summary>
    public static ServedService Create()
    {
        DerivedOutParameters.Register(typeof(ISdkHostingUnitService), "Obrotro/HostContract/v2");
        return new ServedService("Hyp", typeof(HostStatus),
                HostCapabilities.ParameterizedNewHostingUnit, HostCapabilities.ParameterizedNewHypervisorExtendedConnection,
                HostCapabilities.ParameterizedSetHypervisorConnection, HostCapabilities.StorageTypeAsTierName,
                HostCapabilities.TemporaryStorageCapability, HostCapabilities.HypervisorConnectionScopeConfigurationLogging)
            .At<ISdkHostingUnitService>("Obrotro/HostContract/v2")
            .At<Obrotro.Host.Sdk.V1.ISdkHostingUnitServiceV1>("Obrotro/SdkHostingUnitService")
            .Kind<HypervisorConnection>()
            .Kind<HostingUnit>()
            .Kind<PvsSite>("PvsSite", "SiteId", "SiteName")
            .Kind<PvsServer>("PvsServer", "ServerId", "ServerName")
            .Kind<VolumeServiceConfiguration>()
            .View("ScopedObject", s => s.All<HypervisorConnection>().SelectMany(c => (c.Scopes ?? Array.Empty<ScopeReference>()).Select(scope => (object)new ScopedObject
            {
                ScopeId = scope.ScopeId, ScopeName = scope.ScopeName, ObjectType = ScopedObjectType.HypervisorConnection,
                ObjectId = c.HypervisorConnectionUid.ToString(), ObjectName = c.HypervisorConnectionName,
            })))
            .Complete<HypervisorConnection>((_, c) => c.Metadata = ToMetadata(c.MetadataMap))
            .Complete<HostingUnit>((_, u) => u.Metadata = ToMetadata(u.MetadataMap))
            .Handler(e => new HypHandler(e));
    }

    internal static Metadata[] ToMetadata(Dictionary<string, string> map) =>
        (map ?? new Dictionary<string, string>()).Select(kv => new Metadata { Property = kv.Key, Value = kv.Value }).ToArray();
}

/// <summary>The Host service's operations that mean more than storing and finding objects.</summary>
public sealed class HypHandler
{
    private readonly ServiceEngine engine;

    public HypHandler(ServiceEngine engine) => this.engine = engine;

    /// <summary>What the Host service keeps beside its stored kinds.</summary>
    private sealed class HypState
    {
        public Dictionary<Guid, string> Passwords { get; } = new();
        public Dictionary<Guid, HypNode> Snapshots { get; } = new();
        public Dictionary<Guid, RSA> PvsSiteKeys { get; } = new();
        public Guid SiteId { get; } = Guid.NewGuid();
    }

    private Store Store => engine.Store;

    private HypState State
    {
        get
        {
            var rows = Store.Rows(typeof(HypState));
            if (rows.Count == 0)
            {
                rows.Add(new HypState());
            }

            return (HypState)rows[0];
        }
    }

    private HypInventory Inventory => HypInventory.Of(Store);

    private static ReturnRecord Ok() => ReturnRecord.CreateRecord(HostStatus.Success);

    /// <summary>A failure of the service's own status codes (the message is the snap-in's resource of that name).</summary>
    private static ReturnRecord Fail(string code, params string[] items) =>
        new ReturnRecord { ReturnType = typeof(HostStatus).FullName, ReturnValue = code, FormatItems = items };

    private T Completed<T>(T row) => row == null ? row : (T)engine.Completed(row);

    private static bool Same(string a, string b) => string.Equals(a, b, StringComparison.OrdinalIgnoreCase);

    // ---- hypervisor connections -------------------------------------------------------------------------

    private HypervisorConnection Connection(string name, Guid id) =>
        Store.All<HypervisorConnection>().FirstOrDefault(c => id != Guid.Empty ? c.HypervisorConnectionUid == id : Same(c.HypervisorConnectionName, name));

    private ReturnRecord Found(HypervisorConnection found, out HypervisorConnection connection, string nameOrId)
    {
        connection = Completed(found);
        return found == null ? Fail("HypervisorConnectionObjectNotFound", nameOrId) : Ok();
    }

    public ReturnRecord GetAllHypervisorConnections(out HypervisorConnection[] connections)
    {
        connections = Store.All<HypervisorConnection>().Select(Completed).ToArray();
        return Ok();
    }

    public ReturnRecord GetAllHypervisorExtendedConnections(out HypervisorConnection[] connections) => GetAllHypervisorConnections(out connections);

    public ReturnRecord GetHypervisorConnectionByName(out HypervisorConnection connection, string name) => Found(Connection(name, Guid.Empty), out connection, name);

    public ReturnRecord GetHypervisorExtendedConnectionByName(out HypervisorConnection connection, string name) => GetHypervisorConnectionByName(out connection, name);

    public ReturnRecord GetHypervisorConnectionByUid(out HypervisorConnection connection, Guid id) => Found(Connection(null, id), out connection, id.ToString());

    public ReturnRecord GetHypervisorExtendedConnectionByUid(out HypervisorConnection connection, Guid id) => GetHypervisorConnectionByUid(out connection, id);

    public ReturnRecord CheckHypervisorConnectionIsAvailable(string connectionName, Guid connectionId)
    {
        var connection = Connection(connectionName, connectionId);
        return connection == null ? Fail("HypervisorConnectionObjectNotFound", connectionName ?? connectionId.ToString())
            : connection.MaintenanceMode ? Fail("HypervisorInMaintenanceMode", connection.HypervisorConnectionUid.ToString()) : Ok();
    }

    public ReturnRecord NewHypervisorConnection(out HypervisorConnection connection, string name, string userName, char[] password, ConnectionType connectionType, string[] addresses, string pluginId, bool commit, string[] scope, Dictionary<string, string> metadata, Guid? loggingId) =>
        NewConnection(out connection, new NewHypervisorExtendedConnectionParameters { Name = name, UserName = userName, Password = password, ConnectionType = connectionType, Addresses = addresses, PluginId = pluginId, Commit = commit, Scope = scope, Metadata = metadata });

    public ReturnRecord NewHypervisorExtendedConnection(out HypervisorConnection connection, string name, string userName, char[] password, string connectionType, string[] addresses, string pluginId, bool commit, string[] scope, Dictionary<string, string> metadata, Guid? loggingId)
    {
        connection = null;
        if (!Enum.TryParse(connectionType, true, out ConnectionType type) || type == ConnectionType.Unsupported)
        {
            return Fail("HypervisorForConnectionTypeNotFound", connectionType);
        }

        return NewHypervisorConnection(out connection, name, userName, password, type, addresses, pluginId, commit, scope, metadata, loggingId);
    }

    public ReturnRecord NewHypervisorExtendedConnectionParameterized(out HypervisorConnection connection, NewHypervisorExtendedConnectionParameters parameters, Guid? loggingId) =>
        NewConnection(out connection, parameters);

    private ReturnRecord NewConnection(out HypervisorConnection connection, NewHypervisorExtendedConnectionParameters p)
    {
        connection = null;
        if (Connection(p.Name, Guid.Empty) != null)
        {
            return Fail("HypervisorConnectionDuplicateObjectExists", p.Name);
        }

        var addresses = (p.Addresses ?? Array.Empty<string>()).Where(a => !string.IsNullOrWhiteSpace(a)).ToArray();
        var bad = addresses.FirstOrDefault(a => Uri.CheckHostName(Hypervisor.HostName(a)) == UriHostNameType.Unknown);
        if (addresses.Length == 0 || bad != null)
        {
            return Fail("HypervisorAddressInvalidFormat", p.Name, bad ?? string.Empty);
        }

        var password = p.Password == null ? null : new string(p.Password);
        var hypervisor = Inventory.Reach(addresses, p.ConnectionType, p.UserName, password);
        if (!Same(hypervisor.UserName, p.UserName) || hypervisor.Password != password)
        {
            return Fail("ConnectionInvalidCredentials");
        }

        var cloud = p.ConnectionType is ConnectionType.AWS or ConnectionType.CloudPlatform;
        var made = new HypervisorConnection
        {
            HypervisorConnectionUid = Guid.NewGuid(),
            HypervisorConnectionName = p.Name,
            ConnectionType = p.ConnectionType,
            ConnectionTypeName = p.ConnectionType.ToString(),
            HypervisorAddress = addresses,
            UserName = p.UserName,
            PluginId = p.PluginId,
            Persistent = p.Commit,
            Revision = Guid.NewGuid(),
            SslThumbprints = p.SslThumbprints ?? Array.Empty<string>(),
            SupportsLocalStorageCaching = p.ConnectionType == ConnectionType.XenServer,
            SupportsPvsVMs = !cloud,
            UsesCloudInfrastructure = cloud,
            CustomProperties = p.CustomProperties,
            MetadataMap = new Dictionary<string, string>(p.Metadata ?? new Dictionary<string, string>()),
            Scopes = (ScopeReference[])Shape.Convert(p.Scope ?? Array.Empty<string>(), typeof(ScopeReference[]), Store),
            Capabilities = Array.Empty<string>(),
            ConfigurationObjectCapabilities = Array.Empty<ConfigurationObjectCapability>(),
            ZoneUid = p.ZoneUid ?? Guid.Empty,
        };
        if (p.Commit)
        {
            Store.Rows(typeof(HypervisorConnection)).Add(made);
            State.Passwords[made.HypervisorConnectionUid] = password;
            if (cloud && !Store.All<VolumeServiceConfiguration>().Any(v => Same(v.ConnectionType, made.ConnectionTypeName)))
            {
                Store.Rows(typeof(VolumeServiceConfiguration)).Add(new VolumeServiceConfiguration
                {
                    VolumeServiceConfigurationUid = Guid.NewGuid(), VolumeServiceConfigurationName = "Default",
                    ConnectionType = made.ConnectionTypeName, BaseLinuxTemplateId = new Dictionary<string, string>(),
                });
            }
        }

        connection = Completed(made);
        return Ok();
    }

    public ReturnRecord RenameHypervisorConnectionById(out HypervisorConnection hypervisorConnection, Guid id, string newName, Guid? loggingId) => RenameConnection(out hypervisorConnection, null, id, newName);

    public ReturnRecord RenameHypervisorConnectionByName(out HypervisorConnection hypervisorConnection, string name, string newName, Guid? loggingId) => RenameConnection(out hypervisorConnection, name, Guid.Empty, newName);

    private ReturnRecord RenameConnection(out HypervisorConnection renamed, string name, Guid id, string newName)
    {
        renamed = null;
        var connection = Connection(name, id);
        if (connection == null)
        {
            return Fail("HypervisorConnectionObjectToUpdateDoesNotExist", name ?? id.ToString());
        }

        if (Store.All<HypervisorConnection>().Any(c => c != connection && Same(c.HypervisorConnectionName, newName)))
        {
            return Fail("HypervisorConnectionDuplicateObjectExists", newName);
        }

        connection.HypervisorConnectionName = newName;
        connection.Revision = Guid.NewGuid();
        renamed = Completed(connection);
        return Ok();
    }

    public ReturnRecord DeleteHypervisorConnectionById(Guid id, Guid? loggingId) => DeleteConnection(null, id);

    public ReturnRecord DeleteHypervisorConnectionByName(string name, Guid? loggingId) => DeleteConnection(name, Guid.Empty);

    private ReturnRecord DeleteConnection(string name, Guid id)
    {
        var connection = Connection(name, id);
        if (connection == null)
        {
            return Fail("HypervisorConnectionObjectToDeleteDoesNotExist", name ?? id.ToString());
        }

        if (Store.All<HostingUnit>().Any(u => u.HypervisorConnection == connection))
        {
            return Fail("HypervisorConnectionObjectToDeleteIsInUse", connection.HypervisorConnectionName);
        }

        Store.Rows(typeof(HypervisorConnection)).Remove(connection);
        State.Passwords.Remove(connection.HypervisorConnectionUid);
        return Ok();
    }

    public ReturnRecord SetHypervisorConnectionByName(out HypervisorConnection hypervisorConnection, string name, bool isUserNameSpecified, string userName, bool isPasswordSpecified, char[] password, bool isHypervisorAddressSpecified, string[] hypervisorAddress, bool isSslThumbprintsSpecified, string[] sslThumbprints, bool isMaintenanceModeSpecified, bool maintenanceMode, Guid? loggingId) =>
        SetConnection(out hypervisorConnection, name, Guid.Empty, new SetHypervisorConnectionParameters { IsUserNameSpecified = isUserNameSpecified, UserName = userName, IsPasswordSpecified = isPasswordSpecified, Password = password, IsHypervisorAddressSpecified = isHypervisorAddressSpecified, Addresses = hypervisorAddress, IsSslThumbprintsSpecified = isSslThumbprintsSpecified, SslThumbprints = sslThumbprints, IsMaintenanceModeSpecified = isMaintenanceModeSpecified, MaintenanceMode = maintenanceMode });

    public ReturnRecord SetHypervisorConnectionById(out HypervisorConnection hypervisorConnection, Guid id, bool isUserNameSpecified, string userName, bool isPasswordSpecified, char[] password, bool isHypervisorAddressSpecified, string[] hypervisorAddress, bool isSslThumbprintsSpecified, string[] sslThumbprints, bool isMaintenanceModeSpecified, bool maintenanceMode, Guid? loggingId) =>
        SetConnection(out hypervisorConnection, null, id, new SetHypervisorConnectionParameters { IsUserNameSpecified = isUserNameSpecified, UserName = userName, IsPasswordSpecified = isPasswordSpecified, Password = password, IsHypervisorAddressSpecified = isHypervisorAddressSpecified, Addresses = hypervisorAddress, IsSslThumbprintsSpecified = isSslThumbprintsSpecified, SslThumbprints = sslThumbprints, IsMaintenanceModeSpecified = isMaintenanceModeSpecified, MaintenanceMode = maintenanceMode });

    public ReturnRecord SetHypervisorConnectionByNameParameterized(out HypervisorConnection hypervisorConnection, string name, SetHypervisorConnectionParameters parameters, Guid? loggingId) =>
        SetConnection(out hypervisorConnection, name, Guid.Empty, parameters);

    public ReturnRecord SetHypervisorConnectionByIdParameterized(out HypervisorConnection hypervisorConnection, Guid id, SetHypervisorConnectionParameters parameters, Guid? loggingId) =>
        SetConnection(out hypervisorConnection, null, id, parameters);

    private ReturnRecord SetConnection(out HypervisorConnection updated, string name, Guid id, SetHypervisorConnectionParameters p)
    {
        updated = null;
        var connection = Connection(name, id);
        if (connection == null)
        {
            return Fail("HypervisorConnectionObjectToUpdateDoesNotExist", name ?? id.ToString());
        }

        if (p.IsHypervisorAddressSpecified && (p.Addresses == null || p.Addresses.Length == 0 || p.Addresses.Any(a => Uri.CheckHostName(Hypervisor.HostName(a)) == UriHostNameType.Unknown)))
        {
            return Fail("HypervisorAddressInvalidFormat", connection.HypervisorConnectionName, string.Join(",", p.Addresses ?? Array.Empty<string>()));
        }

        connection.UserName = p.IsUserNameSpecified ? p.UserName : connection.UserName;
        if (p.IsPasswordSpecified)
        {
            State.Passwords[connection.HypervisorConnectionUid] = p.Password == null ? null : new string(p.Password);
        }

        connection.HypervisorAddress = p.IsHypervisorAddressSpecified ? p.Addresses : connection.HypervisorAddress;
        connection.SslThumbprints = p.IsSslThumbprintsSpecified ? p.SslThumbprints : connection.SslThumbprints;
        connection.MaintenanceMode = p.IsMaintenanceModeSpecified ? p.MaintenanceMode : connection.MaintenanceMode;
        connection.CustomProperties = p.IsCustomPropertiesSpecified ? p.CustomProperties : connection.CustomProperties;
        connection.ZoneUid = p.IsZoneUidSpecified ? p.ZoneUid : connection.ZoneUid;
        connection.Revision = Guid.NewGuid();
        updated = Completed(connection);
        return Ok();
    }

    public ReturnRecord SetVirtualHypervisorConnection(HypervisorConnection connection, char[] password) => Reach(connection, password, out _);

    public ReturnRecord AddAddressToHypervisorConnectionId(out HypervisorConnection connection, Guid hypervisorConnectionId, string address, Guid? loggingId) => ChangeAddress(out connection, null, hypervisorConnectionId, address, true);

    public ReturnRecord AddAddressToHypervisorConnectionName(out HypervisorConnection connection, string hypervisorConnectionName, string address, Guid? loggingId) => ChangeAddress(out connection, hypervisorConnectionName, Guid.Empty, address, true);

    public ReturnRecord RemoveAddressForHypervisorConnectionId(out HypervisorConnection connection, Guid hypervisorConnectionId, string address, Guid? loggingId) => ChangeAddress(out connection, null, hypervisorConnectionId, address, false);

    public ReturnRecord RemoveAddressForHypervisorConnectionName(out HypervisorConnection connection, string hypervisorConnectionName, string address, Guid? loggingId) => ChangeAddress(out connection, hypervisorConnectionName, Guid.Empty, address, false);

    private ReturnRecord ChangeAddress(out HypervisorConnection changed, string name, Guid id, string address, bool add)
    {
        changed = null;
        var connection = Connection(name, id);
        if (connection == null)
        {
            return Fail("HypervisorConnectionObjectNotFound", name ?? id.ToString());
        }

        var addresses = (connection.HypervisorAddress ?? Array.Empty<string>()).ToList();
        var known = addresses.Any(a => Same(a, address));
        if (add && known)
        {
            return Fail("HypervisorConnectionAddressDuplicateObjectExists", address);
        }

        if (!add && !known)
        {
            return Fail("HypervisorConnectionAddressObjectToDeleteDoesNotExist", address);
        }

        if (add && Uri.CheckHostName(Hypervisor.HostName(address)) == UriHostNameType.Unknown)
        {
            return Fail("HypervisorAddressInvalidFormat", connection.HypervisorConnectionName, address);
        }

        // An address added to a connection is another address of the same hypervisor (e.g. a pool member).
        Inventory.Find(connection)?.Addresses.Add(address);
        connection.HypervisorAddress = add ? addresses.Append(address).ToArray() : addresses.Where(a => !Same(a, address)).ToArray();
        connection.Revision = Guid.NewGuid();
        changed = Completed(connection);
        return Ok();
    }

    public ReturnRecord RefreshHypervisorConnectionForConnection(HypervisorConnection connection, Guid? loggingId)
    {
        var result = Reach(connection, null, out _);
        var stored = Connection(null, connection?.HypervisorConnectionUid ?? Guid.Empty);
        if (result.IsSuccess && stored != null)
        {
            stored.Revision = Guid.NewGuid();
        }

        return result;
    }

    public ReturnRecord AddHypervisorConnectionScopeWithLogging(Guid[] ids, string[] names, string[] scopes, Guid? loggingId) =>
        (ReturnRecord)engine.Dispatch(typeof(ISdkHostingUnitService).GetMethod(nameof(ISdkHostingUnitService.AddHypervisorConnectionScope)), new object[] { ids, names, scopes });

    public ReturnRecord RemoveHypervisorConnectionScopeWithLogging(Guid[] ids, string[] names, string[] scopes, Guid? loggingId) =>
        (ReturnRecord)engine.Dispatch(typeof(ISdkHostingUnitService).GetMethod(nameof(ISdkHostingUnitService.RemoveHypervisorConnectionScope)), new object[] { ids, names, scopes });

    public ReturnRecord GetHypervisorConnectionTypeFactories(out HypervisorPlugin[] hypervisorPlugins, string locale) =>
        GetHypervisorExtendedConnectionTypeFactories(out hypervisorPlugins, false, locale, null);

    public ReturnRecord GetHypervisorExtendedConnectionTypeFactoriesInZone(out HypervisorPlugin[] hypervisorPlugins, Guid zoneId, bool includeUnavailable, string locale, string[] clientSupportedTypes) =>
        GetHypervisorExtendedConnectionTypeFactories(out hypervisorPlugins, includeUnavailable, locale, clientSupportedTypes);

    /// <summary>The plugins the service has: one per connection type it connects to, of those the client knows.</summary>
    public ReturnRecord GetHypervisorExtendedConnectionTypeFactories(out HypervisorPlugin[] hypervisorPlugins, bool includeUnavailable, string locale, string[] clientSupportedTypes)
    {
        hypervisorPlugins = Enum.GetValues<ConnectionType>()
            .Where(t => t is not (ConnectionType.Unsupported or ConnectionType.Custom))
            .Where(t => clientSupportedTypes == null || clientSupportedTypes.Contains(t.ToString(), StringComparer.OrdinalIgnoreCase))
            .Select(t => new HypervisorPlugin
            {
                ConnectionType = t, DisplayName = t.ToString(), PluginFactoryName = t + "Factory", Available = true, ObrotroVerified = true,
                UsesCloudInfrastructure = t is ConnectionType.AWS or ConnectionType.CloudPlatform,
            }).ToArray();
        return Ok();
    }

    // ---- reaching a hypervisor ----------------------------------------------------------------------------

    /// <summary>The hypervisor a connection reaches with its account (the password sent, else the stored one).</summary>
    private ReturnRecord Reach(HypervisorConnection connection, char[] password, out Hypervisor hypervisor)
    {
        hypervisor = null;
        if (connection == null)
        {
            return Fail("HypervisorConnectionObjectNotFound", string.Empty);
        }

        var stored = Connection(null, connection.HypervisorConnectionUid);
        if (stored?.MaintenanceMode == true)
        {
            return Fail("HypervisorInMaintenanceMode", stored.HypervisorConnectionUid.ToString());
        }

        hypervisor = Inventory.Find(stored ?? connection);
        if (hypervisor == null)
        {
            return Fail("HypervisorNotContactable");
        }

        var secret = password is { Length: > 0 } ? new string(password) : stored != null ? State.Passwords.GetValueOrDefault(stored.HypervisorConnectionUid) : null;
        if (!Same(hypervisor.UserName, (stored ?? connection).UserName) || hypervisor.Password != secret)
        {
            hypervisor = null;
            return Fail("ConnectionInvalidCredentials");
        }

        return Ok();
    }

    private ReturnRecord Item(HypervisorConnection connection, char[] password, string path, out HypNode node)
    {
        node = null;
        var reached = Reach(connection, password, out var hypervisor);
        if (!reached.IsSuccess)
        {
            return reached;
        }

        node = hypervisor.Find(path);
        return node == null ? Fail("InvalidHypervisorItemPath", path) : Ok();
    }

    public ReturnRecord GetHypervisorItem(out HypervisorObject hypervisorObject, string path, HypervisorConnection connection, char[] password)
    {
        var result = Item(connection, password, path, out var node);
        hypervisorObject = node?.ToObject();
        return result;
    }

    public ReturnRecord GetHypervisorItemContents(out HypervisorObject[] hypervisorObjects, string path, string rootPath, HypervisorConnection connection, char[] password, bool force)
    {
        var result = Item(connection, password, path, out var node);
        hypervisorObjects = node?.Children.Select(c => c.ToObject()).ToArray();
        return result;
    }

    /// <summary>The hosting unit a provider path ("XDHyp:\HostingUnits\hu1\...", by name or uid) is in; null for a connection path.</summary>
    private HostingUnit UnitOf(string providerPath)
    {
        var parts = (providerPath ?? string.Empty).Split('\\', StringSplitOptions.RemoveEmptyEntries);
        var at = Array.FindIndex(parts, p => Same(p, "HostingUnits")) + 1;
        return at == 0 || at >= parts.Length ? null : Guid.TryParse(parts[at], out var uid) ? Unit(null, uid) : Unit(parts[at], Guid.Empty);
    }

    /// <summary>
    /// The items of a kind ("vm", "network", ...) at or under a path, filtered by name part, id and tags (items carry none), paged.
    /// Asked for under a hosting unit, their paths are relative to the unit's root (an AWS unit's keep their first segment: the snap-in trims it).
    /// </summary>
    public ReturnRecord GetHypervisorFilteredItems(out HypervisorObject[] hypervisorObjects, string path, string rootPath, HypervisorConnection connection, char[] password, string resourceType, string continuationToken, int maxRecords, int skip, string containName, bool forwardDirection, string tags, string id, string additionalDataFilter, string amiId, bool warn, bool force)
    {
        hypervisorObjects = null;
        var result = Item(connection, password, path, out var node);
        if (!result.IsSuccess)
        {
            return result;
        }

        var found = node.Descendants()
            .Where(n => Same(n.Kind, resourceType))
            .Where(n => string.IsNullOrEmpty(containName) || n.Name.Contains(containName, StringComparison.OrdinalIgnoreCase))
            .Where(n => string.IsNullOrEmpty(id) || n.Id == id)
            .Where(n => string.IsNullOrEmpty(tags))
            .ToList();
        if (!forwardDirection)
        {
            found.Reverse();
        }

        var unit = UnitOf(rootPath);
        var root = unit == null || unit.HypervisorConnection?.ConnectionTypeName == "AWS" ? string.Empty : unit.RootPath.TrimEnd('/');
        hypervisorObjects = found.Skip(skip).Take(maxRecords > 0 ? maxRecords : int.MaxValue).Select(n => n.ToObject()).ToArray();
        Array.ForEach(hypervisorObjects, o => o.ObjectPath = o.ObjectPath[root.Length..]);
        return Ok();
    }

    public ReturnRecord GetConfigurationDataForItem(out Dictionary<string, object> configurationData, HypervisorConnection connection, char[] password, string itemPath)
    {
        configurationData = null;
        var result = Item(connection, password, itemPath, out var node);
        if (!result.IsSuccess)
        {
            return result;
        }

        configurationData = new Dictionary<string, object> { ["Name"] = node.Name, ["Id"] = node.Id, ["ObjectType"] = node.Type.ToString() };
        if (node.Type is NodeType.Vm or NodeType.Snapshot)
        {
            configurationData["CpuCount"] = node.CpuCount;
            configurationData["MemoryMB"] = node.MemoryMB;
            configurationData["HardDiskSizeGB"] = node.DiskGB;
            configurationData["NetworkPaths"] = string.Join(",", node.Networks.Select(n => n.Path));
        }

        return Ok();
    }

    public ReturnRecord GetConfigurationObjectForItem(out ItemConfigurationObject configurationData, HypervisorConnection connection, char[] password, string itemPath)
    {
        configurationData = null;
        var result = Item(connection, password, itemPath, out var node);
        if (!result.IsSuccess)
        {
            return result;
        }

        if (node.Type is not (NodeType.Vm or NodeType.Snapshot))
        {
            return Fail("InvalidHypervisorItemForConfigurationData");
        }

        configurationData = new VmSnapshotConfigurationObject
        {
            CpuCount = node.CpuCount, MemoryMB = node.MemoryMB, MinMemoryMB = node.MemoryMB, HardDiskSizeGB = node.DiskGB, HibernationConfigured = false,
            NetworkMappings = node.Networks.Select((n, i) => new NetworkMapping { DeviceId = i.ToString(), DeviceName = "NIC " + i, Network = new Network { NetworkId = n.Id, NetworkPath = n.Path } }).ToArray(),
        };
        return Ok();
    }

    public ReturnRecord GetHypervisorVmObjectList(out HypervisorVMObject[] vmObjectList, HypervisorConnection connection, char[] password)
    {
        var result = Reach(connection, password, out var hypervisor);
        vmObjectList = hypervisor?.Root.Descendants().Where(n => n.Type == NodeType.Vm).Select(n => new HypervisorVMObject { VMId = n.Id, MacAddress = n.MacAddress }).ToArray();
        return result;
    }

    public ReturnRecord GetAllXenServerAddresses(out string[] addresses, HypervisorConnection connection, char[] password)
    {
        var result = Reach(connection, password, out var hypervisor);
        addresses = hypervisor?.Addresses.ToArray();
        return result;
    }

    public ReturnRecord GetAllServerAddressDetails(out HypervisorHostDetails[] hostDetails, HypervisorConnection connection, char[] password)
    {
        var result = Reach(connection, password, out var hypervisor);
        hostDetails = hypervisor?.Addresses.Select(a => (Address: a, Certificate: hypervisor.Certificate(a)))
            .Select(x => new HypervisorHostDetails { Address = x.Address, PEMCertificate = x.Certificate.Pem, Thumbprint = x.Certificate.Thumbprint }).ToArray();
        return result;
    }

    /// <summary>The regions of a connection: one per address (its host), with the address as endpoint.</summary>
    public ReturnRecord GetHypervisorConnectionRegions(out HypervisorRegion[] regions, HypervisorConnection hypervisorConnection, char[] password)
    {
        var result = Reach(hypervisorConnection, password, out var hypervisor);
        regions = hypervisor?.Addresses.Select(a => new HypervisorRegion { Name = Hypervisor.HostName(a), Endpoint = a }).ToArray();
        return result;
    }

    /// <summary>The display names of the item kinds the hypervisor holds (category "ObjectType"), for any locale.</summary>
    public ReturnRecord GetHypervisorLocalizedStrings(out HypervisorString[] strings, HypervisorConnection hypervisorConnection, char[] password, string locale, string category, string lookupKey)
    {
        strings = null;
        var result = Reach(hypervisorConnection, password, out var hypervisor);
        if (!result.IsSuccess)
        {
            return result;
        }

        strings = !Same(category, "ObjectType") ? Array.Empty<HypervisorString>() : hypervisor.Root.Descendants().Select(n => n.Type).Distinct()
            .Where(t => string.IsNullOrEmpty(lookupKey) || Same(t.ToString(), lookupKey))
            .Select(t => new HypervisorString { Category = category, LookupKey = t.ToString(), DisplayText = System.Text.RegularExpressions.Regex.Replace(t.ToString(), "(?<=[a-z])(?=[A-Z])", " ") })
            .ToArray();
        return Ok();
    }

    /// <summary>Checks a connection against its hypervisor; each problem found is one result (none: all is well).</summary>
    public ReturnRecord TestHypervisorConnection(out HypervisorConnectionTestResult[] testHyperConnectionResult, string HypervisorConnectionName, Guid HypervisorConnectionUid, AuthorizingEntity authorizingEntity)
    {
        testHyperConnectionResult = null;
        var connection = Connection(HypervisorConnectionName, HypervisorConnectionUid);
        if (connection == null)
        {
            return Fail("HypervisorConnectionObjectNotFound", HypervisorConnectionName ?? HypervisorConnectionUid.ToString());
        }

        var given = authorizingEntity?.AuthEntities ?? new Dictionary<string, string>();
        var hypervisor = Inventory.Find(connection);
        var results = new List<HypervisorConnectionTestResult>();
        if (connection.MaintenanceMode)
        {
            results.Add(new HypervisorConnectionTestResult { Category = "MaintenanceMode", CorrectiveAction = "Turn maintenance mode off for the connection.", MissingPermissions = string.Empty });
        }

        if (hypervisor == null)
        {
            results.Add(new HypervisorConnectionTestResult { Category = "Address", CorrectiveAction = "Check the connection's addresses.", MissingPermissions = string.Empty });
        }
        else if (!Same(hypervisor.UserName, given.GetValueOrDefault("UserName") ?? connection.UserName) || hypervisor.Password != (given.GetValueOrDefault("Password") ?? State.Passwords.GetValueOrDefault(connection.HypervisorConnectionUid)))
        {
            results.Add(new HypervisorConnectionTestResult { Category = "Credentials", CorrectiveAction = "Use the hypervisor account's user name and password.", MissingPermissions = "Logon" });
        }

        testHyperConnectionResult = results.ToArray();
        return Ok();
    }

    // ---- VMs, snapshots, security groups --------------------------------------------------------------------

    public ReturnRecord StartVm(HypervisorConnection connection, string vmPath, char[] password) => Power(connection, vmPath, password, true);

    public ReturnRecord StopVm(HypervisorConnection connection, string vmPath, char[] password) => Power(connection, vmPath, password, false);

    private ReturnRecord Power(HypervisorConnection connection, string vmPath, char[] password, bool on)
    {
        var result = Item(connection, password, vmPath, out var node);
        if (!result.IsSuccess)
        {
            return result;
        }

        if (node.Type != NodeType.Vm)
        {
            return Fail("InvalidHypervisorItem");
        }

        node.PoweredOn = on;
        return Ok();
    }

    /// <summary>Snapshots a VM (or a snapshot): the new snapshot follows the VM's latest one, with the VM's configuration.</summary>
    public ReturnRecord NewVMSnapshot(out Guid operationId, HypervisorConnection connection, string vmPath, char[] password, string snapshotName, string snapshotDescription, Guid? loggingId)
    {
        operationId = Guid.Empty;
        var result = Item(connection, password, vmPath, out var node);
        if (!result.IsSuccess)
        {
            return result;
        }

        if (node.Type is not (NodeType.Vm or NodeType.Snapshot))
        {
            return Fail("SnapshotCreationNotSupported");
        }

        var vm = node;
        while (vm.Type != NodeType.Vm)
        {
            vm = vm.Parent;
        }

        if (vm.Descendants().Any(n => n.Type == NodeType.Snapshot && Same(n.Name, snapshotName)))
        {
            return Fail("SnapshotNameAlreadyInUse", snapshotName);
        }

        var parent = node;
        while (parent.Children.LastOrDefault(c => c.Type == NodeType.Snapshot) is { } latest)
        {
            parent = latest;
        }

        var snapshot = parent.AddChild(new HypNode(snapshotName, NodeType.Snapshot) { Description = snapshotDescription, CpuCount = vm.CpuCount, MemoryMB = vm.MemoryMB, DiskGB = vm.DiskGB });
        snapshot.Networks.AddRange(vm.Networks);
        operationId = Guid.NewGuid();
        State.Snapshots[operationId] = snapshot;
        return Ok();
    }

    public ReturnRecord GetSnapshotItem(out HypervisorObject snapshotItem, HypervisorConnection connection, Guid operationId, char[] password)
    {
        snapshotItem = null;
        var result = Reach(connection, password, out _);
        if (!result.IsSuccess)
        {
            return result;
        }

        if (!State.Snapshots.TryGetValue(operationId, out var snapshot))
        {
            return Fail("ObjectNotFound", "Snapshot", operationId.ToString());
        }

        snapshotItem = snapshot.ToObject();
        return Ok();
    }

    public ReturnRecord NewSecurityGroup(out HypervisorSecurityGroupObject securityGroup, HypervisorConnection hypervisorConnection, string name, string description, string vpcId, Guid? loggingId)
    {
        securityGroup = null;
        var result = Reach(hypervisorConnection, null, out var hypervisor);
        if (!result.IsSuccess)
        {
            return result;
        }

        var vpc = hypervisor.FindById(vpcId);
        if (vpc?.Type != NodeType.VirtualPrivateCloud)
        {
            return Fail("InvalidHypervisorItem");
        }

        if (vpc.Children.Any(c => c.Type == NodeType.SecurityGroup && Same(c.Name, name)))
        {
            return Fail("DuplicateChildObjectExists", name);
        }

        securityGroup = (HypervisorSecurityGroupObject)vpc.AddChild(new HypNode(name, NodeType.SecurityGroup) { Description = description }).ToObject();
        return Ok();
    }

    public ReturnRecord RemoveSecurityGroup(HypervisorConnection hypervisorConnection, string groupId, Guid? loggingId)
    {
        var result = Group(hypervisorConnection, groupId, out var group);
        if (!result.IsSuccess)
        {
            return result;
        }

        group.Remove();
        return Ok();
    }

    public ReturnRecord AuthorizeSecurityGroupIngress(HypervisorConnection hypervisorConnection, string groupId, HypervisorSecurityGroupRule rule, Guid? loggingId) => Rule(hypervisorConnection, groupId, rule, g => g.Ingress, true);

    public ReturnRecord AuthorizeSecurityGroupEgress(HypervisorConnection hypervisorConnection, string groupId, HypervisorSecurityGroupRule rule, Guid? loggingId) => Rule(hypervisorConnection, groupId, rule, g => g.Egress, true);

    public ReturnRecord RevokeSecurityGroupIngress(HypervisorConnection hypervisorConnection, string groupId, HypervisorSecurityGroupRule rule, Guid? loggingId) => Rule(hypervisorConnection, groupId, rule, g => g.Ingress, false);

    public ReturnRecord RevokeSecurityGroupEgress(HypervisorConnection hypervisorConnection, string groupId, HypervisorSecurityGroupRule rule, Guid? loggingId) => Rule(hypervisorConnection, groupId, rule, g => g.Egress, false);

    private ReturnRecord Group(HypervisorConnection connection, string groupId, out HypNode group)
    {
        group = null;
        var result = Reach(connection, null, out var hypervisor);
        if (!result.IsSuccess)
        {
            return result;
        }

        group = hypervisor.FindById(groupId);
        return group?.Type == NodeType.SecurityGroup ? Ok() : Fail("ObjectNotFound", "SecurityGroup", groupId);
    }

    private ReturnRecord Rule(HypervisorConnection connection, string groupId, HypervisorSecurityGroupRule rule, Func<HypNode, List<HypervisorSecurityGroupRule>> rules, bool grant)
    {
        var result = Group(connection, groupId, out var group);
        if (!result.IsSuccess)
        {
            return result;
        }

        var list = rules(group);
        var same = list.FirstOrDefault(r => Same(r.Protocol, rule.Protocol) && r.FromPort == rule.FromPort && r.ToPort == rule.ToPort
            && (r.GroupIds ?? Array.Empty<string>()).OrderBy(x => x).SequenceEqual((rule.GroupIds ?? Array.Empty<string>()).OrderBy(x => x))
            && (r.IPRanges ?? Array.Empty<string>()).OrderBy(x => x).SequenceEqual((rule.IPRanges ?? Array.Empty<string>()).OrderBy(x => x)));
        if (grant && same != null)
        {
            return Fail("DuplicateChildObjectExists", rule.Protocol);
        }

        if (!grant && same == null)
        {
            return Fail("ObjectToDeleteDoesNotExist", rule.Protocol);
        }

        if (grant)
        {
            list.Add(rule);
        }
        else
        {
            list.Remove(same);
        }

        return Ok();
    }

    // ---- hosting units ------------------------------------------------------------------------------------

    private HostingUnit Unit(string name, Guid id) =>
        Store.All<HostingUnit>().FirstOrDefault(u => id != Guid.Empty ? u.HostingUnitUid == id : Same(u.HostingUnitName, name));

    private ReturnRecord Found(HostingUnit found, out HostingUnit unit, string nameOrId)
    {
        unit = Completed(found);
        return found == null ? Fail("HostingUnitObjectNotFound", nameOrId) : Ok();
    }

    public ReturnRecord GetHostingUnitByName(out HostingUnit hostingUnit, string name) => Found(Unit(name, Guid.Empty), out hostingUnit, name);

    public ReturnRecord GetHostingUnitExtendedByName(out HostingUnit hostingUnit, string name) => GetHostingUnitByName(out hostingUnit, name);

    public ReturnRecord GetHostingUnitByUid(out HostingUnit hostingUnit, Guid id) => Found(Unit(null, id), out hostingUnit, id.ToString());

    public ReturnRecord GetHostingUnitExtendedByUid(out HostingUnit hostingUnit, Guid id) => GetHostingUnitByUid(out hostingUnit, id);

    public ReturnRecord GetAllHostingUnits(out HostingUnit[] hostingUnits)
    {
        hostingUnits = Store.All<HostingUnit>().Select(Completed).ToArray();
        return Ok();
    }

    public ReturnRecord GetAllHostingUnitsExtended(out HostingUnit[] hostingUnits) => GetAllHostingUnits(out hostingUnits);

    public ReturnRecord CheckHostingUnitHypervisorConnectionIsAvailable(string hostingUnitName, Guid hostingUnitId)
    {
        var unit = Unit(hostingUnitName, hostingUnitId);
        return unit == null ? Fail("HostingUnitObjectNotFound", string.IsNullOrEmpty(hostingUnitName) ? hostingUnitId.ToString() : hostingUnitName)
            : CheckHypervisorConnectionIsAvailable(null, unit.HypervisorConnection.HypervisorConnectionUid);
    }

    public ReturnRecord NewHostingUnitForConnectionName(out HostingUnit hostingUnit, string name, string connectionName, string rootPath, string[] networkPaths, bool vmTaggingEnabled, bool useLocalStorageCaching, string[] storagePaths, string[] pvdStoragePaths, Guid? loggingId) =>
        NewUnit(out hostingUnit, new NewHostingUnitParameters { Name = name, ConnectionName = connectionName, RootPath = rootPath, NetworkPaths = networkPaths, VmTaggingEnabled = vmTaggingEnabled, UseLocalStorageCaching = useLocalStorageCaching, StoragePaths = storagePaths, PvdStoragePaths = pvdStoragePaths });

    public ReturnRecord NewHostingUnitForConnectionId(out HostingUnit hostingUnit, string name, Guid connectionId, string rootPath, string[] networkPaths, bool vmTaggingEnabled, bool useLocalStorageCaching, string[] storagePaths, string[] pvdStoragePaths, Guid? loggingId) =>
        NewUnit(out hostingUnit, new NewHostingUnitParameters { Name = name, ConnectionId = connectionId, RootPath = rootPath, NetworkPaths = networkPaths, VmTaggingEnabled = vmTaggingEnabled, UseLocalStorageCaching = useLocalStorageCaching, StoragePaths = storagePaths, PvdStoragePaths = pvdStoragePaths });

    public ReturnRecord NewHostingUnitParameterized(out HostingUnit hostingUnit, NewHostingUnitParameters parameters, Guid? loggingId) => NewUnit(out hostingUnit, parameters);

    private ReturnRecord NewUnit(out HostingUnit created, NewHostingUnitParameters p)
    {
        created = null;
        if (Unit(p.Name, Guid.Empty) != null)
        {
            return Fail("HostingUnitDuplicateObjectExists", p.Name);
        }

        var connection = Connection(p.ConnectionName, p.ConnectionId);
        if (connection == null)
        {
            return Fail("HypervisorConnectionObjectNotFound", p.ConnectionName ?? p.ConnectionId.ToString());
        }

        var result = Item(connection, null, p.RootPath, out var root);
        if (!result.IsSuccess)
        {
            return result.ReturnValue == "InvalidHypervisorItemPath" ? Fail("HostingUnitRootPathInvalid", p.RootPath) : result;
        }

        var hypervisor = Inventory.Find(connection);
        var unit = new HostingUnit
        {
            HostingUnitUid = Guid.NewGuid(),
            HostingUnitName = p.Name,
            HypervisorConnection = connection,
            RootPath = root.Path,
            RootId = root.Id,
            VMTaggingEnabled = p.VmTaggingEnabled,
            UseLocalStorageCaching = p.UseLocalStorageCaching,
            CustomProperties = p.CustomProperties,
            MetadataMap = new Dictionary<string, string>(),
            PermittedNetworks = Array.Empty<Network>(),
            Storage = Array.Empty<Storage>(),
            PersonalvDiskStorage = Array.Empty<Storage>(),
            GpuType = Array.Empty<GpuType>(),
            AvailabilityZones = Array.Empty<AvailabilityZone>(),
            AdditionalStorage = Array.Empty<AdditionalStorage>(),
        };
        foreach (var path in p.NetworkPaths ?? Array.Empty<string>())
        {
            if (Resolve(hypervisor, unit, path, NodeType.Network) is not { } network)
            {
                return Fail("HostingUnitNetworkPathInvalid", path);
            }

            unit.PermittedNetworks = unit.PermittedNetworks.Append(new Network { NetworkId = network.Id, NetworkPath = network.Path }).ToArray();
        }

        foreach (var (paths, personal) in new[] { (p.StoragePaths, false), (p.PvdStoragePaths, true) })
        {
            foreach (var path in paths ?? Array.Empty<string>())
            {
                var added = AddStorage(hypervisor, unit, path, personal ? "PersonalvDiskStorage" : "OsDiskStorage");
                if (!added.IsSuccess)
                {
                    return added;
                }
            }
        }

        foreach (var path in p.AvailabilityZonePaths ?? Array.Empty<string>())
        {
            if (Resolve(hypervisor, unit, path, NodeType.AvailabilityZone) is not { } zone)
            {
                return Fail("InvalidHypervisorItemPath", path);
            }

            unit.AvailabilityZones = unit.AvailabilityZones.Append(new AvailabilityZone { AvailabilityZoneId = zone.Id, AvailabilityZonePath = zone.Path }).ToArray();
        }

        foreach (var storage in p.AdditionalStorage ?? Array.Empty<AdditionalStorage>())
        {
            foreach (var location in storage.StorageLocations ?? Array.Empty<Storage>())
            {
                var added = AddStorage(hypervisor, unit, location.StoragePath, storage.Name);
                if (!added.IsSuccess)
                {
                    return added;
                }
            }
        }

        SetNetworkPath(unit);
        Store.Rows(typeof(HostingUnit)).Add(unit);
        created = Completed(unit);
        return Ok();
    }

    /// <summary>The item of a kind at a hypervisor path, or at a path relative to the unit's root.</summary>
    private static HypNode Resolve(Hypervisor hypervisor, HostingUnit unit, string path, NodeType type, bool? isConnection = null)
    {
        var candidates = isConnection == true ? new[] { path } : isConnection == false ? new[] { unit.RootPath.TrimEnd('/') + "/" + path?.TrimStart('/') } : new[] { path, unit.RootPath.TrimEnd('/') + "/" + path?.TrimStart('/') };
        return candidates.Select(hypervisor.Find).FirstOrDefault(n => n?.Type == type);
    }

    private static void SetNetworkPath(HostingUnit unit)
    {
        unit.NetworkPath = unit.PermittedNetworks.FirstOrDefault()?.NetworkPath;
        unit.NetworkId = unit.PermittedNetworks.FirstOrDefault()?.NetworkId;
    }

    public ReturnRecord RenameHostingUnitById(out HostingUnit hostingUnit, Guid id, string newName, Guid? loggingId) => RenameUnit(out hostingUnit, null, id, newName);

    public ReturnRecord RenameHostingUnitByName(out HostingUnit hostingUnit, string name, string newName, Guid? loggingId) => RenameUnit(out hostingUnit, name, Guid.Empty, newName);

    private ReturnRecord RenameUnit(out HostingUnit renamed, string name, Guid id, string newName)
    {
        renamed = null;
        var unit = Unit(name, id);
        if (unit == null)
        {
            return Fail("HostingUnitObjectToUpdateDoesNotExist", name ?? id.ToString());
        }

        if (Store.All<HostingUnit>().Any(u => u != unit && Same(u.HostingUnitName, newName)))
        {
            return Fail("HostingUnitDuplicateObjectExists", newName);
        }

        unit.HostingUnitName = newName;
        renamed = Completed(unit);
        return Ok();
    }

    public ReturnRecord DeleteHostingUnitByName(string name, Guid? loggingId) => DeleteUnit(name, Guid.Empty);

    public ReturnRecord DeleteHostingUnitById(Guid id, Guid? loggingId) => DeleteUnit(null, id);

    private ReturnRecord DeleteUnit(string name, Guid id)
    {
        var unit = Unit(name, id);
        if (unit == null)
        {
            return Fail("HostingUnitObjectToDeleteDoesNotExist", name ?? id.ToString());
        }

        Store.Rows(typeof(HostingUnit)).Remove(unit);
        return Ok();
    }

    public ReturnRecord SetHostingUnitByName(out HostingUnit hostingUnit, string name, bool isNetworkPathSpecified, string[] networkPaths, bool isVmTaggingEnabledSpecified, bool vmTaggingEnabled, bool isUseLocalStorageCachingSpecified, bool useLocalStorageCaching, Guid? loggingId) =>
        SetUnit(out hostingUnit, name, Guid.Empty, new SetHostingUnitParameters { IsNetworkPathsSpecified = isNetworkPathSpecified, NetworkPaths = networkPaths, IsVmTaggingSpecified = isVmTaggingEnabledSpecified, VMTagging = vmTaggingEnabled, IsUseLocalStorageCachingSpecified = isUseLocalStorageCachingSpecified, UseLocalStorageCaching = useLocalStorageCaching });

    public ReturnRecord SetHostingUnitById(out HostingUnit hostingUnit, Guid id, bool isNetworkPathSpecified, string[] networkPaths, bool isVmTaggingEnabledSpecified, bool vmTaggingEnabled, bool isUseLocalStorageCachingSpecified, bool useLocalStorageCaching, Guid? loggingId) =>
        SetUnit(out hostingUnit, null, id, new SetHostingUnitParameters { IsNetworkPathsSpecified = isNetworkPathSpecified, NetworkPaths = networkPaths, IsVmTaggingSpecified = isVmTaggingEnabledSpecified, VMTagging = vmTaggingEnabled, IsUseLocalStorageCachingSpecified = isUseLocalStorageCachingSpecified, UseLocalStorageCaching = useLocalStorageCaching });

    public ReturnRecord SetHostingUnitByNameParameterized(out HostingUnit hostingUnit, string name, SetHostingUnitParameters parameters, Guid? loggingId) => SetUnit(out hostingUnit, name, Guid.Empty, parameters);

    public ReturnRecord SetHostingUnitByIdParameterized(out HostingUnit hostingUnit, Guid id, SetHostingUnitParameters parameters, Guid? loggingId) => SetUnit(out hostingUnit, null, id, parameters);

    private ReturnRecord SetUnit(out HostingUnit updated, string name, Guid id, SetHostingUnitParameters p)
    {
        updated = null;
        var unit = Unit(name, id);
        if (unit == null)
        {
            return Fail("HostingUnitObjectToUpdateDoesNotExist", name ?? id.ToString());
        }

        if (p.IsNetworkPathsSpecified)
        {
            var hypervisor = Inventory.Find(unit.HypervisorConnection);
            var networks = new List<Network>();
            foreach (var path in p.NetworkPaths ?? Array.Empty<string>())
            {
                if (hypervisor == null || Resolve(hypervisor, unit, path, NodeType.Network) is not { } network)
                {
                    return Fail("HostingUnitNetworkPathInvalid", path);
                }

                networks.Add(new Network { NetworkId = network.Id, NetworkPath = network.Path });
            }

            unit.PermittedNetworks = networks.ToArray();
            SetNetworkPath(unit);
        }

        unit.VMTaggingEnabled = p.IsVmTaggingSpecified ? p.VMTagging : unit.VMTaggingEnabled;
        unit.UseLocalStorageCaching = p.IsUseLocalStorageCachingSpecified ? p.UseLocalStorageCaching : unit.UseLocalStorageCaching;
        unit.CustomProperties = p.IsCustomPropertiesSpecified ? p.CustomProperties : unit.CustomProperties;
        updated = Completed(unit);
        return Ok();
    }

    // Storage: the typed calls name OS disk storage (NonPersonal) or personal vDisk storage (Personal); the tier
    // calls name the tier (OsDiskStorage/Storage, PersonalvDiskStorage, or another tier kept as additional storage).

    public ReturnRecord AddStorageToHostingUnitId(out HostingUnit hostingUnit, Guid hostingUnitId, string storagePath, StorageType storageType, bool isConnection, Guid? loggingId) => Storage(out hostingUnit, null, hostingUnitId, storagePath, Tier(storageType), isConnection, 'A');

    public ReturnRecord AddStorageToHostingUnitTierId(out HostingUnit hostingUnit, Guid hostingUnitId, string storagePath, string storageTier, bool isConnection, Guid? loggingId) => Storage(out hostingUnit, null, hostingUnitId, storagePath, storageTier, isConnection, 'A');

    public ReturnRecord AddStorageToHostingUnitName(out HostingUnit hostingUnit, string hostingUnitName, string storagePath, StorageType storageType, bool isConnection, Guid? loggingId) => Storage(out hostingUnit, hostingUnitName, Guid.Empty, storagePath, Tier(storageType), isConnection, 'A');

    public ReturnRecord AddStorageToHostingUnitTierName(out HostingUnit hostingUnit, string hostingUnitName, string storagePath, string storageTier, bool isConnection, Guid? loggingId) => Storage(out hostingUnit, hostingUnitName, Guid.Empty, storagePath, storageTier, isConnection, 'A');

    public ReturnRecord SetStorageForHostingUnitName(out HostingUnit hostingUnit, string hostingUnitName, string storagePath, StorageType storageType, bool superseded, bool isSupersededSet, Guid? loggingId) => Storage(out hostingUnit, hostingUnitName, Guid.Empty, storagePath, Tier(storageType), null, isSupersededSet ? (superseded ? 'S' : 's') : '-');

    public ReturnRecord SetStorageForHostingUnitId(out HostingUnit hostingUnit, Guid hostingUnitId, string storagePath, StorageType storageType, bool superseded, bool isSupersededSet, Guid? loggingId) => Storage(out hostingUnit, null, hostingUnitId, storagePath, Tier(storageType), null, isSupersededSet ? (superseded ? 'S' : 's') : '-');

    public ReturnRecord SetStorageForHostingUnitTierName(out HostingUnit hostingUnit, string hostingUnitName, string storagePath, string storageTier, bool superseded, bool isSupersededSet, Guid? loggingId) => Storage(out hostingUnit, hostingUnitName, Guid.Empty, storagePath, storageTier, null, isSupersededSet ? (superseded ? 'S' : 's') : '-');

    public ReturnRecord SetStorageForHostingUnitTierId(out HostingUnit hostingUnit, Guid hostingUnitId, string storagePath, string storageTier, bool superseded, bool isSupersededSet, Guid? loggingId) => Storage(out hostingUnit, null, hostingUnitId, storagePath, storageTier, null, isSupersededSet ? (superseded ? 'S' : 's') : '-');

    public ReturnRecord RemoveStorageForHostingUnitId(out HostingUnit hostingUnit, Guid hostingUnitId, string storagePath, StorageType storageType, bool isConnection, Guid? loggingId) => Storage(out hostingUnit, null, hostingUnitId, storagePath, Tier(storageType), isConnection, 'R');

    public ReturnRecord RemoveStorageForHostingUnitTierId(out HostingUnit hostingUnit, Guid hostingUnitId, string storagePath, string storageTier, bool isConnection, Guid? loggingId) => Storage(out hostingUnit, null, hostingUnitId, storagePath, storageTier, isConnection, 'R');

    public ReturnRecord RemoveStorageForHostingUnitName(out HostingUnit hostingUnit, string hostingUnitName, string storagePath, StorageType storageType, bool isConnection, Guid? loggingId) => Storage(out hostingUnit, hostingUnitName, Guid.Empty, storagePath, Tier(storageType), isConnection, 'R');

    public ReturnRecord RemoveStorageForHostingUnitTierName(out HostingUnit hostingUnit, string hostingUnitName, string storagePath, string storageTier, bool isConnection, Guid? loggingId) => Storage(out hostingUnit, hostingUnitName, Guid.Empty, storagePath, storageTier, isConnection, 'R');

    private static string Tier(StorageType type) => type == StorageType.Personal ? "PersonalvDiskStorage" : "OsDiskStorage";

    /// <summary>Adds (A), marks superseded or not (S/s, - leaves it) or removes (R) a storage of a tier of a hosting unit.</summary>
    private ReturnRecord Storage(out HostingUnit changed, string name, Guid id, string storagePath, string tier, bool? isConnection, char change)
    {
        changed = null;
        var unit = Unit(name, id);
        if (unit == null)
        {
            return Fail("HostingUnitObjectNotFound", name ?? id.ToString());
        }

        var hypervisor = Inventory.Find(unit.HypervisorConnection);
        if (change == 'A')
        {
            var added = AddStorage(hypervisor, unit, storagePath, tier, isConnection);
            if (!added.IsSuccess)
            {
                return added;
            }
        }
        else
        {
            var node = hypervisor == null ? null : Resolve(hypervisor, unit, storagePath, NodeType.Storage, isConnection);
            var path = node?.Path ?? storagePath;
            var list = StorageOf(unit, tier);
            var storage = list.FirstOrDefault(s => Same(s.StoragePath, path));
            if (storage == null)
            {
                return Fail(tier == "PersonalvDiskStorage" ? "HostingUnitPersonalvDiskStorageObjectToDeleteDoesNotExist" : "HostingUnitStorageObjectToDeleteDoesNotExist", storagePath);
            }

            if (change == 'R')
            {
                SetStorageOf(unit, tier, list.Where(s => s != storage).ToArray());
            }
            else if (change != '-')
            {
                storage.Superseded = change == 'S';
            }
        }

        changed = Completed(unit);
        return Ok();
    }

    private static ReturnRecord AddStorage(Hypervisor hypervisor, HostingUnit unit, string storagePath, string tier, bool? isConnection = null)
    {
        var node = hypervisor == null ? null : Resolve(hypervisor, unit, storagePath, NodeType.Storage, isConnection);
        if (node == null)
        {
            return Fail("HostingUnitStoragePathInvalid", storagePath);
        }

        var list = StorageOf(unit, tier);
        if (list.Any(s => Same(s.StoragePath, node.Path)))
        {
            return Fail(tier == "PersonalvDiskStorage" ? "HostingUnitPersonalvDiskStorageDuplicateObjectExists" : "HostingUnitStorageDuplicateObjectExists", storagePath);
        }

        SetStorageOf(unit, tier, list.Append(new Storage { StorageId = node.Id, StoragePath = node.Path }).ToArray());
        return Ok();
    }

    private static Storage[] StorageOf(HostingUnit unit, string tier) => tier switch
    {
        "OsDiskStorage" or "Storage" => unit.Storage ?? Array.Empty<Storage>(),
        "PersonalvDiskStorage" => unit.PersonalvDiskStorage ?? Array.Empty<Storage>(),
        _ => unit.AdditionalStorage?.FirstOrDefault(a => Same(a.Name, tier))?.StorageLocations ?? Array.Empty<Storage>(),
    };

    private static void SetStorageOf(HostingUnit unit, string tier, Storage[] storage)
    {
        switch (tier)
        {
            case "OsDiskStorage" or "Storage":
                unit.Storage = storage;
                break;
            case "PersonalvDiskStorage":
                unit.PersonalvDiskStorage = storage;
                break;
            default:
                var additional = (unit.AdditionalStorage ?? Array.Empty<AdditionalStorage>()).Where(a => !Same(a.Name, tier)).ToList();
                if (storage.Length > 0)
                {
                    additional.Add(new AdditionalStorage { Name = tier, Description = string.Empty, StorageLocations = storage });
                }

                unit.AdditionalStorage = additional.ToArray();
                break;
        }
    }

    public ReturnRecord AddNetworkToHostingUnitId(out HostingUnit hostingUnit, Guid hostingUnitId, string networkPath, bool isConnection, Guid? loggingId) => ChangeNetwork(out hostingUnit, null, hostingUnitId, networkPath, isConnection, true);

    public ReturnRecord AddNetworkToHostingUnitName(out HostingUnit hostingUnit, string hostingUnitName, string networkPath, bool isConnection, Guid? loggingId) => ChangeNetwork(out hostingUnit, hostingUnitName, Guid.Empty, networkPath, isConnection, true);

    public ReturnRecord RemoveNetworkForHostingUnitId(out HostingUnit hostingUnit, Guid hostingUnitId, string networkPath, bool isConnection, Guid? loggingId) => ChangeNetwork(out hostingUnit, null, hostingUnitId, networkPath, isConnection, false);

    public ReturnRecord RemoveNetworkForHostingUnitName(out HostingUnit hostingUnit, string hostingUnitName, string networkPath, bool isConnection, Guid? loggingId) => ChangeNetwork(out hostingUnit, hostingUnitName, Guid.Empty, networkPath, isConnection, false);

    private ReturnRecord ChangeNetwork(out HostingUnit changed, string name, Guid id, string networkPath, bool isConnection, bool add)
    {
        changed = null;
        var unit = Unit(name, id);
        if (unit == null)
        {
            return Fail("HostingUnitObjectNotFound", name ?? id.ToString());
        }

        var hypervisor = Inventory.Find(unit.HypervisorConnection);
        var node = hypervisor == null ? null : Resolve(hypervisor, unit, networkPath, NodeType.Network, isConnection);
        if (node == null && add)
        {
            return Fail("HostingUnitNetworkPathInvalid", networkPath);
        }

        var networks = unit.PermittedNetworks ?? Array.Empty<Network>();
        var present = networks.FirstOrDefault(n => Same(n.NetworkPath, node?.Path));
        if (add && present != null)
        {
            return Fail("HostingUnitDuplicateChildNetworkObjectExists", networkPath);
        }

        if (!add && present == null)
        {
            return Fail("ObjectToDeleteDoesNotExist", networkPath);
        }

        unit.PermittedNetworks = add ? networks.Append(new Network { NetworkId = node.Id, NetworkPath = node.Path }).ToArray() : networks.Where(n => n != present).ToArray();
        SetNetworkPath(unit);
        changed = Completed(unit);
        return Ok();
    }

    // ---- metadata: the objects are named by uid (an empty uid names none) and/or by name --------------------

    public ReturnRecord SetHypHostingUnitMetadata(out Dictionary<string, string> results, Guid[] objectIds, string objectName, Dictionary<string, string> properties, bool allowUpdate, Guid? loggingId) =>
        Metadata(out results, "HostingUnit", (objectIds ?? Array.Empty<Guid>()).Select(id => (object)Unit(null, id)), objectName == null ? null : Unit(objectName, Guid.Empty), objectIds, objectName, properties, allowUpdate, true);

    public ReturnRecord RemoveHypHostingUnitMetadata(Guid[] objectIds, string objectName, Dictionary<string, string> properties, Guid? loggingId) =>
        Metadata(out _, "HostingUnit", (objectIds ?? Array.Empty<Guid>()).Select(id => (object)Unit(null, id)), objectName == null ? null : Unit(objectName, Guid.Empty), objectIds, objectName, properties, true, false);

    public ReturnRecord SetHypHypervisorConnectionMetadata(out Dictionary<string, string> results, Guid[] objectIds, string objectName, Dictionary<string, string> properties, bool allowUpdate, Guid? loggingId) =>
        Metadata(out results, "HypervisorConnection", (objectIds ?? Array.Empty<Guid>()).Select(id => (object)Connection(null, id)), objectName == null ? null : Connection(objectName, Guid.Empty), objectIds, objectName, properties, allowUpdate, true);

    public ReturnRecord RemoveHypHypervisorConnectionMetadata(Guid[] objectIds, string objectName, Dictionary<string, string> properties, Guid? loggingId) =>
        Metadata(out _, "HypervisorConnection", (objectIds ?? Array.Empty<Guid>()).Select(id => (object)Connection(null, id)), objectName == null ? null : Connection(objectName, Guid.Empty), objectIds, objectName, properties, true, false);

    /// <summary>Sets (a taken name only with allowUpdate) or removes name/value pairs in the objects' MetadataMap.</summary>
    private static ReturnRecord Metadata(out Dictionary<string, string> results, string kind, IEnumerable<object> byId, object byName, Guid[] ids, string name, Dictionary<string, string> properties, bool allowUpdate, bool set)
    {
        results = null;
        var nonEmpty = (ids ?? Array.Empty<Guid>()).Where(id => id != Guid.Empty).ToList();
        var rows = byId.Where((_, i) => ids[i] != Guid.Empty).ToList();
        if (!string.IsNullOrEmpty(name))
        {
            rows.Add(byName);
        }

        if (rows.Count == 0 || rows.Contains(null))
        {
            return Fail(kind + "ObjectNotFound", string.IsNullOrEmpty(name) ? string.Join(",", nonEmpty) : name);
        }

        var maps = rows.Select(r => (Row: r, Map: (Dictionary<string, string>)r.GetType().GetProperty("MetadataMap").GetValue(r) ?? new Dictionary<string, string>())).ToList();
        foreach (var (key, _) in properties ?? new Dictionary<string, string>())
        {
            if (set && !allowUpdate && maps.Any(m => m.Map.ContainsKey(key)))
            {
                return Fail(kind + "MetadataDuplicateObjectExists", key);
            }

            if (!set && maps.Any(m => !m.Map.ContainsKey(key)))
            {
                return Fail(kind + "MetadataObjectToDeleteDoesNotExist", key);
            }
        }

        foreach (var (row, map) in maps)
        {
            foreach (var (key, value) in properties ?? new Dictionary<string, string>())
            {
                if (set)
                {
                    map[key] = value;
                }
                else
                {
                    map.Remove(key);
                }
            }

            row.GetType().GetProperty("MetadataMap").SetValue(row, map);
        }

        results = set ? new Dictionary<string, string>(properties ?? new Dictionary<string, string>()) : null;
        return Ok();
    }

    // ---- PVS ----------------------------------------------------------------------------------------------

    private PvsSite Site(Guid siteId) => Store.All<PvsSite>().FirstOrDefault(s => s.SiteId == siteId);

    public ReturnRecord RegisterPvsSite(Guid siteId, string siteName, Guid farmId, string farmName, Guid resourceLocation)
    {
        var site = Site(siteId);
        if (site == null)
        {
            Store.Rows(typeof(PvsSite)).Add(site = new PvsSite { SiteId = siteId });
            State.PvsSiteKeys[siteId] = RSA.Create(2048);
        }

        site.SiteName = siteName;
        site.FarmId = farmId;
        site.FarmName = farmName;
        site.ResourceLocation = resourceLocation;
        site.LastUpdated = DateTime.UtcNow;
        return Ok();
    }

    public ReturnRecord UnregisterPvsSite(Guid siteId)
    {
        var site = Site(siteId);
        if (site == null)
        {
            return Fail("ObjectToDeleteDoesNotExist", siteId.ToString());
        }

        Store.Rows(typeof(PvsSite)).Remove(site);
        Store.Rows(typeof(PvsServer)).RemoveAll(s => ((PvsServer)s).SiteId == siteId);
        State.PvsSiteKeys.Remove(siteId);
        return Ok();
    }

    /// <summary>Registers (or updates) a PVS server and its site; answers the controller's site id and the PVS site's public key.</summary>
    public ReturnRecord RegisterPvsServer(out Guid cvadSiteId, out string publicKey, Guid siteId, string siteName, Guid farmId, string farmName, Guid serverId, string serverName, string serverAddress, string sslthumbprint)
    {
        RegisterPvsSite(siteId, siteName, farmId, farmName, Site(siteId)?.ResourceLocation ?? Guid.Empty);
        var server = Store.All<PvsServer>().FirstOrDefault(s => s.ServerId == serverId);
        if (server == null)
        {
            Store.Rows(typeof(PvsServer)).Add(server = new PvsServer { ServerId = serverId });
        }

        server.SiteId = siteId;
        server.ServerName = serverName;
        server.ServerAddress = serverAddress;
        server.SSLThumbprint = sslthumbprint;
        server.IP = System.Net.IPAddress.TryParse(Hypervisor.HostName(serverAddress), out var ip) ? ip.ToString() : null;
        cvadSiteId = State.SiteId;
        publicKey = PublicKey(siteId);
        return Ok();
    }

    public ReturnRecord UnregisterPvsServer(Guid serverId)
    {
        var server = Store.All<PvsServer>().FirstOrDefault(s => s.ServerId == serverId);
        if (server == null)
        {
            return Fail("ObjectToDeleteDoesNotExist", serverId.ToString());
        }

        Store.Rows(typeof(PvsServer)).Remove(server);
        return Ok();
    }

    private string PublicKey(Guid siteId) => State.PvsSiteKeys.TryGetValue(siteId, out var key) ? key.ExportSubjectPublicKeyInfoPem() : null;

    public ReturnRecord GetPublicKeyByPvsSiteId(out string publicKey, Guid siteId)
    {
        publicKey = PublicKey(siteId);
        return publicKey == null ? Fail("ObjectNotFound", "PvsSite", siteId.ToString()) : Ok();
    }

    /// <summary>The stores of the registered PVS sites (of a farm, or one site).</summary>
    public ReturnRecord GetPvsStore(out PvsStore[] stores, Guid? farmId, Guid? siteId)
    {
        stores = null;
        var sites = Store.All<PvsSite>().Where(s => (farmId == null || s.FarmId == farmId) && (siteId == null || s.SiteId == siteId)).ToList();
        if (sites.Count == 0)
        {
            return Fail("ObjectNotFound", "PvsSite", (siteId ?? farmId ?? Guid.Empty).ToString());
        }

        stores = sites.SelectMany(PvsInventory.Stores).ToArray();
        return Ok();
    }

    public ReturnRecord GetPvsDiskInfo(out PvsDiskInfo[] diskInfoList, Guid? farmId, Guid? siteId, Guid? storeId, Guid? diskLocatorId)
    {
        diskInfoList = null;
        var result = GetPvsStore(out var stores, farmId, siteId);
        if (result.IsSuccess)
        {
            diskInfoList = stores.SelectMany(s => PvsInventory.Disks(Site(s.SiteId.Value), s))
                .Where(d => (storeId == null || d.StoreId == storeId) && (diskLocatorId == null || d.DiskLocatorId == diskLocatorId)).ToArray();
        }

        return result;
    }

    /// <summary>A device collection name is available in a registered site when no collection of the site has it.</summary>
    public ReturnRecord TestPvsCollectionNameAvailable(out bool isAvailable, Guid siteId, string collectionName)
    {
        isAvailable = false;
        if (Site(siteId) == null)
        {
            return Fail("ObjectNotFound", "PvsSite", siteId.ToString());
        }

        isAvailable = !PvsInventory.Collections(Site(siteId)).Contains(collectionName, StringComparer.OrdinalIgnoreCase);
        return Ok();
    }

    // ---- volume service configurations -----------------------------------------------------------------------

    public ReturnRecord SetVolumeServiceConfigurationPackageUriByNameAndType(out VolumeServiceConfiguration updatedConfiguration, string volumeServiceConfigurationName, string connectionType, Uri volumeWorkerPackageUri) =>
        SetVolume(out updatedConfiguration, volumeServiceConfigurationName, connectionType, v => v.VolumeWorkerPackageUri = volumeWorkerPackageUri);

    public ReturnRecord SetVolumeServiceConfigurationTemplateIdByNameAndType(out VolumeServiceConfiguration updatedConfiguration, string volumeServiceConfigurationName, string connectionType, string regionName, string templateId) =>
        SetVolume(out updatedConfiguration, volumeServiceConfigurationName, connectionType, v => (v.BaseLinuxTemplateId ??= new Dictionary<string, string>())[regionName] = templateId);

    private ReturnRecord SetVolume(out VolumeServiceConfiguration updated, string name, string connectionType, Action<VolumeServiceConfiguration> change)
    {
        updated = Store.All<VolumeServiceConfiguration>().FirstOrDefault(v => Same(v.VolumeServiceConfigurationName, name) && Same(v.ConnectionType, connectionType));
        if (updated == null)
        {
            return Fail("VolumeServiceConfigurationObjectToUpdateDoesNotExist", name + " (" + connectionType + ")");
        }

        change(updated);
        return Ok();
    }
}
