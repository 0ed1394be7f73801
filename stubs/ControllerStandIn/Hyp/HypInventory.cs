// Stand-in for the controller services (not in the repo): the hypervisors the Host service's connections reach.
// A hypervisor is found by a connection's addresses; its inventory is a small tree the stand-in keeps in memory:
// - a hypervisor (XenServer, SCVMM, vCenter, custom, Wake-on-LAN) has one "<host>.cluster" per address holding
//   two networks, two storages and a "Master.vm" with one "Base.snapshot";
// - a cloud (AWS, CloudPlatform) has a "<host>.virtualprivatecloud" (a subnet network and a "default"
//   security group), an availability zone, a service offering, a template and the same master VM.
// Items are named "<name>.<kind>" (their FullName); object paths are "/a.cluster/b.vm". The first connection made
// to a hypervisor gives it its account (user name and password); later calls are checked against it.
// Other stand-ins (machine creation) add VMs and snapshots through AddChild.
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using Obrotro.Host.Sdk;

namespace ControllerStandIn.Hyp;

/// <summary>One item of a hypervisor's inventory.</summary>
public sealed class HypNode
{
    private static readonly Dictionary<NodeType, string> Kinds = new()
    {
        [NodeType.Vm] = "vm", [NodeType.Snapshot] = "snapshot", [NodeType.Network] = "network", [NodeType.Storage] = "storage",
        [NodeType.Cluster] = "cluster", [NodeType.Template] = "template", [NodeType.SecurityGroup] = "securitygroup",
        [NodeType.VirtualPrivateCloud] = "virtualprivatecloud", [NodeType.AvailabilityZone] = "availabilityzone",
        [NodeType.ServiceOffering] = "serviceoffering", [NodeType.Folder] = "folder", [NodeType.Host] = "host",
    };

    public HypNode(string name, NodeType type)
    {
        Name = name;
        Type = type;
        Id = (type == NodeType.SecurityGroup ? "sg-" : type == NodeType.VirtualPrivateCloud ? "vpc-" : string.Empty) + Guid.NewGuid().ToString("N")[..12];
    }

    /// <summary>The name without its kind, e.g. "Master".</summary>
    public string Name { get; set; }

    public NodeType Type { get; }

    public string Id { get; }

    public HypNode Parent { get; private set; }

    public List<HypNode> Children { get; } = new();

    public string Description { get; set; }

    public bool PoweredOn { get; set; }

    public int CpuCount { get; set; }

    public int MemoryMB { get; set; }

    public int DiskGB { get; set; }

    public string MacAddress { get; set; }

    /// <summary>The networks a VM is attached to.</summary>
    public List<HypNode> Networks { get; } = new();

    public List<HypervisorSecurityGroupRule> Ingress { get; } = new();

    public List<HypervisorSecurityGroupRule> Egress { get; } = new();

    /// <summary>The kind the item's name ends in ("vm", "network", ...).</summary>
    public string Kind => Kinds.TryGetValue(Type, out var kind) ? kind : Type.ToString().ToLowerInvariant();

    /// <summary>"Master.vm".</summary>
    public string FullName => Parent == null ? string.Empty : Name + "." + Kind;

    /// <summary>"/host.cluster/Master.vm"; the root is "/".</summary>
    public string Path => Parent == null ? "/" : (Parent.Parent == null ? string.Empty : Parent.Path) + "/" + FullName;

    public bool IsContainer => Type is NodeType.Cluster or NodeType.Vm or NodeType.Snapshot or NodeType.VirtualPrivateCloud or NodeType.AvailabilityZone or NodeType.Folder or NodeType.Host or NodeType.Datacenter;

    public HypNode AddChild(HypNode child)
    {
        child.Parent = this;
        Children.Add(child);
        return child;
    }

    public void Remove() => Parent?.Children.Remove(this);

    public HypNode Child(string fullName) => Children.FirstOrDefault(c => string.Equals(c.FullName, fullName, StringComparison.OrdinalIgnoreCase));

    public IEnumerable<HypNode> Descendants() => Children.SelectMany(c => new[] { c }.Concat(c.Descendants()));

    /// <summary>The wire object of this item (the subclass its kind has).</summary>
    public HypervisorObject ToObject()
    {
        HypervisorObject o = Type switch
        {
            NodeType.Template => new HypervisorTemplateObject { Description = Description, IsWindowsTemplate = true, Owner = "self" },
            NodeType.ServiceOffering => new HypervisorServiceOfferingObject(),
            NodeType.SecurityGroup => new HypervisorSecurityGroupObject { Description = Description, VpcId = Parent?.Type == NodeType.VirtualPrivateCloud ? Parent.Id : null, IngressRules = Ingress.ToArray(), EgressRules = Egress.ToArray() },
            NodeType.AvailabilityZone => new HypervisorAvailabilityZoneObject(),
            NodeType.VirtualPrivateCloud => new HypervisorVirtualPrivateCloudObject(),
            _ => new HypervisorObject(),
        };
        o.Name = Name;
        o.FullName = FullName;
        o.ObjectPath = Path;
        o.Id = Id;
        o.ObjectType = Type;
        o.ObjectTypeName = Kind;
        o.IsContainer = IsContainer;
        o.IsMachine = Type == NodeType.Vm;
        o.IsSnapshotable = Type is NodeType.Vm or NodeType.Snapshot;
        o.IsSymLink = false;
        o.AdditionalData = new Dictionary<string, string>();
        if (Type == NodeType.Vm)
        {
            o.AdditionalData["PowerState"] = PoweredOn ? "On" : "Off";
            o.AdditionalData["CpuCount"] = CpuCount.ToString();
            o.AdditionalData["MemoryMB"] = MemoryMB.ToString();
        }

        if (Description != null)
        {
            o.AdditionalData["Description"] = Description;
        }

        return o;
    }
}

