// Stand-in for the controller services (not in the repo): the Configuration service the Config snap-in (018)
// calls at Obrotro/ConfigurationContract/v2 (V1 fallback Obrotro/ConfigurationService). Zones, edge servers,
// connector appliances, service groups and services (machines) are stored kinds; the site, the feature table and
// the service-instance registry are kept in ConfigState. Every answer is computed from what callers sent.
// The real service's rules are not in the repo; the stand-in keeps these plain ones:
// - the first zone created becomes the site's primary zone; the primary zone, and a zone that holds edge
//   servers, services or appliances, is in use and is not removed;
// - the services of Get/Set-ConfigService are the machines named by the addresses of registered service
//   instances (one per host); a machine first seen is placed in the primary zone;
// - a machine announces a connector appliance by registering a service instance of service type
//   "ConnectorAppliance" (name and address from the instance's host, Uuid the instance's uid);
// - the feature table is XML: <FeatureTable><Product Code=".." Name=".."><Version>..</Version>
//   <LicensingModel>..</LicensingModel><Edition Code=".."><Feature>..</Feature></Edition></Product></FeatureTable>,
//   and the enabled features are those of the site's product and edition.
using System.Runtime.Serialization;
using System.Xml;
using System.Xml.Linq;
using ControllerStandIn.Engine;
using Obrotro.Configuration.Sdk;
using Obrotro.Fma.Sdk.CommonCmdlets;

namespace ControllerStandIn.Config;

public static class ConfigService
{
    /// <summary>The Configuration service, ready to be listed in <see cref="Contracts.Services"/>.</summary>
    public static ServedService Create()
    {
        EmptyEnvelope.Register();
        return new ServedService("Config", typeof(ConfigurationStatus),
                "ControllerVersioning", "ExportFeatureTable", "LicenseServerUri", "BurnInDateAsString", "ZonesSupport",
                "ZoneExternalUidSupport", "FeatureToggle", "ZoneInformationRefresh", "MultiTenantSupport")
            .At<IConfigurationContract>("Obrotro/ConfigurationContract/v2")
            .At<Obrotro.Configuration.Sdk.V1.IConfigurationService>("Obrotro/ConfigurationService")
            .Kind<Zone>("Zone", "Uid", "Name")
            .Kind<EdgeServer>("EdgeServer", "Uid", "Name")
            .Kind<ConnectorAppliance>("ConnectorAppliance", "Uid", "Name")
            .Kind<ServiceGroup>()
            .View("RegisteredServiceInstance", s => ConfigState.Of(s).Registry.Select(Fill))
            .Kind<ZonedService>("Service", "Uid", "MachineName")
            .Complete<Zone>((s, z) =>
            {
                var services = s.All<ZonedService>().Where(m => m.ZoneUid == z.Uid).ToList();
                z.ControllerNames = services.Select(m => m.MachineName).ToArray();
                z.ControllerSids = services.Select(m => m.SID).Where(sid => sid != null).ToArray();
                z.HasValidEdgeServers = s.All<EdgeServer>().Any(e => e.ZoneUid == z.Uid);
                z.IsPrimary = z.Uid == ConfigState.Of(s).Site.PrimaryZoneUid;
            })
            .Complete<ZonedService>((s, m) => m.ZoneName = s.All<Zone>().FirstOrDefault(z => z.Uid == m.ZoneUid)?.Name)
            .Complete<EdgeServer>((s, e) => e.ZoneName = s.All<Zone>().FirstOrDefault(z => z.Uid == e.ZoneUid)?.Name)
            .Complete<ConnectorAppliance>((s, a) => a.ZoneName = s.All<Zone>().FirstOrDefault(z => z.Uid == a.ZoneUid)?.Name)
            .Complete<ServiceGroup>((s, g) => g.Metadata = ToMetadata(g.MetadataMap))
            .Handler(e => new ConfigHandler(e));
    }

    internal static ServiceInstance Fill(ServiceInstance instance)
    {
        instance.Metadata = ToMetadata(instance.MetadataMap);
        return instance;
    }

    private static Metadata[] ToMetadata(Dictionary<string, string> map) =>
        (map ?? new Dictionary<string, string>()).Select(kv => new Metadata { Property = kv.Key, Value = kv.Value }).ToArray();
}

/// <summary>The Configuration service's state beside the stored kinds.</summary>
internal sealed class ConfigState
{
    public Site Site { get; } = new() { SiteGuid = Guid.NewGuid(), MetadataMap = new Dictionary<string, string>() };

    public string FeatureTable { get; set; }

    public List<ServiceInstance> Registry { get; } = new();

    public DateTime LastChange { get; set; } = DateTime.UtcNow;

    public static ConfigState Of(Store store)
    {
        var settings = store.SettingsOf("Config");
        if (!settings.TryGetValue(nameof(ConfigState), out var state))
        {
            settings[nameof(ConfigState)] = state = new ConfigState();
        }

        return (ConfigState)state;
    }

