// Stand-in for the controller services (not in the repo): the Configuration Logging service the Log snap-in
// (020) calls at Obrotro/ConfigurationLoggingService/v1. High-level operations (started and stopped by callers)
// and low-level operations are stored kinds; the site (state, locale, purge days, metadata) is one stored row.
// Every answer is computed from what callers sent. The real service's rules are not in the repo; the stand-in
// keeps these plain ones:
// - a caller is the local user on 127.0.0.1 (the stand-in listens on loopback only, anonymously);
// - an operation of this service that is given a logging id (a high-level operation's id) is logged as a
//   low-level operation of that high-level operation, with one detail per changed property; an unknown id
//   is refused with UnknownHighLevelOperation and changes nothing;
// - an operation of another service given a logging id is logged the same way once it succeeded, one detail
//   per simple value it was sent (no previous values); an unknown id is refused with ConfigurationLoggingError;
// - Set-LogSite: a null locale or state, and a purge duration of 0 (what the cmdlet sends when it is
//   omitted), leave that setting as it is;
// - GetReportData pages the high-level operations started in the range, oldest first; the batch key is the
//   position of the next batch, -1 after the last one;
// - GetLogSummary counts the (complete, unless asked) operations started in the range per interval, keyed by
//   the interval's start (an interval of 0: one count for the whole range); intervals without operations are
//   left out.
using System.Collections;
using System.Globalization;
using System.Reflection;
using ControllerStandIn.Engine;
using Obrotro.ConfigurationLogging.Sdk;
using Obrotro.Fma.Sdk.CommonCmdlets;
using LoggingState = Obrotro.ConfigurationLogging.Shared.LoggingState;

namespace ControllerStandIn.Log;

public static class LogService
{
    /// <summary>The Configuration Logging service, ready to be listed in <see cref="Contracts.Services"/>.</summary>
    public static ServedService Create() =>
        new ServedService("Log", typeof(ConfigurationLoggingStatus), "PropertyFiltering", "FeatureToggle", "AdminLevel", "ConfigLoggingDBPurge")
            .At<IConfigurationLoggingService>("Obrotro/ConfigurationLoggingService/v1")
            .Kind<HighLevelOperation>(key: "Id")
            .Kind<LowLevelOperation>(key: "Id")
            .Complete<HighLevelOperation>((s, h) => h.LowLevelOperations = s.All<LowLevelOperation>().Where(l => l.HighLevelOperationId == h.Id).OrderBy(l => l.StartTime).ToArray())
            .Handler(e => new LogHandler(e));
}

public sealed class LogHandler
{
    private readonly ServiceEngine engine;

    public LogHandler(ServiceEngine engine) => this.engine = engine;

    private static string User => string.Format(CultureInfo.InvariantCulture, "{0}\\{1}", Environment.UserDomainName, Environment.UserName);

    private const string CallerAddress = "127.0.0.1";

    private Site Site
    {
        get
        {
            var rows = engine.Store.Rows(typeof(Site));
            if (rows.Count == 0)
            {
                rows.Add(new Site { LoggingState = LoggingState.Enabled.ToString(), LoggingLocale = "en", MetadataMap = new Dictionary<string, string>() });
            }

            return (Site)rows[0];
        }
    }

    private static ReturnRecord Record(Enum code) => ReturnRecord.CreateRecord(code);

    private HighLevelOperation Operation(Guid id) => engine.Store.All<HighLevelOperation>().FirstOrDefault(h => h.Id == id);

    public ReturnRecord StartHighLevelOperation(out HighLevelOperation highLevelOperation, string text, string source, DateTime? startTime, Dictionary<string, string> parameters, OperationType? operationType, string[] targetTypes)
    {
        highLevelOperation = new HighLevelOperation
        {
            Id = Guid.NewGuid(),
            Text = text,
            Source = source,
            StartTime = (startTime ?? DateTime.UtcNow).ToUniversalTime(),
            Parameters = parameters ?? new Dictionary<string, string>(),
            OperationType = operationType ?? OperationType.ConfigurationChange,
            TargetTypes = targetTypes ?? Array.Empty<string>(),
            User = User,
            AdminMachineIP = CallerAddress,
            MetadataMap = new Dictionary<string, string>(),
        };
        engine.Store.Rows(typeof(HighLevelOperation)).Add(highLevelOperation);
        highLevelOperation = (HighLevelOperation)engine.Completed(highLevelOperation);
        return Record(ReturnCode.Success);
    }

