// Stand-in for the controller services (not in the repo): the operations every service has (status, data
// store, metadata, capabilities, registration, workflows), answered from the service's in-memory state.
using System.Data.Common;
using System.Net;
using System.Runtime.InteropServices;
using ControllerStandIn.Engine;
using Obrotro.Fma.Sdk.CommonCmdlets;

namespace ControllerStandIn.Services;

public sealed class CommonOperations
{
    private readonly ServiceEngine engine;
    private readonly Service service;

    public CommonOperations(ServiceEngine engine)
    {
        this.engine = engine;
        var version = engine.Service.Endpoints.First().Contract.Assembly.GetName().Version;
        service = new Service
        {
            ServiceHostId = Guid.NewGuid(),
            DNSName = Dns.GetHostName(),
            MachineName = Environment.MachineName,
            OSType = RuntimeInformation.OSDescription,
            OSVersion = Environment.OSVersion.VersionString,
            ServiceVersion = version?.ToString(),
            CurrentState = ServiceState.On,
            LastStartTime = DateTime.UtcNow,
            LastActivityTime = DateTime.UtcNow,
            MetadataMap = new Dictionary<string, string>(),
            ActiveSiteServices = Array.Empty<string>(),
        };
        engine.Service.View("Service", _ => new object[] { service });
        engine.Service.View("ServiceConfigurationData", _ => ConfigurationData.Select(kv => new ServiceConfigurationData { Name = kv.Key, Value = kv.Value }));
        engine.Service.View("Task", store => store.Rows(typeof(Obrotro.Fma.Sdk.CommonCmdlets.Task)).Cast<Obrotro.Fma.Sdk.CommonCmdlets.Task>().Where(t => t.ExtendedProperties?.GetValueOrDefault("ServiceType") as string == engine.Service.ServiceType));
    }

    private Dictionary<string, object> Settings => engine.Store.SettingsOf(engine.Service.ServiceType);

    private string Connection(string dataStore) => Settings.GetValueOrDefault("DBConnection:" + (dataStore ?? "Site")) as string;