/// <summary>A hypervisor (or cloud) that connections reach at one or more addresses.</summary>
public sealed class Hypervisor
{
    private readonly Dictionary<string, (string Pem, string Thumbprint)> certificates = new(StringComparer.OrdinalIgnoreCase);

    public Hypervisor(IEnumerable<string> addresses, ConnectionType type, string userName, string password)
    {
        Addresses = addresses.ToList();
        Cloud = type is ConnectionType.AWS or ConnectionType.CloudPlatform;
        UserName = userName;
        Password = password;
        Root = new HypNode(string.Empty, NodeType.Unknown);
        var host = HostName(Addresses.First()).Split('.')[0];
        if (Cloud)
        {
            var network = new HypNode("Subnet 0", NodeType.Network);
            var vpc = Root.AddChild(new HypNode(host, NodeType.VirtualPrivateCloud));
            vpc.AddChild(network);
            vpc.AddChild(new HypNode("default", NodeType.SecurityGroup) { Description = "default group" });
            Root.AddChild(new HypNode(host + "a", NodeType.AvailabilityZone));
            Root.AddChild(new HypNode("Small", NodeType.ServiceOffering));
            Root.AddChild(new HypNode("Master", NodeType.Template) { Description = "master template" });
            Root.AddChild(Master(network));
        }
        else
        {
            foreach (var name in Addresses.Select(a => HostName(a).Split('.')[0]).Distinct(StringComparer.OrdinalIgnoreCase))
            {
                var cluster = Root.AddChild(new HypNode(name, NodeType.Cluster));
                var net = cluster.AddChild(new HypNode("Network 0", NodeType.Network));
                cluster.AddChild(new HypNode("Network 1", NodeType.Network));
                cluster.AddChild(new HypNode("Local storage", NodeType.Storage));
                cluster.AddChild(new HypNode("Shared storage", NodeType.Storage));
                cluster.AddChild(Master(net));
            }
        }
    }

    public List<string> Addresses { get; }

    public bool Cloud { get; }

    public string UserName { get; }

    public string Password { get; }

    public HypNode Root { get; }

    /// <summary>The item at a hypervisor path ("/a.cluster/b.vm"; "/" or "" is the root); null if none.</summary>
    public HypNode Find(string path)
    {
        var node = Root;
        foreach (var part in (path ?? string.Empty).Split('/', StringSplitOptions.RemoveEmptyEntries))
        {
            node = node?.Child(part.Replace("&#047;", "/").Replace("&#092;", "\\").Replace("&#038;", "&"));
        }

        return node;
    }

    public HypNode FindById(string id) => Root.Descendants().FirstOrDefault(n => n.Id == id);

    /// <summary>The host certificate the hypervisor presents at an address (made once, self-signed).</summary>
    public (string Pem, string Thumbprint) Certificate(string address)
    {
        if (!certificates.TryGetValue(address, out var cert))
        {
            using var key = RSA.Create(2048);
            var request = new CertificateRequest("CN=" + HostName(address), key, HashAlgorithmName.SHA256, RSASignaturePadding.Pkcs1);
            using var x509 = request.CreateSelfSigned(DateTimeOffset.UtcNow.AddDays(-1), DateTimeOffset.UtcNow.AddYears(1));
            certificates[address] = cert = (x509.ExportCertificatePem(), x509.Thumbprint);
        }

        return cert;
    }

    public static string HostName(string address) =>
        Uri.TryCreate(address, UriKind.Absolute, out var uri) && !string.IsNullOrEmpty(uri.Host) ? uri.Host : address.Trim().Split('/', ':')[0];

    private static HypNode Master(HypNode network)
    {
        var vm = new HypNode("Master", NodeType.Vm) { CpuCount = 2, MemoryMB = 4096, DiskGB = 60, MacAddress = Mac() };
        vm.Networks.Add(network);
        vm.AddChild(new HypNode("Base", NodeType.Snapshot) { Description = "base image", CpuCount = 2, MemoryMB = 4096, DiskGB = 60 }).Networks.Add(network);
        return vm;
    }

    /// <summary>A locally administered MAC address for a new VM.</summary>
    public static string Mac() => "02:" + string.Join(":", RandomNumberGenerator.GetBytes(5).Select(b => b.ToString("x2")));
}

/// <summary>The hypervisors of the stand-in, by address, kept in the shared store.</summary>
public sealed class HypInventory
{
    private readonly List<Hypervisor> hypervisors = new();

    public static HypInventory Of(ControllerStandIn.Engine.Store store)
    {
        var rows = store.Rows(typeof(HypInventory));
        if (rows.Count == 0)
        {
            rows.Add(new HypInventory());
        }

        return (HypInventory)rows[0];
    }

    /// <summary>The hypervisor a connection reaches: the one at any of its addresses.</summary>
    public Hypervisor Find(HypervisorConnection connection) =>
        connection?.HypervisorAddress == null ? null :
        hypervisors.FirstOrDefault(h => h.Addresses.Any(a => connection.HypervisorAddress.Any(c => string.Equals(Hypervisor.HostName(a), Hypervisor.HostName(c), StringComparison.OrdinalIgnoreCase))));

    /// <summary>The hypervisor at the addresses, made with this account when first reached.</summary>
    public Hypervisor Reach(string[] addresses, ConnectionType type, string userName, string password)
    {
        var hypervisor = Find(new HypervisorConnection { HypervisorAddress = addresses });
        if (hypervisor == null)
        {
            hypervisors.Add(hypervisor = new Hypervisor(addresses, type, userName, password));
        }

        return hypervisor;
    }
}