    /// <summary>An end time left out (DateTime.MinValue) is the time the stop arrives.</summary>
    public ReturnRecord StopHighLevelOperation(string highLevelOperationUid, DateTime stopTime, bool isSuccessful)
    {
        var operation = Guid.TryParse(highLevelOperationUid, out var id) ? Operation(id) : null;
        if (operation == null)
        {
            return Record(ConfigurationLoggingStatus.UnknownHighLevelOperation);
        }

        operation.EndTime = stopTime == DateTime.MinValue ? DateTime.UtcNow : stopTime.ToUniversalTime();
        operation.IsSuccessful = isSuccessful;
        return Record(ReturnCode.Success);
    }

    public ReturnRecord GetOperationDetails(out OperationDetail[] operationDetails, string lowLevelOperationUid)
    {
        var operation = Guid.TryParse(lowLevelOperationUid, out var id) ? engine.Store.All<LowLevelOperation>().FirstOrDefault(l => l.Id == id) : null;
        operationDetails = operation?.Details ?? Array.Empty<OperationDetail>();
        return Record(operation == null ? ConfigurationLoggingStatus.UnknownLowLevelOperation : ReturnCode.Success);
    }

    public ReturnRecord GetSite(out Site site)
    {
        site = Site;
        return Record(ReturnCode.Success);
    }

    public ReturnRecord SetSite(string locale, string state, int loggingDBPurgeDurationDays, Guid? highLevelOperationUid)
    {
        if (state != null && !Enum.TryParse<LoggingState>(state, true, out _))
        {
            return Record(ReturnCode.InvalidParameter);
        }

        var site = Site;
        var changes = new List<(string Name, string Before, string After)>();
        if (locale != null)
        {
            changes.Add(("LoggingLocale", site.LoggingLocale, locale));
        }

        if (state != null)
        {
            changes.Add(("LoggingState", site.LoggingState, Enum.Parse<LoggingState>(state, true).ToString()));
        }

        if (loggingDBPurgeDurationDays != 0)
        {
            changes.Add(("LoggingDBPurgeDurationDays", site.LoggingDBPurgeDurationDays.ToString(CultureInfo.InvariantCulture), loggingDBPurgeDurationDays.ToString(CultureInfo.InvariantCulture)));
        }

        return Logged(highLevelOperationUid, "Set site", "Site", changes, () =>
        {
            site.LoggingLocale = locale ?? site.LoggingLocale;
            site.LoggingState = state == null ? site.LoggingState : Enum.Parse<LoggingState>(state, true).ToString();
            site.LoggingDBPurgeDurationDays = loggingDBPurgeDurationDays != 0 ? loggingDBPurgeDurationDays : site.LoggingDBPurgeDurationDays;
        });
    }

    public ReturnRecord SetLogSiteMetadata(out Dictionary<string, string> results, Dictionary<string, string> properties, bool allowUpdate, Guid? loggingId)
    {
        var map = Site.MetadataMap ??= new Dictionary<string, string>();
        var refused = (properties ?? new()).Where(p => map.ContainsKey(p.Key) && !allowUpdate).ToDictionary(p => p.Key, p => p.Value);
        results = refused;
        var changes = (properties ?? new()).Where(p => !refused.ContainsKey(p.Key)).Select(p => (p.Key, map.GetValueOrDefault(p.Key), p.Value)).ToList();
        return Logged(loggingId, "Set site metadata", "Site", changes, () => changes.ForEach(c => map[c.Item1] = c.Item3));
    }

    public ReturnRecord RemoveLogSiteMetadata(Dictionary<string, string> properties, Guid? loggingId)
    {
        var map = Site.MetadataMap ??= new Dictionary<string, string>();
        var changes = (properties ?? new()).Keys.Where(map.ContainsKey).Select(k => (k, map[k], (string)null)).ToList();
        return Logged(loggingId, "Remove site metadata", "Site", changes, () => changes.ForEach(c => map.Remove(c.k)));
    }

    public ReturnRecord SetHighLevelOperationMetadata(Guid[] objectIds, Dictionary<string, string> properties, Guid? loggingId) =>
        OperationMetadata(objectIds, properties, loggingId, true);

    public ReturnRecord RemoveHighLevelOperationMetadata(Guid[] objectIds, Dictionary<string, string> properties, Guid? loggingId) =>
        OperationMetadata(objectIds, properties, loggingId, false);