    /// <summary>The service's configuration data: the name/value settings callers set.</summary>
    private Dictionary<string, string> ConfigurationData => (Dictionary<string, string>)(Settings.TryGetValue("ConfigurationData", out var data) ? data : Settings["ConfigurationData"] = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase));

    /// <summary>The site data store and every data store given a connection of its own.</summary>
    private IEnumerable<string> DataStores => new[] { "Site" }.Concat(Settings.Keys.Where(k => k.StartsWith("DBConnection:", StringComparison.Ordinal)).Select(k => k["DBConnection:".Length..])).Distinct(StringComparer.OrdinalIgnoreCase);

    /// <summary>The schema version the service's data store is at: the version of the contract's assembly.</summary>
    private Version SchemaVersion => engine.Service.Endpoints.First().Contract.Assembly.GetName().Version ?? new Version(1, 0);

    public ReturnRecord GetServiceStatus(out ServiceStatus status, out Dictionary<string, string> errorData)
    {
        status = Connection(null) == null ? ServiceStatus.DBUnconfigured : ServiceStatus.OK;
        errorData = new Dictionary<string, string>();
        return ReturnRecord.CreateRecord(ReturnCode.Success);
    }

    public ReturnRecord GetServiceAddedCapability(out string[] capabilities)
    {
        capabilities = engine.Service.Capabilities.ToArray();
        return ReturnRecord.CreateRecord(ReturnCode.Success);
    }

    public ReturnRecord GetDBConnection(out string connectionString, string dataStore)
    {
        connectionString = Connection(dataStore);
        return ReturnRecord.CreateRecord(ReturnCode.Success);
    }

    /// <summary>A connection string is taken when it parses; a configured one is only replaced with force (or cleared first).</summary>
    public ReturnRecord SetDBConnection(out ServiceStatus status, out Dictionary<string, string> errorData, string connectionString, string dataStore, bool force, Guid? loggingId)
    {
        errorData = new Dictionary<string, string>();
        var key = "DBConnection:" + (dataStore ?? "Site");
        if (string.IsNullOrEmpty(connectionString))
        {
            Settings.Remove(key);
            status = ServiceStatus.DBUnconfigured;
            return ReturnRecord.CreateRecord(ReturnCode.Success);
        }

        status = Parse(connectionString, out var error);
        if (status != ServiceStatus.OK)
        {
            errorData["Error"] = error;
            return ReturnRecord.CreateRecord(ReturnCode.InvalidDBConnectionString);
        }

        if (Settings.TryGetValue(key, out var current) && !Equals(current, connectionString) && !force)
        {
            status = ServiceStatus.OK;
            return ReturnRecord.CreateRecord(ReturnCode.DatabaseConnectionDetailsAlreadyConfigured);
        }

        Settings[key] = connectionString;
        return ReturnRecord.CreateRecord(ReturnCode.Success);
    }

    public ReturnRecord ConfigureDBConnection(out ServiceStatus status, string databaseConnectionDetails) =>
        SetDBConnection(out status, out _, databaseConnectionDetails, null, false, null);

    /// <summary>The stand-in's data store is in memory: a connection string tests OK when it parses and names a server and a database.</summary>
    public ReturnRecord TestDBConnection(out ServiceStatus status, out Dictionary<string, string> extraData, string connectionString, string dataStore, bool returnExtraDatabaseData, string login, byte[] password)
    {
        extraData = new Dictionary<string, string>();
        status = Parse(connectionString ?? Connection(dataStore), out var error);
        if (status != ServiceStatus.OK)
        {
            extraData["Error"] = error;
        }
        else if (returnExtraDatabaseData)
        {
            var builder = new DbConnectionStringBuilder { ConnectionString = connectionString ?? Connection(dataStore) };
            foreach (var part in new[] { "Server", "Data Source", "Database", "Initial Catalog" }.Where(builder.ContainsKey))
            {
                extraData[part] = builder[part].ToString();
            }
        }

        return ReturnRecord.CreateRecord(ReturnCode.Success);
    }

    public ReturnRecord SetDBCredentials(string login, byte[] password, string dataStore, Guid? loggingId)
    {
        Settings["DBLogin:" + (dataStore ?? "Site")] = login;
        return ReturnRecord.CreateRecord(ReturnCode.Success);
    }

    public ReturnRecord GetPossibleDBVersions(out Version[] versions, bool includeCurrent, bool includeUpgrades, bool includeDowngrades, bool includeUnreachable, string dataStore)
    {
        // Only one schema version exists: the current one; there is nothing to upgrade or downgrade to.
        versions = includeCurrent ? new[] { SchemaVersion } : Array.Empty<Version>();
        return ReturnRecord.CreateRecord(ReturnCode.Success);
    }

    public ReturnRecord GetDBVersionChangeScript(out string script, out bool needsExclusive, out bool canUndo, string databaseName, Version targetVersion, string dataStore, bool isAzureDatabase)
    {
        script = null;
        needsExclusive = false;
        canUndo = false;
        return ReturnRecord.CreateRecord(ReturnCode.NoDatabaseUpgradeAvailable);
    }

    public ReturnRecord GetSchemas(out string schema, string databaseName, string serviceGroupName, string scriptType, bool localDatabase, string sid, string dataStore)
    {
        schema = Schema(databaseName, scriptType, sid);
        return ReturnRecord.CreateRecord(ReturnCode.Success);
    }

    public ReturnRecord GetDBSchemaUsingConfiguration(out string schema, SchemaConfiguration schemaConfiguration)
    {
        schema = Schema(schemaConfiguration.DatabaseName, schemaConfiguration.ScriptType, schemaConfiguration.Sid);
        return ReturnRecord.CreateRecord(ReturnCode.Success);
    }

    public ReturnRecord SetServiceConfigurationData(out ServiceConfigurationData result, string name, string value, Guid? loggingId)
    {
        ConfigurationData[name] = value;
        result = new ServiceConfigurationData { Name = name, Value = value };
        return ReturnRecord.CreateRecord(ReturnCode.Success);
    }

    public ReturnRecord RemoveServiceConfigurationData(string name, Guid? loggingId) =>
        ReturnRecord.CreateRecord(ConfigurationData.Remove(name) ? ReturnCode.Success : ReturnCode.UnknownObject);

    public ReturnRecord GetDataStore(out DataStoreConfiguration[] dataStores)
    {
        dataStores = DataStores.Select(name => new DataStoreConfiguration
        {
            DataStore = name,
            ConnectionString = Connection(name),
            DatabaseType = Obrotro.Fma.Sdk.Dal.DatabaseType.SqlServer,
            Status = Connection(name) == null ? ServiceStatus.DBUnconfigured : ServiceStatus.OK,
        }).ToArray();
        return ReturnRecord.CreateRecord(ReturnCode.Success);
    }

    /// <summary>Resetting a data store gives it the site data store's connection again.</summary>
    public ReturnRecord ResetDataStore(out ServiceStatus status, string dataStore, Guid? loggingId)
    {
        status = ServiceStatus.Unknown;
        var name = DataStores.FirstOrDefault(d => string.Equals(d, dataStore, StringComparison.OrdinalIgnoreCase));
        if (name == null)
        {
            return ReturnRecord.CreateRecord(ReturnCode.UnknownDataStore);
        }

        Settings["DBConnection:" + name] = Connection(null);
        status = Connection(name) == null ? ServiceStatus.DBUnconfigured : ServiceStatus.OK;
        return ReturnRecord.CreateRecord(ReturnCode.Success);
    }

    public ReturnRecord SetServiceMetadata(out Dictionary<string, string> results, Guid[] objectIds, string objectName, Dictionary<string, string> properties, bool allowUpdate, Guid? loggingId)
    {
        results = new Dictionary<string, string>();
        if (objectIds?.Any(id => id != service.ServiceHostId) == true)
        {
            return ReturnRecord.CreateRecord(ReturnCode.UnknownObject);
        }

        foreach (var (key, value) in properties ?? new())
        {
            if (service.MetadataMap.ContainsKey(key) && !allowUpdate)
            {
                results[key] = value;
                continue;
            }

            service.MetadataMap[key] = value;
        }

        return ReturnRecord.CreateRecord(ReturnCode.Success);
    }

    public ReturnRecord RemoveServiceMetadata(Guid[] objectIds, string objectName, Dictionary<string, string> properties, Guid? loggingId)
    {
        if (objectIds?.Any(id => id != service.ServiceHostId) == true)
        {
            return ReturnRecord.CreateRecord(ReturnCode.UnknownObject);
        }

        foreach (var key in properties?.Keys ?? Enumerable.Empty<string>())
        {
            service.MetadataMap.Remove(key);
        }

        return ReturnRecord.CreateRecord(ReturnCode.Success);
    }

    /// <summary>One instance per served endpoint, at the address the stand-in listens on, run by the account the stand-in runs as.</summary>
    public ReturnRecord GetServiceInstances(out ServiceInstance[] serviceInstances)
    {
        serviceInstances = engine.Service.Endpoints.Select(e => new ServiceInstance
        {
            Address = new Uri(engine.Store.BaseAddress, e.Path).ToString(),
            Binding = "NfSoapHttpAnonymousPolicy",
            InterfaceType = e.Path.EndsWith("v2", StringComparison.OrdinalIgnoreCase) ? "SDK" : "SDK_V1",
            ServiceAccount = $"{Environment.UserDomainName}\\{Environment.UserName}",
            ServiceAccountSid = RunAsSid,
            ServiceType = engine.Service.ServiceType,
            ServiceGroupName = engine.Service.ServiceType,
            ServiceGroupUid = service.ServiceHostId,
            ServiceInstanceUid = Guid.NewGuid(),
            Version = e.Path.EndsWith("v2", StringComparison.OrdinalIgnoreCase) ? 2 : 1,
            MetadataMap = new Dictionary<string, string>(),
            Metadata = Array.Empty<Metadata>(),
        }).ToArray();
        return ReturnRecord.CreateRecord(ReturnCode.Success);
    }

    /// <summary>The SID of the account the stand-in runs as; off Windows the Unix user's SID (S-1-22-1-uid, the form Samba gives it).</summary>
    private static string RunAsSid => OperatingSystem.IsWindows() ? System.Security.Principal.WindowsIdentity.GetCurrent().User.Value : "S-1-22-1-" + getuid();

    [DllImport("libc")]
    private static extern uint getuid();

    public ReturnRecord ResetServiceGroupMembership(ServiceInstance[] configInterServiceInstance, Guid? loggingId)
    {
        Settings["ServiceGroupMembership"] = configInterServiceInstance ?? Array.Empty<ServiceInstance>();
        return ReturnRecord.CreateRecord(ReturnCode.Success);
    }

    public ReturnRecord ResetEnabledFeatures()
    {
        Settings.Remove("EnabledFeatures");
        return ReturnRecord.CreateRecord(ReturnCode.Success);
    }

    public ReturnRecord GetWorkflowStatus(out bool isComplete, out bool wasSuccess, Guid task)
    {
        var found = Task(task);
        isComplete = found != null && !found.Active;
        wasSuccess = found?.ExtendedProperties?.GetValueOrDefault("WasSuccess") is true;
        return ReturnRecord.CreateRecord(found == null ? ReturnCode.UnknownObject : ReturnCode.Success);
    }

    public ReturnRecord StopWorkflow(Guid task, Guid? loggingId)
    {
        var found = Task(task);
        if (found == null)
        {
            return ReturnRecord.CreateRecord(ReturnCode.UnknownObject);
        }

        if (found.Active)
        {
            found.Active = false;
            found.ExtendedProperties["WasSuccess"] = false;
        }

        return ReturnRecord.CreateRecord(ReturnCode.Success);
    }

    public ReturnRecord ClearWorkflow(Guid task, Guid? loggingId)
    {
        var found = Task(task);
        if (found == null)
        {
            return ReturnRecord.CreateRecord(ReturnCode.UnknownObject);
        }

        engine.Store.Rows(typeof(Obrotro.Fma.Sdk.CommonCmdlets.Task)).Remove(found);
        return ReturnRecord.CreateRecord(ReturnCode.Success);
    }

    private Obrotro.Fma.Sdk.CommonCmdlets.Task Task(Guid id) => engine.Store.All<Obrotro.Fma.Sdk.CommonCmdlets.Task>().FirstOrDefault(t => t.TaskId == id);

    private static ServiceStatus Parse(string connectionString, out string error)
    {
        error = null;
        try
        {
            var builder = new DbConnectionStringBuilder { ConnectionString = connectionString };
            if ((builder.ContainsKey("Server") || builder.ContainsKey("Data Source")) && (builder.ContainsKey("Database") || builder.ContainsKey("Initial Catalog")))
            {
                return ServiceStatus.OK;
            }

            error = "The connection string names no server or no database.";
        }
        catch (ArgumentException e)
        {
            error = e.Message;
        }

        return ServiceStatus.InvalidDBConnectionString;
    }

    /// <summary>The SQL that would hold the service's stored kinds: one table per kind, one column per simple property.</summary>
    private string Schema(string databaseName, string scriptType, string sid)
    {
        var schemaName = engine.Service.ServiceType + "Schema";
        var lines = new List<string> { $"-- {engine.Service.ServiceType} service schema {SchemaVersion} ({scriptType ?? "FullDatabase"})" };
        if (scriptType is null or "FullDatabase" or "Instance")
        {
            lines.Add($"IF DB_ID(N'{databaseName}') IS NULL CREATE DATABASE [{databaseName}];");
        }

        lines.Add($"USE [{databaseName}];");
        if (scriptType is null or "FullDatabase" or "Database")
        {
            lines.Add($"CREATE SCHEMA [{schemaName}];");
            foreach (var kind in engine.Service.Kinds.Values)
            {
                var columns = kind.Type.GetProperties().Where(p => SqlType(p.PropertyType) != null).Select(p => $"    [{p.Name}] {SqlType(p.PropertyType)}");
                lines.Add($"CREATE TABLE [{schemaName}].[{kind.Name}] (\n{string.Join(",\n", columns)}\n);");
            }
        }

        if (scriptType is "Login" or "FullDatabase" && !string.IsNullOrEmpty(sid))
        {
            lines.Add($"CREATE USER [{sid}] FOR LOGIN [{sid}]; GRANT EXECUTE ON SCHEMA::[{schemaName}] TO [{sid}];");
        }

        return string.Join("\n", lines) + "\n";
    }

    private static string SqlType(Type type)
    {
        type = Nullable.GetUnderlyingType(type) ?? type;
        return type == typeof(string) ? "NVARCHAR(MAX)" : type == typeof(Guid) ? "UNIQUEIDENTIFIER" : type == typeof(int) || type.IsEnum ? "INT"
            : type == typeof(bool) ? "BIT" : type == typeof(DateTime) ? "DATETIME2" : null;
    }
}
