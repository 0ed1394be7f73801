// Stand-in for the controller services (not in the repo): the StoreFront service the Sf snap-in (035) calls at
// Obrotro/StorefrontContract/v1 (contract IStorefrontContract). Clusters and tasks are stored kinds; optimal
// gateways are kept per IIS site and resources path. StoreFront itself is not in the repo: the stand-in plays
// it on this machine. The real service's rules are not in the repo; the stand-in keeps these plain ones:
// - StoreFront counts as installed (the stand-in plays it);
// - building a cluster needs a farm name, XML services and an absolute http(s) StoreFront URL (default
//   http://<server>/); a server is in one cluster at most; a cluster's store, receiver-for-web and desktop
//   appliance URLs are made from its URL;
// - building, joining, removing a server and changing parameters run as tasks: the call answers at once with
//   the task's id, the work is done when the task finishes about two seconds later; a cluster with a task
//   still running is busy (ClusterBusy) and takes no other task; removing the last server removes the cluster;
// - an unknown cluster is an UnknownDatabaseObject; a running task cannot be removed;
// - a gateway set for a site and resources path replaces the one there; removing an absent one is refused.
using ControllerStandIn.Engine;
using Obrotro.Fma.Sdk.CommonCmdlets;
using Obrotro.Storefront.Sdk;
using Caps = Obrotro.Storefront.Logic.Capabilities;
using SfTask = Obrotro.Storefront.Sdk.Task;

namespace ControllerStandIn.Sf;

/// <summary>The StoreFront service's own status codes the stand-in answers (their texts are the snap-in's resources).</summary>
public enum StorefrontStatus
{
    ClusterBusy,
    InvalidOrNoFarmData,
    InvalidOrNoStorefrontUrl,
    UnknownDatabaseObject,
}

public static class SfService
{
    /// <summary>How long a task runs before its work is done.</summary>
    public static TimeSpan TaskDuration { get; } = TimeSpan.FromSeconds(2);

    /// <summary>The StoreFront service, ready to be listed in <see cref="Contracts.Services"/>.</summary>
    public static ServedService Create()
    {
        Shared.ContractSerializers.Register();
        return new ServedService("Sf", typeof(StorefrontStatus), Caps.ArthurAddedCapabilities.Append(Caps.FeatureToggle).ToArray())
            .At<IStorefrontContract>("Obrotro/StorefrontContract/v1")
            .Kind<Cluster>("Cluster", "Id")
            .Kind<SfTask>("Task", "TaskId")
            .Handler(e => new SfHandler(e));
    }
}

public sealed class SfHandler
{
    private readonly ServiceEngine engine;

    /// <summary>Each cluster's farm and XML services (the wire cluster does not carry them).</summary>
    private readonly Dictionary<Guid, (string Farm, Uri[] XmlServices)> farms = new();

    private readonly Dictionary<(long SiteId, string Path), (string Farm, OptimalGateway Gateway)> gateways = new();

    public SfHandler(ServiceEngine engine) => this.engine = engine;

    private IEnumerable<Cluster> Clusters => engine.Store.All<Cluster>();

    private static ReturnRecord Record(Enum code, params string[] items) => Records.Of(code, items);

    private static ReturnRecord Ok => ReturnRecord.CreateRecord(ReturnCode.Success);

    public ReturnRecord IsStorefrontInstalled(out bool isStorefrontInstalled1)
    {
        isStorefrontInstalled1 = true;
        return Ok;
    }

    public ReturnRecord GetClusters(out Cluster[] clusters)
    {
        clusters = Clusters.ToArray();
        return Ok;
    }