    public static string Host(string address) =>
        Uri.TryCreate(address, UriKind.Absolute, out var uri) ? uri.Host : address;

    /// <summary>The feature table's products (null when none was imported).</summary>
    public IEnumerable<XElement> Products => FeatureTable == null ? null : XDocument.Parse(FeatureTable).Root.Elements("Product");
}

/// <summary>The operations of IConfigurationContract that mean more than the generic engine does.</summary>
public sealed class ConfigHandler
{
    private readonly ServiceEngine engine;

    public ConfigHandler(ServiceEngine engine) => this.engine = engine;

    private Store Store => engine.Store;

    private ConfigState State => ConfigState.Of(Store);

    private static ReturnRecord Ok => ReturnRecord.CreateRecord(ReturnCode.Success);

    private static ReturnRecord Fail(Enum code, params string[] items) => Records.Of(code, items);

    private ReturnRecord Changed()
    {
        State.LastChange = DateTime.UtcNow;
        return Ok;
    }

    // ---- Zones, edge servers, connector appliances ----

    public ReturnRecord NewConfigZone(out Zone newObject, Dictionary<string, object> values, Guid? loggingId)
    {
        newObject = null;
        var name = values.GetValueOrDefault("Name") as string;
        if (Store.All<Zone>().Any(z => string.Equals(z.Name, name, StringComparison.OrdinalIgnoreCase)))
        {
            return Fail(ReturnCode.DuplicateObject, name);
        }

        var zone = new Zone(Guid.NewGuid()) { MetadataMap = new Dictionary<string, string>() };
        Shape.Apply(zone, values, Store);
        zone.LastStateChangeTimeInUtc = DateTime.UtcNow;
        Store.Rows(typeof(Zone)).Add(zone);
        if (State.Site.PrimaryZoneUid == Guid.Empty)
        {
            // The first zone is the primary zone; machines and appliances known before it are placed in it.
            MoveZone(Guid.Empty, zone.Uid);
        }

        newObject = (Zone)engine.Completed(zone);
        return Changed();
    }

    public ReturnRecord SetConfigZone(out Zone[] newObjects, SdkObjectReference[] objects, Dictionary<string, object> values, bool passThru, Guid? loggingId)
    {
        newObjects = null;
        var (zones, missing) = Resolve<Zone>(objects, z => z.Uid, z => z.Name);
        if (missing != null)
        {
            return Fail(ConfigurationStatus.ZoneNotFound, missing);
        }

        if (values.GetValueOrDefault("Name") is string name && Store.All<Zone>().Any(z => !zones.Contains(z) && string.Equals(z.Name, name, StringComparison.OrdinalIgnoreCase)))
        {
            return Fail(ReturnCode.DuplicateObject, name);
        }

        if (values.GetValueOrDefault("NewUid") is Guid newUid)
        {
            if (zones.Count != 1 || Store.All<Zone>().Any(z => z.Uid == newUid))
            {
                return Fail(ConfigurationStatus.ZoneUidAlreadyInUse, newUid.ToString());
            }

            MoveZone(zones[0].Uid, newUid);
            zones[0].Uid = newUid;
        }

        foreach (var zone in zones)
        {
            Shape.Apply(zone, values, Store, Shape.Property(typeof(Zone), "Uid"));
            zone.LastStateChangeTimeInUtc = DateTime.UtcNow;
        }

        newObjects = passThru ? zones.Select(z => (Zone)engine.Completed(z)).ToArray() : null;
        return Changed();
    }

    public ReturnRecord RemoveConfigZone(SdkObjectReference[] objects, Guid? loggingId)
    {
        var (zones, missing) = Resolve<Zone>(objects, z => z.Uid, z => z.Name);
        if (missing != null)
        {
            return Fail(ConfigurationStatus.ZoneNotFound, missing);
        }

        var inUse = zones.FirstOrDefault(z => z.Uid == State.Site.PrimaryZoneUid
            || Store.All<EdgeServer>().Any(e => e.ZoneUid == z.Uid)
            || Store.All<ConnectorAppliance>().Any(a => a.ZoneUid == z.Uid)
            || Store.All<ZonedService>().Any(m => m.ZoneUid == z.Uid));
        if (inUse != null)
        {
            return Fail(ConfigurationStatus.ZoneInUse, inUse.Name);
        }

        zones.ForEach(z => Store.Rows(typeof(Zone)).Remove(z));
        return Changed();
    }

