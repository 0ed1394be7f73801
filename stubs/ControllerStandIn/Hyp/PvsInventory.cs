// Stand-in for the controller services (not in the repo): the PVS server a registered PVS site stands for, like the
// hypervisors of HypInventory. A registered site holds one store "Store" with two vDisks, "Base" (streamed, its write
// cache in device RAM overflowing to the device's disk) and "Maintenance" (private, not streamed), and one device
// collection "Collection": the names a PVS farm's setup gives. Ids are computed from the site's id and the item's name,
// so every call answers the same inventory; names of the site are those it was last registered with.
using System.Security.Cryptography;
using System.Text;
using Obrotro.Host.Sdk;

namespace ControllerStandIn.Hyp;

/// <summary>The stores, vDisks and device collections of a registered PVS site.</summary>
public static class PvsInventory
{
    private static Guid Id(PvsSite site, string name) => new(MD5.HashData(Encoding.UTF8.GetBytes(site.SiteId + "/" + name)));

    public static PvsStore[] Stores(PvsSite site) => new[] { new PvsStore { SiteId = site.SiteId, StoreId = Id(site, "Store"), StoreName = "Store" } };

    public static PvsDiskInfo[] Disks(PvsSite site, PvsStore store) => new[] { ("Base", true, 9, 4096), ("Maintenance", false, 0, 0) }.Select(d => new PvsDiskInfo
    {
        SiteId = site.SiteId, SiteName = site.SiteName, StoreId = store.StoreId.Value, StoreName = store.StoreName, DiskLocatorId = Id(site, store.StoreName + "/" + d.Item1),
        DiskLocatorName = d.Item1, StreamingEnabled = d.Item2, ADPasswordEnabled = d.Item2, WriteCacheType = d.Item3, WriteCacheSize = d.Item4,
    }).ToArray();

    public static string[] Collections(PvsSite site) => new[] { "Collection" };
}
