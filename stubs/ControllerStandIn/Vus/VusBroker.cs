// Stand-in for the controller services (not in the repo): what the VDA Update service reads from systems the repo
// does not hold. The broker's machine catalogs and their machines (with the components installed on each) are
// stored in the shared state when the service starts; the release feed offers VDA versions per upgrade type,
// the optional components (one per component type the VDA can carry besides itself and the update agent) and
// the features. Ids the feed gives are made from names, so they stay the same from one run to the next.
using System.Security.Cryptography;
using System.Text;
using ControllerStandIn.Engine;
using Obrotro.VdaUpdateService.Sdk;

namespace ControllerStandIn.Vus;

public static class VusBroker
{
    public sealed record FeedComponent(ComponentType Type, ComponentInfo Info);

    /// <summary>The VDA versions the feed offers, per upgrade type.</summary>
    public static IReadOnlyList<(UpgradeType Type, string Version)> Versions { get; } = new[]
    {
        (UpgradeType.LTSR, "2203.0.5000"), (UpgradeType.LTSR, "2402.0.2000"), (UpgradeType.CR, "2411.0.0"), (UpgradeType.CR, "2503.0.0"),
    };

    public static IReadOnlyList<FeedComponent> Components { get; } = Enum.GetValues<ComponentType>()
        .Where(t => t is not (ComponentType.Unknown or ComponentType.VDA or ComponentType.VUS))
        .Select(t => new FeedComponent(t, new ComponentInfo { ComponentId = Id("component:" + t), ComponentName = t.ToString(), ComponentDescription = $"The {t} component of the VDA.", ParamList = Array.Empty<ParamInfo>() }))
        .ToList();

    public static FeatureInfo[] Features => new[] { "RemotePC", "MediaEngine" }
        .Select(f => new FeatureInfo { FeatureId = Id("feature:" + f), FeatureName = f, FeatureDescription = $"The {f} feature of the VDA." }).ToArray();

    /// <summary>The newest version the feed offers for the upgrade type (null without a type).</summary>
    public static string Newest(UpgradeType type) =>
        Versions.Where(v => v.Type == type).Select(v => v.Version).OrderBy(Version.Parse).LastOrDefault();

    public static FeedComponent Component(Guid id) => Components.FirstOrDefault(c => c.Info.ComponentId == id);

    /// <summary>Stores the broker's catalogs and machines once: three catalogs, five machines.</summary>
    public static void Seed(Store store)
    {
        if (store.Rows(typeof(Catalog)).Count > 0)
        {
            return;
        }

        var catalogs = new[]
        {
            (Name: "Finance", Type: ProvisioningType.MCS, Session: SessionSupport.MultiSession, Machines: new[] { ("FIN-VDA01", "2203.0.5000", new[] { ComponentType.Upm }), ("FIN-VDA02", "2203.0.5000", new[] { ComponentType.Upm }) }),
            (Name: "Developers", Type: ProvisioningType.Manual, Session: SessionSupport.SingleSession, Machines: new[] { ("DEV-WS01", "2411.0.0", new[] { ComponentType.Upm, ComponentType.AppV }) }),
            (Name: "Labs", Type: ProvisioningType.PVS, Session: SessionSupport.SingleSession, Machines: new[] { ("LAB-WS01", "2503.0.0", Array.Empty<ComponentType>()), ("LAB-WS02", "2411.0.0", Array.Empty<ComponentType>()) }),
        };
        var machineUid = 0;
        for (var i = 0; i < catalogs.Length; i++)
        {
            var c = catalogs[i];
            store.Rows(typeof(Catalog)).Add(new Catalog { Uid = i + 1, Uuid = Guid.NewGuid(), Name = c.Name, ProvisioningType = c.Type, SessionSupport = c.Session });
            foreach (var (name, vda, components) in c.Machines)
            {
                var machine = new Machine
                {
                    MachineUid = ++machineUid, MachineUuid = Guid.NewGuid(), MachineName = @"CORP\" + name, DNSName = name.ToLowerInvariant() + ".corp.example.com",
                    EntitySID = "S-1-5-21-1004336348-1177238915-682003330-" + (1100 + machineUid), CatalogName = c.Name, ProvisioningType = c.Type, SessionSupport = c.Session,
                };
                store.Rows(typeof(Machine)).Add(machine);
                foreach (var type in components.Prepend(ComponentType.VUS).Prepend(ComponentType.VDA))
                {
                    store.Rows(typeof(ComponentVersion)).Add(new ComponentVersion(Guid.NewGuid()) { MachineId = machine.MachineUuid, ComponentType = type, Version = vda });
                }
            }
        }
    }

    private static Guid Id(string name) => new(MD5.HashData(Encoding.UTF8.GetBytes(name)));
}