    public ReturnRecord NewConfigEdgeServer(out EdgeServer newObject, Dictionary<string, object> values, Guid? loggingId)
    {
        newObject = null;
        var name = values.GetValueOrDefault("Name") as string;
        if (Store.All<EdgeServer>().Any(e => string.Equals(e.Name, name, StringComparison.OrdinalIgnoreCase)))
        {
            return Fail(ReturnCode.DuplicateObject, name);
        }

        var zoneUid = values.GetValueOrDefault("ZoneUid") is Guid given && given != Guid.Empty ? given : State.Site.PrimaryZoneUid;
        if (!Store.All<Zone>().Any(z => z.Uid == zoneUid))
        {
            return Fail(ConfigurationStatus.ZoneNotFound, zoneUid.ToString());
        }

        var server = new EdgeServer(Guid.NewGuid()) { MetadataMap = new Dictionary<string, string>() };
        Shape.Apply(server, values, Store);
        server.ZoneUid = zoneUid;
        server.LastStateChangeTimeInUtc = DateTime.UtcNow;
        Store.Rows(typeof(EdgeServer)).Add(server);
        newObject = (EdgeServer)engine.Completed(server);
        return Changed();
    }

    public ReturnRecord SetConfigEdgeServer(out EdgeServer[] newObjects, SdkObjectReference[] objects, Dictionary<string, object> values, bool passThru, Guid? loggingId) =>
        SetMachines(out newObjects, objects, values, passThru, e => e.Uid, e => e.Name);

    public ReturnRecord RemoveConfigEdgeServer(SdkObjectReference[] objects, Guid? loggingId)
    {
        var (servers, missing) = Resolve<EdgeServer>(objects, e => e.Uid, e => e.Name);
        if (missing != null)
        {
            return Fail(ReturnCode.ObjectNotFound, missing);
        }

        servers.ForEach(e => Store.Rows(typeof(EdgeServer)).Remove(e));
        return Changed();
    }

    /// <summary>Reset-ConfigEdgeServerList: the list of edge servers starts again empty.</summary>
    public ReturnRecord ResetEdgeServers()
    {
        Store.Rows(typeof(EdgeServer)).Clear();
        return Changed();
    }

    public ReturnRecord SetConfigConnectorAppliance(out ConnectorAppliance[] newObjects, SdkObjectReference[] objects, Dictionary<string, object> values, bool passThru, Guid? loggingId) =>
        SetMachines(out newObjects, objects, values, passThru, a => a.Uid, a => a.Name);

    /// <summary>Set-ConfigEdgeServer and Set-ConfigConnectorAppliance: new values, a new name, a move to another zone.</summary>
    private ReturnRecord SetMachines<T>(out T[] newObjects, SdkObjectReference[] objects, Dictionary<string, object> values, bool passThru, Func<T, object> uid, Func<T, string> name)
    {
        newObjects = null;
        var (rows, missing) = Resolve(objects, uid, name);
        if (missing != null)
        {
            return Fail(ReturnCode.ObjectNotFound, missing);
        }

        if (values.GetValueOrDefault("Name") is string newName && Store.All<T>().Any(r => !rows.Contains(r) && string.Equals(name(r), newName, StringComparison.OrdinalIgnoreCase)))
        {
            return Fail(ReturnCode.DuplicateObject, newName);
        }

        if (values.GetValueOrDefault("ZoneUid") is Guid zoneUid && !Store.All<Zone>().Any(z => z.Uid == zoneUid))
        {
            return Fail(ConfigurationStatus.ZoneNotFound, zoneUid.ToString());
        }

        foreach (var row in rows)
        {
            Shape.Apply(row, values, Store, Shape.Property(typeof(T), "Uid"));
            Shape.Property(typeof(T), "LastStateChangeTimeInUtc")?.SetValue(row, DateTime.UtcNow);
        }

        newObjects = passThru ? rows.Select(r => (T)engine.Completed(r)).ToArray() : null;
        return Changed();
    }

    /// <summary>The stored objects the references name (by unique id, else name); the first that names none is missing.</summary>
    private (List<T> Rows, string Missing) Resolve<T>(SdkObjectReference[] objects, Func<T, object> uid, Func<T, string> name)
    {
        var rows = new List<T>();
        foreach (var reference in objects ?? Array.Empty<SdkObjectReference>())
        {
            var row = Store.All<T>().FirstOrDefault(r => reference.UniqueId != null
                ? string.Equals(uid(r).ToString(), reference.UniqueId.ToString(), StringComparison.OrdinalIgnoreCase)
                : string.Equals(name(r), reference.Name, StringComparison.OrdinalIgnoreCase));
            if (row == null)
            {
                return (null, reference.UniqueId?.ToString() ?? reference.Name);
            }

            if (!rows.Contains(row))
            {
                rows.Add(row);
            }
        }

        return (rows, null);
    }