    private ReturnRecord OperationMetadata(Guid[] objectIds, Dictionary<string, string> properties, Guid? loggingId, bool set)
    {
        var operations = (objectIds ?? Array.Empty<Guid>()).Select(Operation).ToList();
        if (operations.Count == 0 || operations.Contains(null))
        {
            return Record(ConfigurationLoggingStatus.UnknownHighLevelOperation);
        }

        var changes = operations.SelectMany(o => (properties ?? new()).Select(p => (p.Key, o.MetadataMap?.GetValueOrDefault(p.Key), set ? p.Value : null))).ToList();
        return Logged(loggingId, set ? "Set high-level operation metadata" : "Remove high-level operation metadata", "HighLevelOperation", changes, () =>
        {
            foreach (var operation in operations)
            {
                var map = operation.MetadataMap ??= new Dictionary<string, string>();
                foreach (var (key, value) in properties ?? new())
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
            }
        });
    }

    /// <summary>The service's data stores: the site's and its own Logging store, each with the connection set for it.</summary>
    public ReturnRecord GetDataStore(out DataStoreConfiguration[] dataStores)
    {
        dataStores = DataStores.Select(name => new DataStoreConfiguration
        {
            DataStore = name,
            ConnectionString = Connection(name),
            DatabaseType = Obrotro.Fma.Sdk.Dal.DatabaseType.SqlServer,
            Status = Connection(name) == null ? ServiceStatus.DBUnconfigured : ServiceStatus.OK,
        }).ToArray();
        return Record(ReturnCode.Success);
    }

    /// <summary>Resetting a data store gives it the site data store's connection again.</summary>
    public ReturnRecord ResetDataStore(out ServiceStatus status, string dataStore, Guid? loggingId)
    {
        status = ServiceStatus.Unknown;
        var name = DataStores.FirstOrDefault(d => string.Equals(d, dataStore, StringComparison.OrdinalIgnoreCase));
        if (name == null)
        {
            return Record(ReturnCode.UnknownDataStore);
        }

        var changes = new List<(string Name, string Before, string After)> { ("ConnectionString", Connection(name), Connection("Site")) };
        var result = Logged(loggingId, "Reset data store", "DataStore", changes, () => engine.Store.SettingsOf(engine.Service.ServiceType)["DBConnection:" + name] = Connection("Site"));
        status = Connection(name) == null ? ServiceStatus.DBUnconfigured : ServiceStatus.OK;
        return result;
    }

    private static readonly string[] DataStores = { "Site", "Logging" };

    private string Connection(string dataStore) => engine.Store.SettingsOf(engine.Service.ServiceType).GetValueOrDefault("DBConnection:" + dataStore) as string;

    public ReturnRecord GetReportData(out HighLevelOperation[] operations, out int batchEndId, DateTime startDateRange, DateTime endDateRange, int batchSize, int batchStartId)
    {
        var all = engine.Store.All<HighLevelOperation>()
            .Where(h => h.StartTime >= startDateRange && h.StartTime <= endDateRange)
            .OrderBy(h => h.StartTime).ThenBy(h => h.Id).ToList();
        operations = all.Skip(batchStartId).Take(batchSize).Select(h => (HighLevelOperation)engine.Completed(h)).ToArray();
        batchEndId = batchStartId + operations.Length < all.Count ? batchStartId + operations.Length : -1;
        return Record(ReturnCode.Success);
    }

    public ReturnRecord GetLogSummary(out Dictionary<DateTime, int> logSummary, DateTime startDateRange, DateTime endDateRange, long intervalSeconds, OperationType? operationType, bool getLowLevelOperations, bool includeIncomplete)
    {
        var operations = getLowLevelOperations
            ? engine.Store.All<LowLevelOperation>().Select(l => ((DateTime?)l.StartTime, l.EndTime, l.OperationType))
            : engine.Store.All<HighLevelOperation>().Select(h => (h.StartTime, h.EndTime, h.OperationType));
        logSummary = operations
            .Where(o => o.Item1 >= startDateRange && o.Item1 <= endDateRange)
            .Where(o => operationType == null || o.OperationType == operationType)
            .Where(o => includeIncomplete || o.EndTime != null)
            .GroupBy(o => intervalSeconds <= 0 ? startDateRange : startDateRange.AddSeconds((o.Item1.Value - startDateRange).Ticks / TimeSpan.TicksPerSecond / intervalSeconds * intervalSeconds))
            .OrderBy(g => g.Key)
            .ToDictionary(g => DateTime.SpecifyKind(g.Key, DateTimeKind.Utc), g => g.Count());
        return Record(ReturnCode.Success);
    }