    public ReturnRecord BuildCluster(out Guid taskId, out Guid clusterId, string serverName, Uri storefrontUrl, string farmName, Uri[] xmlServices, Guid? loggingId)
    {
        taskId = clusterId = Guid.Empty;
        var url = storefrontUrl ?? (Uri.TryCreate($"http://{serverName}/", UriKind.Absolute, out var made) ? made : null);
        if ((Refused(url, farmName, xmlServices) ?? Taken(serverName)) is { } refused)
        {
            return refused;
        }

        var cluster = new Cluster { Id = Guid.NewGuid(), Servers = Array.Empty<string>() };
        engine.Store.Rows(typeof(Cluster)).Add(cluster);
        clusterId = cluster.Id.Value;
        taskId = Run("BuildCluster", cluster, () =>
        {
            cluster.Servers = new[] { serverName };
            Point(cluster, url);
            farms[cluster.Id.Value] = (farmName, xmlServices);
        });
        return Ok;
    }

    public ReturnRecord JoinCluster(out Guid taskId, Guid clusterId, string serverName, Uri storefrontUrl, string farmName, Uri[] xmlServices, Guid? loggingId)
    {
        taskId = Guid.Empty;
        if (Busy(clusterId, out var cluster) is { } error)
        {
            return error;
        }

        if ((Refused(storefrontUrl ?? cluster.Url, Given(farmName) ?? farms[clusterId].Farm, Given(xmlServices) ?? farms[clusterId].XmlServices) ?? Taken(serverName)) is { } refused)
        {
            return refused;
        }

        taskId = Run("JoinCluster", cluster, () => cluster.Servers = cluster.Servers.Append(serverName).ToArray());
        return Ok;
    }

    public ReturnRecord RemoveServer(out Guid taskId, Guid clusterId, string serverName, Uri storefrontUrl, string farmName, Uri[] xmlServices, Guid? loggingId)
    {
        taskId = Guid.Empty;
        if (Busy(clusterId, out var cluster) is { } error)
        {
            return error;
        }

        if (!cluster.Servers.Contains(serverName, StringComparer.OrdinalIgnoreCase))
        {
            return Record(ReturnCode.UnknownObject, $"Server '{serverName}' is not in cluster {clusterId}.");
        }

        taskId = Run("RemoveServer", cluster, () =>
        {
            cluster.Servers = cluster.Servers.Where(s => !string.Equals(s, serverName, StringComparison.OrdinalIgnoreCase)).ToArray();
            if (cluster.Servers.Length == 0)
            {
                engine.Store.Rows(typeof(Cluster)).Remove(cluster);
                farms.Remove(clusterId);
            }
        });
        return Ok;
    }

    /// <summary>Values left out (null or empty) keep theirs.</summary>
    public ReturnRecord SetStorefrontParameters(out Guid taskId, Guid clusterId, string farmName, Uri[] xmlServices, Uri storefrontUrl, Guid? loggingId)
    {
        taskId = Guid.Empty;
        if (Busy(clusterId, out var cluster) is { } error)
        {
            return error;
        }

        var (farm, xml) = farms[clusterId];
        if (Refused(storefrontUrl ?? cluster.Url, Given(farmName) ?? farm, Given(xmlServices) ?? xml) is { } refused)
        {
            return refused;
        }

        taskId = Run("SetStorefrontParameters", cluster, () =>
        {
            farms[clusterId] = (Given(farmName) ?? farm, Given(xmlServices) ?? xml);
            Point(cluster, storefrontUrl ?? cluster.Url);
        });
        return Ok;
    }

    public ReturnRecord RemoveSfTask(Guid taskId, Guid? loggingId)
    {
        var task = engine.Store.All<SfTask>().FirstOrDefault(t => t.TaskId == taskId);
        if (task == null)
        {
            return Record(ReturnCode.UnknownObject, $"No task {taskId}.");
        }

        if (task.DateFinished == null)
        {
            return Record(StorefrontStatus.ClusterBusy);
        }

        engine.Store.Rows(typeof(SfTask)).Remove(task);
        return Ok;
    }

    public ReturnRecord GetOptimalGateway(out OptimalGateway gateway, long siteId, string resourceProviderPath)
    {
        gateway = gateways.TryGetValue((siteId, Key(resourceProviderPath)), out var found) ? found.Gateway : null;
        return Ok;
    }