    /// <summary>A zone's new uid: everything placed in it follows.</summary>
    private void MoveZone(Guid from, Guid to)
    {
        Store.All<EdgeServer>().Where(e => e.ZoneUid == from).ToList().ForEach(e => e.ZoneUid = to);
        Store.All<ConnectorAppliance>().Where(a => a.ZoneUid == from).ToList().ForEach(a => a.ZoneUid = to);
        Store.All<ZonedService>().Where(m => m.ZoneUid == from).ToList().ForEach(m => m.ZoneUid = to);

        if (State.Site.PrimaryZoneUid == from)
        {
            State.Site.PrimaryZoneUid = to;
        }
    }

    // ---- Services (machines) placed in zones ----

    public ReturnRecord SetConfigService(SdkObjectReference[] services, SdkObjectReference zone, Guid? loggingId)
    {
        var (zones, missingZone) = Resolve<Zone>(new[] { zone }, z => z.Uid, z => z.Name);
        if (missingZone != null)
        {
            return Fail(ConfigurationStatus.ZoneNotFound, missingZone);
        }

        var unresolved = (services ?? Array.Empty<SdkObjectReference>()).Select(r => Resolve<ZonedService>(new[] { r }, m => m.Uid, m => m.MachineName).Missing).Where(m => m != null).ToArray();
        if (unresolved.Length > 0)
        {
            return Fail(ConfigurationStatus.ServiceNotFound, unresolved);
        }

        var (machines, _) = Resolve<ZonedService>(services, m => m.Uid, m => m.MachineName);
        machines.ForEach(m => m.ZoneUid = zones[0].Uid);
        return Changed();
    }

    // ---- Site, feature table, local data ----

    public ReturnRecord GetSite(out Site site)
    {
        site = CompletedSite();
        return Ok;
    }

    public ReturnRecord SetSite(out Site site, Dictionary<string, object> setProperties, Guid? loggingId)
    {
        site = null;
        var values = new Dictionary<string, object>(setProperties ?? new Dictionary<string, object>(), StringComparer.OrdinalIgnoreCase);
        if (values.TryGetValue("PrimaryZoneName", out var zoneName) || values.TryGetValue("PrimaryZoneUid", out _))
        {
            if (zoneName is string text ? text.Length == 0 : values["PrimaryZoneUid"] is Guid g && g == Guid.Empty)
            {
                return Fail(ConfigurationStatus.PrimaryZoneCannotBeEmpty);
            }

            var zone = Store.All<Zone>().FirstOrDefault(z => zoneName is string n ? string.Equals(z.Name, n, StringComparison.OrdinalIgnoreCase) : Equals(z.Uid, values["PrimaryZoneUid"]));
            if (zone == null)
            {
                return Fail(ConfigurationStatus.ZoneNotFound, (zoneName ?? values["PrimaryZoneUid"]).ToString());
            }

            values["PrimaryZoneUid"] = zone.Uid;
            values.Remove("PrimaryZoneName");
        }

        var product = State.Products?.FirstOrDefault(p => (string)p.Attribute("Code") == (values.GetValueOrDefault("ProductCode") as string ?? State.Site.ProductCode));
        var checks = new (string Key, string Element, ConfigurationStatus Code)[]
        {
            ("ProductCode", null, ConfigurationStatus.InvalidProductCode),
            ("ProductEdition", "Edition", ConfigurationStatus.InvalidProductEdition),
            ("ProductVersion", "Version", ConfigurationStatus.InvalidProductVersion),
            ("LicensingModel", "LicensingModel", ConfigurationStatus.InvalidLicensingModel),
        };
        foreach (var (key, element, code) in checks.Where(c => values.ContainsKey(c.Key)))
        {
            if (State.Products == null)
            {
                return Fail(ConfigurationStatus.FeatureTableNotSet);
            }

            var given = values[key] as string;
            var known = element == null ? product != null : product?.Elements(element).Any(e => ((string)e.Attribute("Code") ?? e.Value) == given) == true;
            if (!known)
            {
                return Fail(code, given);
            }
        }

        Shape.Apply(State.Site, values, Store, Shape.Property(typeof(Site), "SiteGuid"), Shape.Property(typeof(Site), "MetadataMap"));
        site = CompletedSite();
        return Changed();
    }

    private Site CompletedSite()
    {
        State.Site.PrimaryZoneName = Store.All<Zone>().FirstOrDefault(z => z.Uid == State.Site.PrimaryZoneUid)?.Name;
        return State.Site;
    }

    public ReturnRecord Import(string content, Guid? loggingId)
    {
        XDocument table;
        try
        {
            table = XDocument.Parse(content ?? string.Empty);
        }
        catch (XmlException e)
        {
            return Fail(ConfigurationStatus.InvalidXml, e.Message);
        }

        if (table.Root?.Name != "FeatureTable" || table.Root.Elements("Product").Any(p => p.Attribute("Code") == null))
        {
            return Fail(ConfigurationStatus.InvalidFeatureTable);
        }

        State.FeatureTable = content;
        return Changed();
    }