    /// <summary>
    /// Another service's operation sent with a logging id (<see cref="ServiceEngine.Logging"/>): refused, changing
    /// nothing, when the high-level operation is unknown; else run and, when it succeeded, logged as one of its
    /// low-level operations with the values it was sent.
    /// </summary>
    public static object LogOperation(ServiceEngine engine, MethodInfo method, object[] args, Func<object> run)
    {
        var values = Shape.NamedValues(method, args);
        if (engine.Kind(nameof(HighLevelOperation)) != null || values.GetValueOrDefault("loggingId") is not Guid id || Shape.Property(method.ReturnType, "ReturnValue") == null)
        {
            return run();
        }

        var parent = engine.Store.All<HighLevelOperation>().FirstOrDefault(h => h.Id == id);
        if (parent == null)
        {
            return engine.Record(method.ReturnType, engine.Code("UnknownHighLevelOperation", "ConfigurationLoggingError"), id.ToString());
        }

        var result = run();
        if (Shape.Property(method.ReturnType, "ReturnValue").GetValue(result) as string == nameof(ReturnCode.Success))
        {
            // The simple values sent, with the entries of a values or properties dictionary; secrets and the logging id are left out.
            var sent = values.Concat(values.Values.OfType<IDictionary>().SelectMany(d => d.Keys.Cast<object>().Select(k => KeyValuePair.Create(k.ToString(), d[k]))))
                .Where(v => v.Value is string or ValueType or string[] && !new[] { "loggingId", "password", "secret" }.Any(n => v.Key.Contains(n, StringComparison.OrdinalIgnoreCase)));
            var changes = sent.Select(v => (v.Key, (string)null, v.Value is string[] list ? string.Join(", ", list) : Convert.ToString(v.Value, CultureInfo.InvariantCulture))).ToList();
            var kind = engine.Service.Kinds.Keys.Concat(engine.Service.Views.Keys).Where(k => method.Name.Contains(k, StringComparison.Ordinal)).MaxBy(k => k.Length);
            AddLowLevelOperation(engine.Store, parent, method.Name, engine.Service.ServiceType, kind ?? engine.Service.ServiceType, changes);
        }

        return result;
    }

    /// <summary>
    /// Applies a change; with a logging id, first checks the high-level operation exists, then logs the change
    /// as one of its low-level operations.
    /// </summary>
    private ReturnRecord Logged(Guid? loggingId, string text, string targetType, List<(string Name, string Before, string After)> changes, Action apply)
    {
        var parent = loggingId.HasValue ? Operation(loggingId.Value) : null;
        if (loggingId.HasValue && parent == null)
        {
            return Record(ConfigurationLoggingStatus.UnknownHighLevelOperation);
        }

        apply();
        if (parent != null)
        {
            AddLowLevelOperation(engine.Store, parent, text, engine.Service.ServiceType, targetType, changes);
        }

        return Record(ReturnCode.Success);
    }

    /// <summary>Logs a change as a low-level operation of the high-level operation, with one detail per changed property.</summary>
    private static void AddLowLevelOperation(Store store, HighLevelOperation parent, string text, string sourceSdk, string targetType, List<(string Name, string Before, string After)> changes)
    {
        var now = DateTime.UtcNow;
        store.Rows(typeof(LowLevelOperation)).Add(new LowLevelOperation
        {
            Id = Guid.NewGuid(),
            HighLevelOperationId = parent.Id,
            Text = text,
            Source = parent.Source,
            SourceSdk = sourceSdk,
            StartTime = now,
            EndTime = now,
            IsSuccessful = true,
            OperationType = parent.OperationType,
            TargetTypes = new[] { targetType },
            User = User,
            AdminMachineIP = CallerAddress,
            Parameters = changes.GroupBy(c => c.Name).ToDictionary(g => g.Key, g => g.Last().After),
            Details = changes.Select(c => new OperationDetail
            {
                Id = Guid.NewGuid().ToString(),
                OperationDetailType = OperationDetailType.PropertyChange,
                TargetObjectType = targetType,
                PropertyName = c.Name,
                PreviousValue = c.Before,
                NewValue = c.After,
                StartTime = now,
                EndTime = now,
                IsSuccessful = true,
            }).ToArray(),
        });
    }
}