    public ReturnRecord SetOptimalGateway(long siteId, string resourceProviderPath, string farm, OptimalGateway gateway, Guid? loggingId)
    {
        if (string.IsNullOrEmpty(farm) || gateway?.HostNames is not { Length: > 0 } || gateway.StaUrls is not { Length: > 0 })
        {
            return Record(StorefrontStatus.InvalidOrNoFarmData);
        }

        gateways[(siteId, Key(resourceProviderPath))] = (farm, gateway);
        return Ok;
    }

    public ReturnRecord RemoveOptimalGateway(long siteId, string resourceProviderPath, Guid? loggingId) =>
        gateways.Remove((siteId, Key(resourceProviderPath)))
            ? Ok
            : Record(ReturnCode.UnknownObject, $"No optimal gateway for site {siteId} and '{resourceProviderPath}'.");

    /// <summary>A value the caller gave: left out arrives as null or (arrays) empty.</summary>
    private static T Given<T>(T value) where T : class => value is null or "" or Array { Length: 0 } ? null : value;

    private static string Key(string path) => (path ?? string.Empty).TrimEnd('/').ToLowerInvariant();

    private static ReturnRecord Refused(Uri url, string farmName, Uri[] xmlServices)
    {
        if (string.IsNullOrEmpty(farmName) || xmlServices is not { Length: > 0 } || xmlServices.Any(x => x == null || !x.IsAbsoluteUri))
        {
            return Record(StorefrontStatus.InvalidOrNoFarmData);
        }

        if (url == null || !url.IsAbsoluteUri || (url.Scheme != Uri.UriSchemeHttp && url.Scheme != Uri.UriSchemeHttps))
        {
            return Record(StorefrontStatus.InvalidOrNoStorefrontUrl);
        }

        return null;
    }

    private ReturnRecord Taken(string serverName) =>
        Clusters.FirstOrDefault(c => c.Servers.Contains(serverName, StringComparer.OrdinalIgnoreCase)) is { } holder
            ? Record(ReturnCode.DuplicateObject, $"Server '{serverName}' is already in cluster {holder.Id}.")
            : null;

    private ReturnRecord Busy(Guid clusterId, out Cluster cluster)
    {
        cluster = Clusters.FirstOrDefault(c => c.Id == clusterId);
        return cluster == null ? Record(StorefrontStatus.UnknownDatabaseObject)
            : cluster.PendingTaskId != null ? Record(StorefrontStatus.ClusterBusy)
            : null;
    }

    private static void Point(Cluster cluster, Uri url)
    {
        cluster.Url = url;
        cluster.StoreUrls = new[] { new Uri(url, "Store").ToString() };
        cluster.WebReceiverUrls = new[] { new Uri(url, "StoreWeb").ToString() };
        cluster.DesktopApplianceUrls = new[] { new Uri(url, "DesktopAppliance").ToString() };
    }

    /// <summary>A task on the cluster: made now, its work done (and the task finished) after <see cref="SfService.TaskDuration"/>.</summary>
    private Guid Run(string type, Cluster cluster, Action work)
    {
        var started = DateTime.UtcNow;
        var task = new SfTask
        {
            TaskId = Guid.NewGuid(), Type = type, Status = "Running", CurrentOperation = type, DateStarted = started, LastUpdateTime = started,
            TaskExpectedCompletion = started + SfService.TaskDuration, TaskProgress = 0, MetadataMap = new Dictionary<string, string>(),
        };
        engine.Store.Rows(typeof(SfTask)).Add(task);
        cluster.PendingTaskId = task.TaskId;
        _ = System.Threading.Tasks.Task.Delay(SfService.TaskDuration).ContinueWith(_ =>
        {
            lock (engine.Store.Sync)
            {
                work();
                cluster.PendingTaskId = null;
                var finished = DateTime.UtcNow;
                task.Status = "Finished";
                task.TaskProgress = 100;
                task.DateFinished = task.LastUpdateTime = finished;
                task.ActiveElapsedTime = (uint)(finished - started).TotalSeconds;
            }
        });
        return task.TaskId;
    }
}