    public ReturnRecord Export(out string content)
    {
        content = State.FeatureTable;
        return content == null ? Fail(ConfigurationStatus.FeatureTableNotSet) : Ok;
    }

    public ReturnRecord GetProduct(out Dictionary<string, object>[] products)
    {
        products = State.Products?.Select(p => p.Attributes().ToDictionary(a => a.Name.LocalName, a => (object)a.Value)).ToArray();
        return products == null ? Fail(ConfigurationStatus.FeatureTableNotSet) : Ok;
    }

    public ReturnRecord GetProductFeature(out string[] productFeatures, string productCode) =>
        ProductList(out productFeatures, productCode, p => p.Elements("Edition").Elements("Feature").Select(f => f.Value));

    public ReturnRecord GetProductEdition(out string[] productEditions, string productCode) =>
        ProductList(out productEditions, productCode, p => p.Elements("Edition").Select(e => (string)e.Attribute("Code")));

    public ReturnRecord GetProductVersion(out string[] productVersions, string productCode) =>
        ProductList(out productVersions, productCode, p => p.Elements("Version").Select(v => v.Value));

    public ReturnRecord GetLicensingModel(out string[] licensingModels, string productCode) =>
        ProductList(out licensingModels, productCode, p => p.Elements("LicensingModel").Select(m => m.Value));

    private ReturnRecord ProductList(out string[] list, string productCode, Func<XElement, IEnumerable<string>> select)
    {
        list = null;
        if (State.Products == null)
        {
            return Fail(ConfigurationStatus.FeatureTableNotSet);
        }

        var product = State.Products.FirstOrDefault(p => string.Equals((string)p.Attribute("Code"), productCode, StringComparison.OrdinalIgnoreCase));
        if (product == null)
        {
            return Fail(ConfigurationStatus.InvalidProductCode, productCode);
        }

        list = select(product).Distinct().ToArray();
        return Ok;
    }

    /// <summary>The features of the site's product and edition.</summary>
    public ReturnRecord GetEnabledFeature(out string[] enabledFeatures)
    {
        enabledFeatures = null;
        if (State.Products == null)
        {
            return Fail(ConfigurationStatus.FeatureTableNotSet);
        }

        enabledFeatures = State.Products.Where(p => (string)p.Attribute("Code") == State.Site.ProductCode)
            .Elements("Edition").Where(e => (string)e.Attribute("Code") == State.Site.ProductEdition)
            .Elements("Feature").Select(f => f.Value).Distinct().ToArray();
        return Ok;
    }

    /// <summary>The enabled features are always those the feature table gives the site's product and edition.</summary>
    public ReturnRecord ResetEnabledFeatures() => State.Products == null ? Fail(ConfigurationStatus.FeatureTableNotSet) : Ok;

    public ReturnRecord GetLocalData(out LocalData localData)
    {
        localData = null;
        if (!Version.TryParse(State.Site.ProductVersion, out var version))
        {
            return Fail(ConfigurationStatus.InvalidControllerProductVersion, State.Site.ProductVersion ?? string.Empty);
        }

        localData = new LocalData { ControllerProductVersion = version };
        return Ok;
    }

    // ---- Service-instance registry and service groups ----

    public ReturnRecord NewServiceInstance(out ServiceInstance serviceInstanceObject, Guid serviceGroupUid, string serviceGroupName, string serviceType, string address, string binding, int version, string serviceAccount, string serviceAccountSid, string interfaceType, Guid? loggingId)
    {
        serviceInstanceObject = null;
        var group = Store.All<ServiceGroup>().FirstOrDefault(g => g.ServiceGroupUid == serviceGroupUid);
        if (group != null && (!string.Equals(group.ServiceGroupName, serviceGroupName, StringComparison.OrdinalIgnoreCase) || !string.Equals(group.ServiceType, serviceType, StringComparison.OrdinalIgnoreCase)))
        {
            return Fail(ConfigurationStatus.ServiceGroupWithSameUidExistsForDifferentServiceGroupNameOrSameUidExistsForDifferentServiceGroupNameOrServiceType, serviceGroupUid.ToString());
        }

        if (State.Registry.Any(i => string.Equals(i.Address, address, StringComparison.OrdinalIgnoreCase) && string.Equals(i.InterfaceType, interfaceType, StringComparison.OrdinalIgnoreCase)))
        {
            return Fail(ConfigurationStatus.ServiceAlreadyRegistered, address);
        }

        if (group == null)
        {
            Store.Rows(typeof(ServiceGroup)).Add(group = new ServiceGroup { ServiceGroupUid = serviceGroupUid, ServiceGroupName = serviceGroupName, ServiceType = serviceType, MetadataMap = new Dictionary<string, string>() });
        }

        var instance = new ServiceInstance
        {
            ServiceInstanceUid = Guid.NewGuid(), ServiceGroupUid = serviceGroupUid, ServiceGroupName = group.ServiceGroupName, ServiceType = serviceType,
            Address = address, Binding = binding, Version = version, ServiceAccount = serviceAccount ?? string.Empty, ServiceAccountSid = serviceAccountSid ?? string.Empty,
            InterfaceType = interfaceType, MetadataMap = new Dictionary<string, string>(),
        };
        State.Registry.Add(instance);
        var host = ConfigState.Host(address);
        if (!Store.All<ZonedService>().Any(m => string.Equals(m.MachineName, host, StringComparison.OrdinalIgnoreCase)))
        {
            var uid = Store.All<ZonedService>().Select(m => m.Uid).DefaultIfEmpty(0).Max() + 1;
            Store.Rows(typeof(ZonedService)).Add(new ZonedService { Uid = uid, ServiceHostId = Guid.NewGuid(), MachineName = host, DNSName = host, SID = serviceAccountSid, ZoneUid = State.Site.PrimaryZoneUid, MetadataMap = new Dictionary<string, string>() });
        }

        if (string.Equals(serviceType, "ConnectorAppliance", StringComparison.OrdinalIgnoreCase))
        {
            Store.Rows(typeof(ConnectorAppliance)).Add(new ConnectorAppliance(Guid.NewGuid()) { Name = host, MachineAddress = host, Uuid = instance.ServiceInstanceUid, ZoneUid = State.Site.PrimaryZoneUid });
        }

        serviceInstanceObject = ConfigService.Fill(instance);
        return Changed();
    }

    public ReturnRecord SetServiceInstance(out ServiceInstance serviceInstanceObject, bool passThru, Guid serviceInstanceUid, string address, bool addressSpecified, Guid? loggingId)
    {
        serviceInstanceObject = null;
        var instance = State.Registry.FirstOrDefault(i => i.ServiceInstanceUid == serviceInstanceUid);
        if (instance == null)
        {
            return Fail(ConfigurationStatus.ServiceInstanceObjectNotFound, serviceInstanceUid.ToString());
        }

        if (addressSpecified)
        {
            instance.Address = address;
        }

        serviceInstanceObject = passThru ? ConfigService.Fill(instance) : null;
        return Changed();
    }

    public ReturnRecord UnregisterRegisteredServiceInstance(Guid serviceInstanceUid, Guid? loggingId)
    {
        var instance = State.Registry.FirstOrDefault(i => i.ServiceInstanceUid == serviceInstanceUid);
        if (instance == null)
        {
            return Fail(ConfigurationStatus.ServiceInstanceObjectNotFound, serviceInstanceUid.ToString());
        }

        Unregister(new[] { instance });
        return Changed();
    }

    /// <summary>A service group goes with the instances registered in it.</summary>
    public ReturnRecord RemoveConfigServiceGroup(Guid serviceGroupUid, Guid? loggingId)
    {
        var group = Store.All<ServiceGroup>().FirstOrDefault(g => g.ServiceGroupUid == serviceGroupUid);
        if (group == null)
        {
            return Fail(ConfigurationStatus.ServiceGroupObjectNotFound, serviceGroupUid.ToString());
        }

        Unregister(State.Registry.Where(i => i.ServiceGroupUid == serviceGroupUid).ToList());
        Store.Rows(typeof(ServiceGroup)).Remove(group);
        return Changed();
    }

    /// <summary>Instances leave the registry; a machine no instance names any more, and its appliance, go too.</summary>
    private void Unregister(IReadOnlyCollection<ServiceInstance> instances)
    {
        foreach (var instance in instances)
        {
            State.Registry.Remove(instance);
            Store.Rows(typeof(ConnectorAppliance)).RemoveAll(a => ((ConnectorAppliance)a).Uuid == instance.ServiceInstanceUid);
            var host = ConfigState.Host(instance.Address);
            if (!State.Registry.Any(i => string.Equals(ConfigState.Host(i.Address), host, StringComparison.OrdinalIgnoreCase)))
            {
                Store.Rows(typeof(ZonedService)).RemoveAll(m => string.Equals(((ZonedService)m).MachineName, host, StringComparison.OrdinalIgnoreCase));
            }
        }
    }

    // ---- Metadata: ids name the objects (Guid.Empty names none), else the name does; the site has no id ----

    public ReturnRecord SetConfigZoneMetadata(out Dictionary<string, string> results, Guid[] objectIds, string objectName, Dictionary<string, string> properties, bool allowUpdate, Guid? loggingId) =>
        Metadata(out results, Store.All<Zone>(), z => z.Uid, z => z.Name, z => z.MetadataMap ??= new(), ConfigurationStatus.ZoneNotFound, objectIds, objectName, properties, allowUpdate);

    public ReturnRecord RemoveConfigZoneMetadata(Guid[] objectIds, string objectName, Dictionary<string, string> properties, Guid? loggingId) =>
        Metadata(out _, Store.All<Zone>(), z => z.Uid, z => z.Name, z => z.MetadataMap ??= new(), ConfigurationStatus.ZoneNotFound, objectIds, objectName, properties, null);

    public ReturnRecord SetConfigEdgeServerMetadata(out Dictionary<string, string> results, Guid[] objectIds, string objectName, Dictionary<string, string> properties, bool allowUpdate, Guid? loggingId) =>
        Metadata(out results, Store.All<EdgeServer>(), e => e.Uid, e => e.Name, e => e.MetadataMap ??= new(), ReturnCode.ObjectNotFound, objectIds, objectName, properties, allowUpdate);

    public ReturnRecord RemoveConfigEdgeServerMetadata(Guid[] objectIds, string objectName, Dictionary<string, string> properties, Guid? loggingId) =>
        Metadata(out _, Store.All<EdgeServer>(), e => e.Uid, e => e.Name, e => e.MetadataMap ??= new(), ReturnCode.ObjectNotFound, objectIds, objectName, properties, null);

    public ReturnRecord SetConfigServiceGroupMetadata(out Dictionary<string, string> results, Guid[] objectIds, string objectName, Dictionary<string, string> properties, bool allowUpdate, Guid? loggingId) =>
        Metadata(out results, Store.All<ServiceGroup>(), g => g.ServiceGroupUid, g => g.ServiceGroupName, g => g.MetadataMap ??= new(), ConfigurationStatus.ServiceGroupObjectNotFound, objectIds, objectName, properties, allowUpdate);

    public ReturnRecord RemoveConfigServiceGroupMetadata(Guid[] objectIds, string objectName, Dictionary<string, string> properties, Guid? loggingId) =>
        Metadata(out _, Store.All<ServiceGroup>(), g => g.ServiceGroupUid, g => g.ServiceGroupName, g => g.MetadataMap ??= new(), ConfigurationStatus.ServiceGroupObjectNotFound, objectIds, objectName, properties, null);

    public ReturnRecord SetConfigServiceInstanceMetadata(out Dictionary<string, string> results, Guid[] objectIds, string objectName, Dictionary<string, string> properties, bool allowUpdate, Guid? loggingId) =>
        Metadata(out results, State.Registry, i => i.ServiceInstanceUid, i => null, i => i.MetadataMap ??= new(), ConfigurationStatus.ServiceInstanceObjectNotFound, objectIds, objectName, properties, allowUpdate);

    public ReturnRecord RemoveConfigServiceInstanceMetadata(Guid[] objectIds, string objectName, Dictionary<string, string> properties, Guid? loggingId) =>
        Metadata(out _, State.Registry, i => i.ServiceInstanceUid, i => null, i => i.MetadataMap ??= new(), ConfigurationStatus.ServiceInstanceObjectNotFound, objectIds, objectName, properties, null);

    /// <summary>Set/Remove-ConfigServiceMetadata: the Config services are the machines of Get-ConfigService.</summary>
    public ReturnRecord SetServiceMetadata(out Dictionary<string, string> results, Guid[] objectIds, string objectName, Dictionary<string, string> properties, bool allowUpdate, Guid? loggingId) =>
        Metadata(out results, Store.All<ZonedService>(), m => m.ServiceHostId, m => m.MachineName, m => m.MetadataMap ??= new(), ReturnCode.UnknownObject, objectIds, objectName, properties, allowUpdate);

    public ReturnRecord RemoveServiceMetadata(Guid[] objectIds, string objectName, Dictionary<string, string> properties, Guid? loggingId) =>
        Metadata(out _, Store.All<ZonedService>(), m => m.ServiceHostId, m => m.MachineName, m => m.MetadataMap ??= new(), ReturnCode.UnknownObject, objectIds, objectName, properties, null);

    public ReturnRecord SetConfigSiteMetadata(out Dictionary<string, string> results, Guid[] objectIds, string objectName, Dictionary<string, string> properties, bool allowUpdate, Guid? loggingId) =>
        Metadata(out results, new[] { State.Site }, s => Guid.Empty, s => null, s => s.MetadataMap ??= new(), null, null, null, properties, allowUpdate);

    public ReturnRecord RemoveConfigSiteMetadata(Guid[] objectIds, string objectName, Dictionary<string, string> properties, Guid? loggingId) =>
        Metadata(out _, new[] { State.Site }, s => Guid.Empty, s => null, s => s.MetadataMap ??= new(), null, null, null, properties, null);

    /// <summary>
    /// Sets (allowUpdate given) or removes (allowUpdate null) name/value pairs; <paramref name="results"/> holds
    /// what was set. Without leave to update (the Add cmdlets), a name already set is a duplicate and nothing changes.
    /// </summary>
    private ReturnRecord Metadata<T>(out Dictionary<string, string> results, IEnumerable<T> rows, Func<T, Guid> uid, Func<T, string> name, Func<T, Dictionary<string, string>> map, Enum notFound, Guid[] objectIds, string objectName, Dictionary<string, string> properties, bool? allowUpdate)
    {
        results = null;
        var all = rows.ToList();
        var targets = new List<T>();
        var ids = (objectIds ?? Array.Empty<Guid>()).Where(id => id != Guid.Empty).ToList();
        if (notFound == null)
        {
            targets.AddRange(all);
        }
        else
        {
            foreach (var id in ids)
            {
                var row = all.FirstOrDefault(r => uid(r) == id);
                if (row == null)
                {
                    return Fail(notFound, id.ToString());
                }

                targets.Add(row);
            }

            if (ids.Count == 0)
            {
                var row = all.FirstOrDefault(r => objectName != null && string.Equals(name(r), objectName, StringComparison.OrdinalIgnoreCase));
                if (row == null)
                {
                    return Fail(notFound, objectName ?? string.Empty);
                }

                targets.Add(row);
            }
        }

        var taken = allowUpdate == false ? targets.SelectMany(t => map(t).Keys).FirstOrDefault(k => properties?.ContainsKey(k) == true) : null;
        if (taken != null)
        {
            return Fail(ReturnCode.DuplicateObject, taken);
        }

        results = new Dictionary<string, string>();
        foreach (var target in targets)
        {
            foreach (var (key, value) in properties ?? new Dictionary<string, string>())
            {
                if (allowUpdate == null)
                {
                    map(target).Remove(key);
                }
                else
                {
                    map(target)[key] = results[key] = value;
                }
            }
        }

        return Changed();
    }

    // ---- Configuration export and misconfiguration report ----

    /// <summary>The configuration as XML, or nothing when it has not changed since <paramref name="existingLastConfigurationChange"/>.</summary>
    public ReturnRecord ExportConfigConfiguration(out string configuration, string existingLastConfigurationChange)
    {
        var lastChange = State.LastChange.ToString("o", System.Globalization.CultureInfo.InvariantCulture);
        configuration = null;
        if (existingLastConfigurationChange == lastChange)
        {
            return Ok;
        }

        var root = new XElement("Configuration", new XAttribute("LastConfigurationChange", lastChange),
            Serialized(CompletedSite()),
            new XElement("Zones", Store.All<Zone>().Select(z => Serialized(engine.Completed(z)))),
            new XElement("EdgeServers", Store.All<EdgeServer>().Select(e => Serialized(engine.Completed(e)))),
            new XElement("ConnectorAppliances", Store.All<ConnectorAppliance>().Select(a => Serialized(engine.Completed(a)))),
            new XElement("ServiceGroups", Store.All<ServiceGroup>().Select(g => Serialized(engine.Completed(g)))),
            new XElement("RegisteredServiceInstances", State.Registry.Select(i => Serialized(ConfigService.Fill(i)))),
            new XElement("Services", Store.All<ZonedService>().Select(m => Serialized(engine.Completed(m)))));
        configuration = root.ToString();
        return Ok;
    }

    private static XElement Serialized(object value)
    {
        var document = new XDocument();
        using (var writer = document.CreateWriter())
        {
            new DataContractSerializer(value.GetType()).WriteObject(writer, value);
        }

        return document.Root;
    }

    /// <summary>Problems in the configuration, as XML: a site without a primary zone, zones without edge servers, unhealthy edge servers, empty service groups.</summary>
    public ReturnRecord GetConfigMisconfigurationReport(out string misconfigurationReport)
    {
        var issues = new List<XElement>();
        XElement Issue(string kind, string name, string problem) => new("Misconfiguration", new XAttribute("ObjectType", kind), new XAttribute("Name", name ?? string.Empty), new XAttribute("Problem", problem));
        if (!Store.All<Zone>().Any(z => z.Uid == State.Site.PrimaryZoneUid))
        {
            issues.Add(Issue("Site", State.Site.SiteName, "The site has no primary zone."));
        }

        issues.AddRange(Store.All<Zone>().Where(z => z.Uid != State.Site.PrimaryZoneUid && !Store.All<EdgeServer>().Any(e => e.ZoneUid == z.Uid))
            .Select(z => Issue("Zone", z.Name, "The zone has no edge servers.")));
        issues.AddRange(Store.All<EdgeServer>().Where(e => e.IsHealthy == false).Select(e => Issue("EdgeServer", e.Name, "The edge server is not healthy.")));
        issues.AddRange(Store.All<ServiceGroup>().Where(g => !State.Registry.Any(i => i.ServiceGroupUid == g.ServiceGroupUid))
            .Select(g => Issue("ServiceGroup", g.ServiceGroupName, "The service group has no registered service instances.")));
        misconfigurationReport = new XElement("MisconfigurationReport", issues).ToString();
        return Ok;
    }
}
