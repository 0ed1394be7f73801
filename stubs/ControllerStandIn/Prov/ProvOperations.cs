// Stand-in for the controller services (not in the repo): what the Machine Creation service's operations mean
// beyond storing and finding objects (see ProvService for the rules). Every answer is computed from the store.
using System.Text.Json;
using ControllerStandIn.Engine;
using ControllerStandIn.Hyp;
using Obrotro.Fma.Sdk.CommonCmdlets;
using Obrotro.MachineCreation.Sdk;
using Acct = Obrotro.ADIdentity.Sdk;
using Host = Obrotro.Host.Sdk;
using Status = Obrotro.MachineCreation.Sdk.MachineCreationStatus;
using Task = Obrotro.Fma.Sdk.CommonCmdlets.Task;

namespace ControllerStandIn.Prov;

/// <summary>
/// Answers the Machine Creation service's operations from an in-memory Store that other services'
/// stubs share. Its own state, such as the ids of VMs it made, rearm counts and configuration data,
/// is kept under Store.SettingsOf("Prov"). Its hypervisor effects are only edits to the
/// HypInventory tree, such as adding or removing VM and snapshot nodes. Each long-running operation
/// goes through Run, which does the work before the job id is returned and then records a finished
/// Task and an OperationEvent. The real service instead returns while its tasks are still active
/// and reports progress as the work goes on. CommonGet turns GetTask, GetSchemeWarning and
/// GetServiceConfigurationData into views and passes every query to the engine's Query.
/// </summary>
public sealed class ProvOperations
{
    private static readonly System.Reflection.MethodInfo CommonGetMethod = typeof(IMachineCreationService).GetMethod(nameof(IMachineCreationService.CommonGet));

    private readonly ServiceEngine engine;

    public ProvOperations(ServiceEngine engine) => this.engine = engine;

    private Store Store => engine.Store;

    private List<ProvisioningScheme> Schemes => Store.All<ProvisioningScheme>().ToList();

    private List<ProvisionedVirtualMachine> Vms => Store.All<ProvisionedVirtualMachine>().ToList();

    /// <summary>Ids of the hypervisor VMs this service made (those it still tracks, and those it forgot).</summary>
    private HashSet<string> Made => (HashSet<string>)(Store.SettingsOf("Prov").TryGetValue("MadeVMs", out var made) ? made : Store.SettingsOf("Prov")["MadeVMs"] = new HashSet<string>());

    private static ReturnRecord R(Status status, params string[] items)
    {
        var record = ReturnRecord.CreateRecord(status);
        record.FormatItems = items;
        record.OtherData = new Dictionary<string, string>();
        return record;
    }

    private static ReturnRecord Ok => R(Status.Success);

    /// <summary>The VM configuration actually in force: the scheme's, overridden by the VM's own latest configuration.</summary>
    public static IEnumerable<object> ResultantSets(Store store) => store.All<ProvisionedVirtualMachine>().Select(vm =>
    {
        var scheme = store.All<ProvisioningScheme>().First(p => p.ProvisioningSchemeUid == vm.ProvisioningSchemeUid);
        var own = store.All<ProvisionedMachineConfiguration>().Where(c => c.VMId == vm.VMId).OrderBy(c => c.Version).LastOrDefault();
        return new ProvisionedMachineConfigurationResultantSet
        {
            ProvisioningSchemeName = scheme.ProvisioningSchemeName, ProvisioningSchemeUid = scheme.ProvisioningSchemeUid, VMId = vm.VMId, VMName = vm.VMName,
            CpuCount = own?.CpuCount ?? scheme.CpuCount, MemoryInMB = own?.MemoryInMB ?? scheme.MemoryMB, ServiceOffering = own?.ServiceOffering ?? scheme.ServiceOffering,
            MachineProfile = own?.MachineProfile ?? scheme.MachineProfile, CustomProperties = own?.CustomProperties ?? scheme.CustomProperties,
        };
    });

    // ---- lookups --------------------------------------------------------------------------------------------

    private ProvisioningScheme Scheme(string name, Guid uid) =>
        uid != Guid.Empty ? Schemes.FirstOrDefault(p => p.ProvisioningSchemeUid == uid) : Schemes.FirstOrDefault(p => string.Equals(p.ProvisioningSchemeName, name, StringComparison.OrdinalIgnoreCase));

    private List<ProvisionedVirtualMachine> VmsOf(ProvisioningScheme scheme) => Vms.Where(v => v.ProvisioningSchemeUid == scheme.ProvisioningSchemeUid).ToList();

    private Host.HostingUnit HostingUnit(string name, Guid uid) => Store.All<Host.HostingUnit>().FirstOrDefault(h =>
        uid != Guid.Empty ? h.HostingUnitUid == uid : string.Equals(h.HostingUnitName, name, StringComparison.OrdinalIgnoreCase));

    private Acct.IdentityPool Pool(string name, Guid uid) => Store.All<Acct.IdentityPool>().FirstOrDefault(p =>
        uid != Guid.Empty ? p.IdentityPoolUid == uid : string.Equals(p.IdentityPoolName, name, StringComparison.OrdinalIgnoreCase));

    private Hypervisor Hypervisor(Host.HostingUnit unit)
    {
        var connection = Store.All<Host.HypervisorConnection>().FirstOrDefault(c => c.HypervisorConnectionUid == unit.HypervisorConnection?.HypervisorConnectionUid) ?? unit.HypervisorConnection;
        return HypInventory.Of(Store).Find(connection);
    }

    /// <summary>The inventory item at a path inside a hosting unit ("Master.vm\Base.snapshot", either separator); null if none.</summary>
    private HypNode Node(Host.HostingUnit unit, string path)
    {
        var root = unit == null ? null : Hypervisor(unit)?.Find(unit.RootPath);
        if (root == null || string.IsNullOrEmpty(path))
        {
            return null;
        }

        foreach (var part in path.Split(new[] { '/', '\\' }, StringSplitOptions.RemoveEmptyEntries))
        {
            root = root?.Child(part.Replace("&#047;", "/").Replace("&#092;", "\\").Replace("&#038;", "&"));
        }

        return root;
    }

    private static string Normal(string path) => path?.Replace('/', '\\').Trim('\\');

    /// <summary>The first path of a scheme's settings that names no inventory item of its hosting unit, with the status that reports it.</summary>
    private ReturnRecord CheckPaths(Host.HostingUnit unit, NetworkMap[] networks, string serviceOffering, string machineProfile, string[] securityGroups)
    {
        foreach (var map in networks ?? Array.Empty<NetworkMap>())
        {
            if (Node(unit, map.NetworkPath) == null)
            {
                return R(Status.NetworkPathResolutionFailed, map.NetworkPath);
            }
        }

        if (!string.IsNullOrEmpty(serviceOffering) && Node(unit, serviceOffering) == null)
        {
            return R(Status.ServiceOfferingPathResolutionFailed, serviceOffering);
        }

        if (!string.IsNullOrEmpty(machineProfile) && Node(unit, machineProfile) == null)
        {
            return R(Status.MachineProfilePathResolutionFailed, machineProfile);
        }

        var missing = (securityGroups ?? Array.Empty<string>()).FirstOrDefault(g => Node(unit, g) == null);
        return missing != null ? R(Status.SecurityGroupPathResolutionFailed, missing) : Ok;
    }

    // ---- tasks ----------------------------------------------------------------------------------------------

    /// <summary>
    /// Runs a long-running operation as a task of the shared task table: the work is done now, the task is left
    /// finished, and an operation event tells of it. The work returns whether it succeeded.
    /// </summary>
    private Guid Run(JobType type, ProvisioningScheme scheme, Dictionary<string, object> properties, Func<bool> work)
    {
        var started = DateTime.UtcNow;
        // Because the work runs inline, a caller never sees a task Active or below 100 progress,
        // whereas the service's tasks report progress while they run. An exception thrown by the
        // work leaves the operation without a recorded task or event.
        var success = work();
        var task = new Task
        {
            TaskId = Guid.NewGuid(), Active = false, DateStarted = started, Host = Environment.MachineName,
            MetadataMap = new Dictionary<string, string>(), Metadata = Array.Empty<Metadata>(),
            ExtendedProperties = new Dictionary<string, object>(properties)
            {
                ["ServiceType"] = "Prov", ["Type"] = type, ["Status"] = success ? ProvTaskStatus.Completed : ProvTaskStatus.Terminated,
                ["TaskState"] = success ? "Finished" : "Failed", ["TaskProgress"] = 100, ["WasSuccess"] = success, ["DateFinished"] = DateTime.UtcNow,
                ["ProvisioningSchemeName"] = scheme?.ProvisioningSchemeName, ["ProvisioningSchemeUid"] = scheme?.ProvisioningSchemeUid ?? Guid.Empty,
            },
        };
        Store.Rows(typeof(Task)).Add(task);
        Event(type.ToString(), scheme, success ? "Information" : "Error", $"{type} {(success ? "finished" : "failed")}" + (scheme == null ? string.Empty : $" for provisioning scheme '{scheme.ProvisioningSchemeName}'"));
        return task.TaskId;
    }

    private void Event(string operation, ProvisioningScheme scheme, string severity, string message)
    {
        var events = Store.Rows(typeof(OperationEvent));
        events.Add(new OperationEvent
        {
            EventRecordId = events.Count == 0 ? 1 : events.Cast<OperationEvent>().Max(e => e.EventRecordId) + 1,
            EventCategory = "Operation", EventDateTime = DateTime.UtcNow, EventMessage = message, EventSeverity = severity, EventSource = "MachineCreation",
            EventState = "New", OperationName = operation, OperationType = operation, LinkedObjectType = scheme == null ? null : "ProvisioningScheme",
            LinkedObjectUid = scheme?.ProvisioningSchemeUid ?? Guid.Empty, OperationTargetName = scheme?.ProvisioningSchemeName, OperationTargetType = scheme == null ? null : "ProvisioningScheme",
        });
    }

    // ---- queries --------------------------------------------------------------------------------------------

    /// <summary>
    /// CommonGet as the engine answers it, after the service's own arguments: "$" arguments are hints (a hosting
    /// unit for image paths; others such as $Locale and $ShowAll change nothing here), tasks are matched on their
    /// extended properties too, and scheme warnings are read from the schemes.
    /// </summary>
    public ReturnRecord CommonGet(out int totalAvailableResultCount, out object[] records, string operationName, Dictionary<string, object> arguments, Dictionary<string, object> variables, string[] propertyList, int skip, int maximumResultCount, bool returnTotalAvailableResultCount)
    {
        arguments = new Dictionary<string, object>(arguments ?? new(), StringComparer.OrdinalIgnoreCase);
        var hints = arguments.Where(a => a.Key.StartsWith('$')).ToDictionary(a => a.Key[1..], a => a.Value, StringComparer.OrdinalIgnoreCase);
        foreach (var hint in hints.Keys)
        {
            arguments.Remove("$" + hint);
        }

        if (hints.TryGetValue("HostingUnitName", out var unit) && arguments.TryGetValue("MasterImageVM", out var image))
        {
            arguments["MasterImageVM"] = unit + "\\" + Normal(image as string);
        }

        IEnumerable<object> rows = null;
        if (operationName == "GetTask")
        {
            var own = arguments.Keys.Where(k => typeof(Task).GetProperty(k, System.Reflection.BindingFlags.IgnoreCase | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance) == null && k is not ("Filter" or "SortBy" or "FilterScope")).ToList();
            var wanted = own.ToDictionary(k => k, k => arguments[k], StringComparer.OrdinalIgnoreCase);
            own.ForEach(k => arguments.Remove(k));
            rows = Store.All<Task>().Where(t => t.ExtendedProperties?.GetValueOrDefault("ServiceType") as string == "Prov")
                .Where(t => wanted.All(w => t.ExtendedProperties.TryGetValue(w.Key, out var v) && System.Management.Automation.LanguagePrimitives.Equals(v, w.Value, true))).ToList();
        }
        else if (operationName == "GetSchemeWarning")
        {
            var schemes = Schemes.Where(p => (!arguments.TryGetValue("ProvisioningSchemeName", out var n) || System.Management.Automation.WildcardPattern.Get(n as string ?? "*", System.Management.Automation.WildcardOptions.IgnoreCase).IsMatch(p.ProvisioningSchemeName))
                && (!arguments.TryGetValue("ProvisioningSchemeUid", out var u) || Equals(u, p.ProvisioningSchemeUid)));
            arguments.Remove("ProvisioningSchemeName");
            arguments.Remove("ProvisioningSchemeUid");
            rows = schemes.SelectMany(p => p.Warnings ?? Array.Empty<ProvSchemeWarning>()).ToList();
        }

        else if (operationName == "GetServiceConfigurationData")
        {
            rows = ConfigurationData.Select(kv => new ServiceConfigurationData { Name = kv.Key, Value = kv.Value }).ToList();
        }

        if (rows != null)
        {
            engine.Service.View("Prov." + operationName, _ => rows);
            operationName = "Prov." + operationName;
        }

        var args = new object[] { 0, null, operationName, arguments, variables, propertyList, skip, maximumResultCount, returnTotalAvailableResultCount };
        var result = (ReturnRecord)new Query(engine).CommonGet(CommonGetMethod, args);
        totalAvailableResultCount = (int)args[0];
        records = (object[])args[1];
        result.FormatItems ??= Array.Empty<string>();
        result.OtherData ??= new Dictionary<string, string>();
        return result;
    }

    // ---- service configuration data and task metadata (kept per service: the store is shared) ------------------

    private Dictionary<string, string> ConfigurationData => (Dictionary<string, string>)(Store.SettingsOf("Prov").TryGetValue("ConfigurationData", out var data) ? data : Store.SettingsOf("Prov")["ConfigurationData"] = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase));

    public ReturnRecord SetServiceConfigurationData(out ServiceConfigurationData result, string name, string value, Guid? loggingId)
    {
        ConfigurationData[name] = value;
        result = new ServiceConfigurationData { Name = name, Value = value };
        return Ok;
    }

    public ReturnRecord RemoveServiceConfigurationData(string name, Guid? loggingId) =>
        ConfigurationData.Remove(name) ? Ok : R(Status.ObjectToDeleteDoesNotExist, name);

    private List<Task> ProvTasks(Guid[] ids) => Store.All<Task>().Where(t => t.ExtendedProperties?.GetValueOrDefault("ServiceType") as string == "Prov" && (ids ?? Array.Empty<Guid>()).Contains(t.TaskId)).ToList();

    /// <summary>Name/value pairs on tasks; a taken name is only replaced when allowUpdate (the refused pairs come back).</summary>
    public ReturnRecord SetTaskMetadata(out Dictionary<string, string> results, Guid[] objectIds, string objectName, Dictionary<string, string> properties, bool allowUpdate, Guid? loggingId)
    {
        results = new Dictionary<string, string>();
        var tasks = ProvTasks(objectIds);
        if (tasks.Count == 0)
        {
            return ReturnRecord.CreateRecord(ReturnCode.UnknownObject);
        }

        foreach (var task in tasks)
        {
            task.MetadataMap ??= new Dictionary<string, string>();
            foreach (var (key, value) in properties ?? new())
            {
                if (task.MetadataMap.ContainsKey(key) && !allowUpdate)
                {
                    results[key] = value;
                    continue;
                }

                task.MetadataMap[key] = value;
            }

            task.Metadata = task.MetadataMap.Select(kv => new Metadata { Property = kv.Key, Value = kv.Value }).ToArray();
        }

        return Ok;
    }

    public ReturnRecord RemoveTaskMetadata(Guid[] objectIds, string objectName, Dictionary<string, string> properties, Guid? loggingId)
    {
        var tasks = ProvTasks(objectIds);
        if (tasks.Count == 0)
        {
            return ReturnRecord.CreateRecord(ReturnCode.UnknownObject);
        }

        foreach (var task in tasks)
        {
            (properties?.Keys ?? Enumerable.Empty<string>()).ToList().ForEach(k => task.MetadataMap?.Remove(k));
            task.Metadata = (task.MetadataMap ?? new()).Select(kv => new Metadata { Property = kv.Key, Value = kv.Value }).ToArray();
        }

        return Ok;
    }

    /// <summary>Hands the service's running tasks over to another host.</summary>
    public ReturnRecord SwitchWorkflows(string host, Guid? loggingId)
    {
        // Run marks every task it records as inactive, so only tasks that other code put into the
        // shared table can match here. No workflow is actually moved: the only change is the Host
        // label.
        Store.All<Task>().Where(t => t.Active && t.ExtendedProperties?.GetValueOrDefault("ServiceType") as string == "Prov").ToList().ForEach(t => t.Host = host);
        return Ok;
    }

    // ---- schemes --------------------------------------------------------------------------------------------

    public ReturnRecord NewProvisioningScheme(out Guid jobId, string name, int cpuCount, int memoryMB, string masterImageHostingUnitName, string masterImage, string identityPoolName, Guid identityPoolUid, string hostingUnitName, Guid hostingUnitUid, bool cleanOnBoot, bool noImagePreparation, string[] scope, NetworkMap[] networkMaps, Dictionary<string, string> metadata, Guid? loggingId) =>
        NewProvisioningSchemeParameterized(out jobId, new NewProvisioningSchemeParameters
        {
            Name = name, CpuCount = cpuCount, MemoryMB = memoryMB, MasterImageHostingUnitName = masterImageHostingUnitName, MasterImage = masterImage, IdentityPoolName = identityPoolName,
            IdentityPoolUid = identityPoolUid, HostingUnitName = hostingUnitName, HostingUnitUid = hostingUnitUid, CleanOnBoot = cleanOnBoot, NoImagePreparation = noImagePreparation,
            Scope = scope, NetworkMaps = networkMaps, Metadata = metadata, ProvisioningSchemeType = nameof(ProvisioningSchemeType.MCS),
        }, loggingId);

    public ReturnRecord NewProvisioningSchemeParameterized(out Guid jobId, NewProvisioningSchemeParameters p, Guid? loggingId)
    {
        jobId = Guid.Empty;
        if (Scheme(p.Name, Guid.Empty) != null)
        {
            return R(Status.ProvisioningSchemeNameAlreadyExists);
        }

        var unit = HostingUnit(p.HostingUnitName, p.HostingUnitUid);
        if (unit == null)
        {
            return R(Status.HostingUnitNotFound);
        }

        var pool = Pool(p.IdentityPoolName, p.IdentityPoolUid);
        if (pool == null)
        {
            return R(Status.ForeignKeyObjectDoesNotExist);
        }

        var spec = p.ImageVersionSpecUid == null ? null : Store.All<ImageVersionSpec>().FirstOrDefault(s => s.ImageVersionSpecUid == p.ImageVersionSpecUid);
        if (p.ImageVersionSpecUid != null && spec == null)
        {
            return R(Status.ImageVersionSpecNotFound);
        }

        var imageUnit = spec != null ? HostingUnit(null, spec.HostingUnitUid) : HostingUnit(p.MasterImageHostingUnitName, Guid.Empty) ?? unit;
        var image = spec?.MasterImagePath ?? p.MasterImage;
        var master = Node(imageUnit, image);
        if (!string.IsNullOrEmpty(image) && master == null)
        {
            return R(Status.MasterVMImagePathResolutionFailed);
        }

        var paths = CheckPaths(unit, p.NetworkMaps, p.ServiceOffering, p.MachineProfile, p.SecurityGroups);
        if (!paths.IsSuccess)
        {
            return paths;
        }

        var scheme = new ProvisioningScheme
        {
            ProvisioningSchemeUid = Guid.NewGuid(), ProvisioningSchemeName = p.Name, ProvisioningSchemeType = p.ProvisioningSchemeType ?? nameof(ProvisioningSchemeType.MCS),
            CpuCount = p.CpuCount > 0 ? p.CpuCount : master?.CpuCount ?? 0, MemoryMB = p.MemoryMB > 0 ? p.MemoryMB : master?.MemoryMB ?? 0, HostingUnitName = unit.HostingUnitName, HostingUnitUid = unit.HostingUnitUid,
            IdentityPoolName = pool.IdentityPoolName, IdentityPoolUid = pool.IdentityPoolUid, CleanOnBoot = p.CleanOnBoot, MasterImageVM = Normal(image),
            MasterImageVMDate = DateTime.UtcNow, CurrentMasterImageUid = Guid.NewGuid(), NetworkMaps = p.NetworkMaps ?? Array.Empty<NetworkMap>(),
            ServiceOffering = p.ServiceOffering, MachineProfile = p.MachineProfile, SecurityGroups = p.SecurityGroups ?? Array.Empty<string>(), CustomProperties = p.CustomProperties,
            TenancyType = p.TenancyType, DedicatedTenancy = p.DedicatedTenancy, ResetAdministratorPasswords = p.ResetAdministratorPasswords, UseFullDiskCloneProvisioning = p.UseFullDiskCloneProvisioning,
            UseWriteBackCache = p.WriteBackCacheDiskSize > 0, WriteBackCacheDiskSize = p.WriteBackCacheDiskSize, WriteBackCacheMemorySize = p.WriteBackCacheMemorySize, WriteBackCacheDriveLetter = p.WriteBackCacheDriveLetter,
            PVSSite = p.PVSSite, PVSVDisk = p.PVSVDisk, ImageVersionSpecUid = spec?.ImageVersionSpecUid, ImageVersionNumber = spec?.ImageVersionNumber,
            ImageDefinitionName = spec == null ? null : Store.All<ImageDefinition>().FirstOrDefault(d => d.ImageDefinitionUid == spec.ImageDefinitionUid)?.ImageDefinitionName,
            DiskSize = master?.DiskGB ?? 0, ProvisioningSchemeVersion = 1, State = "Current", ControllerAddress = Array.Empty<string>(),
            MetadataMap = p.Metadata ?? new Dictionary<string, string>(), Scopes = (ScopeReference[])Shape.Convert(p.Scope ?? Array.Empty<string>(), typeof(ScopeReference[]), Store),
            Warnings = Array.Empty<ProvSchemeWarning>(),
        };
        jobId = Run(JobType.NewProvisioningScheme, scheme, new() { ["MasterImage"] = scheme.MasterImageVM, ["HostingUnitName"] = scheme.HostingUnitName, ["TaskState"] = nameof(NewProvisioningSchemeState.Finished) }, () =>
        {
            if (!p.Validate)
            {
                Store.Rows(typeof(ProvisioningScheme)).Add(scheme);
                Versioned(scheme);
                History(scheme, p.MasterImageNote, p.FunctionalLevel);
                if (!p.NoImagePreparation)
                {
                    Prepared(scheme);
                }
                SpecHistory(scheme);
            }

            return true;
        });
        return Ok;
    }

    /// <summary>Records the scheme's configuration as its current version.</summary>
    private void Versioned(ProvisioningScheme scheme) => Store.Rows(typeof(ProvisioningSchemeVersion)).Add(new ProvisioningSchemeVersion
    {
        ProvisioningSchemeName = scheme.ProvisioningSchemeName, ProvisioningSchemeUid = scheme.ProvisioningSchemeUid, Version = scheme.ProvisioningSchemeVersion,
        CpuCount = scheme.CpuCount, MemoryInMB = scheme.MemoryMB, ServiceOffering = scheme.ServiceOffering, MachineProfile = scheme.MachineProfile,
        NetworkMaps = scheme.NetworkMaps, SecurityGroups = scheme.SecurityGroups, CustomProperties = scheme.CustomProperties, VMMetadata = scheme.VMMetadata,
    });

    /// <summary>Records the scheme's master image in its image history (the path there starts with the hosting unit).</summary>
    private void History(ProvisioningScheme scheme, string note, string functionalLevel)
    {
        if (string.IsNullOrEmpty(scheme.MasterImageVM))
        {
            return;
        }

        foreach (var old in Store.All<VMImage>().Where(h => h.ProvisioningSchemeUid == scheme.ProvisioningSchemeUid && h.ImageStatus == nameof(ImageStatus.Current)))
        {
            old.ImageStatus = nameof(ImageStatus.Prepared);
        }

        Store.Rows(typeof(VMImage)).Add(new VMImage
        {
            VMImageHistoryUid = Guid.NewGuid(), ProvisioningSchemeName = scheme.ProvisioningSchemeName, ProvisioningSchemeUid = scheme.ProvisioningSchemeUid, Date = DateTime.UtcNow,
            MasterImageVM = scheme.HostingUnitName + "\\" + scheme.MasterImageVM, MasterImageId = scheme.CurrentMasterImageUid.ToString(), MasterImageNote = note,
            FunctionalLevel = functionalLevel, ImageStatus = nameof(ImageStatus.Current),
        });
    }

    private void SpecHistory(ProvisioningScheme scheme, string note = null)
    {
        var spec = Store.All<ImageVersionSpec>().FirstOrDefault(s => s.ImageVersionSpecUid == scheme.ImageVersionSpecUid);
        if (spec == null)
        {
            return;
        }

        Store.All<ProvSchemeImageVersionSpecHistory>().Where(h => h.ProvisioningSchemeUid == scheme.ProvisioningSchemeUid).ToList().ForEach(h => h.IsCurrent = false);
        Store.Rows(typeof(ProvSchemeImageVersionSpecHistory)).Add(new ProvSchemeImageVersionSpecHistory
        {
            ImageVersionSpecHistoryUid = Guid.NewGuid(), ProvisioningSchemeName = scheme.ProvisioningSchemeName, ProvisioningSchemeUid = scheme.ProvisioningSchemeUid, Date = DateTime.UtcNow,
            ImageVersionSpecUid = spec.ImageVersionSpecUid, ImageVersionUid = spec.ImageVersionUid, ImageVersionNumber = spec.ImageVersionNumber, ImageNote = note,
            ImageDefinitionName = Store.All<ImageDefinition>().FirstOrDefault(d => d.ImageDefinitionUid == spec.ImageDefinitionUid)?.ImageDefinitionName,
            ImageVersionSpecStatus = spec.ImageVersionSpecStatus, IsCurrent = true,
        });
    }

    public ReturnRecord SetProvisioningScheme(out ProvisioningScheme provisioningScheme, string provisioningSchemeName, Guid provisioningSchemeUid, int vmCpuCount, bool setVMCpuCount, int vmMemoryMB, bool setVMMemoryMB, Guid identityPoolUid, string identityPoolName, string serviceOffering, bool passThru, Guid? loggingId) =>
        SetProvisioningSchemeParameterized(out provisioningScheme, new SetProvisioningSchemeParameters
        {
            Name = provisioningSchemeName, Uid = provisioningSchemeUid, CpuCount = vmCpuCount, SetCpuCount = setVMCpuCount, MemoryMB = vmMemoryMB, SetMemoryMB = setVMMemoryMB,
            IdentityPoolUid = identityPoolUid, IdentityPoolName = identityPoolName, ServiceOffering = serviceOffering, PassThru = passThru,
        }, loggingId);

    public ReturnRecord SetProvisioningSchemeParameterized(out ProvisioningScheme provisioningScheme, SetProvisioningSchemeParameters parameters, Guid? loggingId)
    {
        return SetProvisioningSchemeWithValidationFailures(out provisioningScheme, out _, parameters, loggingId);
    }

    /// <summary>
    /// Changes a scheme's configuration (a new scheme version), or with Version alone makes that version current.
    /// What would fail is listed as validation failures (with Validate nothing is changed; without, the first
    /// failure is the answer).
    /// </summary>
    public ReturnRecord SetProvisioningSchemeWithValidationFailures(out ProvisioningScheme provisioningScheme, out ProvSchemeValidationFailure[] validationFailures, SetProvisioningSchemeParameters p, Guid? loggingId)
    {
        provisioningScheme = null;
        validationFailures = Array.Empty<ProvSchemeValidationFailure>();
        var scheme = Scheme(p.Name, p.Uid);
        if (scheme == null)
        {
            return R(Status.ProvisioningSchemeNotFound);
        }

        var unit = HostingUnit(null, scheme.HostingUnitUid);
        var failures = new List<ProvSchemeValidationFailure>();
        ReturnRecord first = null;
        void Check(ReturnRecord record)
        {
            if (!record.IsSuccess)
            {
                first ??= record;
                failures.Add(new ProvSchemeValidationFailure { ErrorId = record.ReturnValue, ErrorCategory = "InvalidArgument", ErrorMessage = $"{record.ReturnValue}: {string.Join(", ", record.FormatItems)}" });
            }
        }

        Check(CheckPaths(unit, p.NetworkMaps, p.ServiceOffering, p.MachineProfile, p.SecurityGroups));
        var pool = string.IsNullOrEmpty(p.IdentityPoolName) && p.IdentityPoolUid == Guid.Empty ? null : Pool(p.IdentityPoolName, p.IdentityPoolUid);
        if ((!string.IsNullOrEmpty(p.IdentityPoolName) || p.IdentityPoolUid != Guid.Empty) && pool == null)
        {
            Check(R(Status.ForeignKeyObjectDoesNotExist, p.IdentityPoolName ?? p.IdentityPoolUid.ToString()));
        }

        var version = p.Version.HasValue ? Store.All<ProvisioningSchemeVersion>().FirstOrDefault(v => v.ProvisioningSchemeUid == scheme.ProvisioningSchemeUid && v.Version == p.Version) : null;
        if (p.Version.HasValue && version == null)
        {
            Check(R(Status.ProvisioningSchemeVersionNotFound, p.Version.ToString()));
        }

        if (!p.Version.HasValue && pool == null && !p.SetCpuCount && !p.SetMemoryMB && p.ServiceOffering == null && p.MachineProfile == null && p.NetworkMaps == null
            && p.SecurityGroups == null && p.CustomProperties == null && p.WriteBackCacheDiskSize == null && p.WriteBackCacheMemorySize == null)
        {
            Check(R(Status.NoConfigurationParametersProvided));
        }

        validationFailures = failures.ToArray();
        if (failures.Count > 0 || p.Validate)
        {
            return p.Validate ? Ok : first;
        }

        if (version != null)
        {
            (scheme.CpuCount, scheme.MemoryMB, scheme.ServiceOffering, scheme.MachineProfile) = (version.CpuCount ?? scheme.CpuCount, version.MemoryInMB ?? scheme.MemoryMB, version.ServiceOffering, version.MachineProfile);
            (scheme.NetworkMaps, scheme.SecurityGroups, scheme.CustomProperties, scheme.ProvisioningSchemeVersion) = (version.NetworkMaps, version.SecurityGroups, version.CustomProperties, version.Version);
        }
        else
        {
            scheme.CpuCount = p.SetCpuCount ? p.CpuCount : scheme.CpuCount;
            scheme.MemoryMB = p.SetMemoryMB ? p.MemoryMB : scheme.MemoryMB;
            scheme.ServiceOffering = p.ServiceOffering ?? scheme.ServiceOffering;
            scheme.MachineProfile = p.MachineProfile ?? scheme.MachineProfile;
            scheme.NetworkMaps = p.NetworkMaps ?? scheme.NetworkMaps;
            scheme.SecurityGroups = p.SecurityGroups ?? scheme.SecurityGroups;
            scheme.CustomProperties = p.CustomProperties ?? scheme.CustomProperties;
            scheme.WriteBackCacheDiskSize = p.WriteBackCacheDiskSize ?? scheme.WriteBackCacheDiskSize;
            scheme.WriteBackCacheMemorySize = p.WriteBackCacheMemorySize ?? scheme.WriteBackCacheMemorySize;
            if (pool != null)
            {
                (scheme.IdentityPoolName, scheme.IdentityPoolUid) = (pool.IdentityPoolName, pool.IdentityPoolUid);
            }

            scheme.ProvisioningSchemeVersion = Store.All<ProvisioningSchemeVersion>().Where(v => v.ProvisioningSchemeUid == scheme.ProvisioningSchemeUid).Select(v => v.Version).DefaultIfEmpty(0).Max() + 1;
            Versioned(scheme);
        }

        provisioningScheme = p.PassThru ? (ProvisioningScheme)engine.Completed(scheme) : null;
        return Ok;
    }

    public ReturnRecord RenameProvisioningScheme(out ProvisioningScheme provisioningScheme, string provisioningSchemeName, Guid provisioningSchemeUid, string newProvisioningSchemeName, bool passThru, Guid? loggingId)
    {
        provisioningScheme = null;
        var scheme = Scheme(provisioningSchemeName, provisioningSchemeUid);
        if (scheme == null)
        {
            return R(Status.ProvisioningSchemeNotFound);
        }

        if (Scheme(newProvisioningSchemeName, Guid.Empty) is { } other && other != scheme)
        {
            return R(Status.ProvisioningSchemeNameAlreadyExists);
        }

        scheme.ProvisioningSchemeName = newProvisioningSchemeName;
        foreach (var named in Store.All<VMImage>().Where(h => h.ProvisioningSchemeUid == scheme.ProvisioningSchemeUid).Cast<object>()
            .Concat(Store.All<ProvisionedSnapshot>().Where(s => s.ProvisioningSchemeUid == scheme.ProvisioningSchemeUid))
            .Concat(Store.All<ProvisioningSchemeVersion>().Where(v => v.ProvisioningSchemeUid == scheme.ProvisioningSchemeUid))
            .Concat(Store.All<ProvisionedMachineConfiguration>().Where(c => c.ProvisioningSchemeUid == scheme.ProvisioningSchemeUid))
            .Concat(Store.All<ProvSchemeImageVersionSpecHistory>().Where(h => h.ProvisioningSchemeUid == scheme.ProvisioningSchemeUid)))
        {
            Shape.Property(named.GetType(), "ProvisioningSchemeName").SetValue(named, newProvisioningSchemeName);
        }

        provisioningScheme = passThru ? (ProvisioningScheme)engine.Completed(scheme) : null;
        return Ok;
    }

    public ReturnRecord RemoveProvisioningScheme(string provisioningSchemeName, Guid provisioningSchemeUid, bool forgetVM, Guid? loggingId) =>
        RemoveProvisioningSchemeParameterized(out _, new RemoveProvSchemeParameters { ProvSchemeName = provisioningSchemeName, ProvSchemeUid = provisioningSchemeUid, ForgetVM = forgetVM }, loggingId);

    /// <summary>A scheme that still has VMs is only removed when they are forgotten (left on the hypervisor) or purged from the database.</summary>
    public ReturnRecord RemoveProvisioningSchemeParameterized(out Guid jobId, RemoveProvSchemeParameters p, Guid? loggingId)
    {
        jobId = Guid.Empty;
        var scheme = Scheme(p.ProvSchemeName, p.ProvSchemeUid);
        if (scheme == null)
        {
            return R(Status.ProvisioningSchemeNotFound);
        }

        var vms = VmsOf(scheme);
        if (vms.Count > 0 && !p.ForgetVM && !p.PurgeDBOnly)
        {
            return R(Status.UnableToRemoveProvisioningSchemeDueToAssociatedVM);
        }

        jobId = Run(JobType.RemoveProvScheme, scheme, new(), () =>
        {
            vms.ForEach(vm => Forget(vm));
            foreach (var type in new[] { typeof(VMImage), typeof(ProvisioningSchemeVersion), typeof(ProvSchemeImageVersionSpecHistory), typeof(ProvisionedSnapshot), typeof(ProvisionedMachineConfiguration) })
            {
                Store.Rows(type).RemoveAll(r => Equals(Shape.Property(type, "ProvisioningSchemeUid").GetValue(r), scheme.ProvisioningSchemeUid));
            }

            var pending = Store.Rows(typeof(PendingImageDelete));
            pending.Add(new PendingImageDelete
            {
                Id = pending.Count == 0 ? 1 : pending.Cast<PendingImageDelete>().Max(d => d.Id) + 1, HostingUnitUid = scheme.HostingUnitUid, ImageId = scheme.CurrentMasterImageUid.ToString(),
                PendingState = "Pending", Reason = $"Provisioning scheme '{scheme.ProvisioningSchemeName}' removed", StorageId = HostingUnit(null, scheme.HostingUnitUid)?.Storage?.FirstOrDefault()?.StorageId, TimeAdded = DateTime.UtcNow,
            });
            return Store.Rows(typeof(ProvisioningScheme)).Remove(scheme);
        });
        return Ok;
    }

    public ReturnRecord UnlockProvisionScheme(Guid provisioningSchemeUid, string provisioningSchemeName, Guid? loggingId)
    {
        var scheme = Scheme(provisioningSchemeName, provisioningSchemeUid);
        if (scheme == null)
        {
            return R(Status.ProvisioningSchemeNotFound);
        }

        scheme.TaskId = null;
        scheme.State = "Current";
        return Ok;
    }

    public ReturnRecord AddProvisioningSchemeControllerAddressList(out ProvisioningScheme after, string provisioningSchemeName, Guid provisioningSchemeUid, string[] addressList, Guid? loggingId)
    {
        after = Scheme(provisioningSchemeName, provisioningSchemeUid);
        if (after == null)
        {
            return R(Status.ProvisioningSchemeNotFound);
        }

        after.ControllerAddress = (after.ControllerAddress ?? Array.Empty<string>()).Concat(addressList ?? Array.Empty<string>()).Distinct(StringComparer.OrdinalIgnoreCase).ToArray();
        return Ok;
    }

    /// <summary>Each address gets its own result: ControllerAddressNotFound for one the scheme does not hold.</summary>
    public ReturnRecord RemoveProvisioningSchemeControllerAddressList(out ReturnRecord[] results, out ProvisioningScheme after, string provisioningSchemeName, Guid provisioningSchemeUid, string[] addressList, Guid? loggingId)
    {
        results = Array.Empty<ReturnRecord>();
        after = Scheme(provisioningSchemeName, provisioningSchemeUid);
        if (after == null)
        {
            return R(Status.ProvisioningSchemeNotFound);
        }

        var current = (after.ControllerAddress ?? Array.Empty<string>()).ToList();
        results = (addressList ?? Array.Empty<string>()).Select(a => current.RemoveAll(c => string.Equals(c, a, StringComparison.OrdinalIgnoreCase)) > 0 ? Ok : R(Status.ControllerAddressNotFound, a)).ToArray();
        after.ControllerAddress = current.ToArray();
        return Ok;
    }

    public ReturnRecord ExportProvScheme(out string provisioningScheme, string provisioningSchemeName, Guid provisioningSchemeUid)
    {
        var scheme = Scheme(provisioningSchemeName, provisioningSchemeUid);
        provisioningScheme = scheme == null ? null : JsonSerializer.Serialize(scheme, new JsonSerializerOptions { WriteIndented = true });
        return scheme == null ? R(Status.ProvisioningSchemeNotFound) : Ok;
    }

    public ReturnRecord ImportProvScheme(out ProvisioningScheme createdProvisioningScheme, string provisioningSchemeData, Guid? loggingId) =>
        ImportProvSchemeParameterized(out createdProvisioningScheme, new ImportProvisioningSchemeParameters { ImportData = provisioningSchemeData }, loggingId);

    /// <summary>An exported scheme comes back as a new scheme (new uid, no VMs) on a hosting unit and pool that exist.</summary>
    public ReturnRecord ImportProvSchemeParameterized(out ProvisioningScheme createdProvisioningScheme, ImportProvisioningSchemeParameters p, Guid? loggingId)
    {
        createdProvisioningScheme = null;
        ProvisioningScheme scheme;
        try
        {
            scheme = JsonSerializer.Deserialize<ProvisioningScheme>(p.ImportData ?? string.Empty);
        }
        catch (JsonException)
        {
            return R(Status.InvalidImportProvSchemeData);
        }

        if (scheme == null || string.IsNullOrEmpty(scheme.ProvisioningSchemeName))
        {
            return R(Status.InvalidImportProvSchemeData);
        }

        if (Scheme(scheme.ProvisioningSchemeName, Guid.Empty) != null)
        {
            return R(Status.ProvisioningSchemeNameAlreadyExists);
        }

        if (HostingUnit(scheme.HostingUnitName, Guid.Empty) is not { } unit)
        {
            return R(Status.HostingUnitNotFound);
        }

        scheme.ProvisioningSchemeUid = Guid.NewGuid();
        scheme.HostingUnitUid = unit.HostingUnitUid;
        scheme.IdentityPoolUid = Pool(scheme.IdentityPoolName, Guid.Empty)?.IdentityPoolUid ?? Guid.Empty;
        scheme.ProvisioningSchemeVersion = 1;
        scheme.TaskId = null;
        if (p.Scope != null)
        {
            scheme.Scopes = (ScopeReference[])Shape.Convert(p.Scope, typeof(ScopeReference[]), Store);
        }

        Store.Rows(typeof(ProvisioningScheme)).Add(scheme);
        Versioned(scheme);
        History(scheme, null, null);
        createdProvisioningScheme = (ProvisioningScheme)engine.Completed(scheme);
        return Ok;
    }

    /// <summary>Publishes a new master image to the scheme: its VMs are out of date until their OS disks are reset.</summary>
    public ReturnRecord PublishImageParameterized(out Guid jobId, PublishImageParameters p, Guid? loggingId)
    {
        jobId = Guid.Empty;
        var scheme = Scheme(p.ProvSchemeName, p.ProvSchemeUid);
        if (scheme == null)
        {
            return R(Status.ProvisioningSchemeNotFound);
        }

        if (scheme.ProvisioningSchemeType == nameof(ProvisioningSchemeType.PVS))
        {
            return R(Status.PublishImageNotSupportedForPVSCatalog);
        }

        var unit = HostingUnit(p.MasterImageHostingUnitName, Guid.Empty) ?? HostingUnit(null, scheme.HostingUnitUid);
        if (Node(unit, p.MasterImage) == null)
        {
            return R(Status.MasterVMImagePathResolutionFailed);
        }

        jobId = Run(JobType.PublishImage, scheme, new() { ["MasterImage"] = Normal(p.MasterImage), ["HostingUnitName"] = scheme.HostingUnitName }, () =>
        {
            if (!p.DoNotMakeImageCurrent)
            {
                scheme.MasterImageVM = Normal(p.MasterImage);
                scheme.MasterImageVMDate = DateTime.UtcNow;
                scheme.CurrentMasterImageUid = Guid.NewGuid();
                History(scheme, p.MasterImageNote, p.FunctionalLevel);
                Prepared(scheme);
            }

            return true;
        });
        return Ok;
    }

    public ReturnRecord PublishImageByName(out Guid jobId, string provSchemeName, string masterImageHostingUnitName, string masterImage, bool doNotStoreOldImage, Guid? loggingId) =>
        PublishImageParameterized(out jobId, new PublishImageParameters { ProvSchemeName = provSchemeName, MasterImageHostingUnitName = masterImageHostingUnitName, MasterImage = masterImage, DoNotStoreOldImage = doNotStoreOldImage }, loggingId);

    public ReturnRecord PublishImageByUid(out Guid jobId, Guid provSchemeUid, string masterImageHostingUnitName, string masterImage, bool doNotStoreOldImage, Guid? loggingId) =>
        PublishImageParameterized(out jobId, new PublishImageParameters { ProvSchemeUid = provSchemeUid, MasterImageHostingUnitName = masterImageHostingUnitName, MasterImage = masterImage, DoNotStoreOldImage = doNotStoreOldImage }, loggingId);

    /// <summary>Makes an image of the scheme's history current again (or the newest one prepared but not made current).</summary>
    public ReturnRecord PublishPreparedImage(Guid provSchemeUid, string provSchemeName, bool doNotStoreOldImage, Guid? loggingId)
    {
        var scheme = Scheme(provSchemeName, provSchemeUid);
        var prepared = scheme == null ? null : Store.All<VMImage>().Where(h => h.ProvisioningSchemeUid == scheme.ProvisioningSchemeUid && h.ImageStatus == nameof(ImageStatus.Prepared)).OrderBy(h => h.Date).LastOrDefault();
        if (prepared == null)
        {
            return R(scheme == null ? Status.ProvisioningSchemeNotFound : Status.ProvisioningSchemeVMPreparedImageNotFound);
        }

        scheme.MasterImageVM = prepared.MasterImageVM[(prepared.MasterImageVM.IndexOf('\\') + 1)..];
        scheme.CurrentMasterImageUid = Guid.NewGuid();
        History(scheme, prepared.MasterImageNote, prepared.FunctionalLevel);
        return Ok;
    }

    /// <summary>Takes an image of the scheme's history out of use (a current image cannot be).</summary>
    public ReturnRecord UnpublishImageByHistoryUid(Guid vmImageHistoryUid, Guid? loggingId)
    {
        var entry = Store.All<VMImage>().FirstOrDefault(h => h.VMImageHistoryUid == vmImageHistoryUid);
        if (entry == null)
        {
            return R(Status.ProvisioningSchemeVMImageHistoryToDeleteNotFound);
        }

        if (entry.ImageStatus == nameof(ImageStatus.Current))
        {
            return R(Status.ProvisioningSchemeVMImageHistoryCannotBeUnpublished);
        }

        entry.ImageStatus = nameof(ImageStatus.Deleted);
        return Ok;
    }

    public ReturnRecord UnpublishImageByScheme(Guid provisioningSchemeUid, string provisioningSchemeName, Guid? loggingId)
    {
        var scheme = Scheme(provisioningSchemeName, provisioningSchemeUid);
        if (scheme == null)
        {
            return R(Status.ProvisioningSchemeNotFound);
        }

        Store.All<VMImage>().Where(h => h.ProvisioningSchemeUid == scheme.ProvisioningSchemeUid && h.ImageStatus == nameof(ImageStatus.Prepared)).ToList().ForEach(h => h.ImageStatus = nameof(ImageStatus.Deleted));
        return Ok;
    }

    public ReturnRecord RemoveProvisionSchemeVMImageHistoryByUid(Guid provSchemeVMImageHistoryUid, Guid? loggingId) =>
        RemoveHistory(h => h.VMImageHistoryUid == provSchemeVMImageHistoryUid);

    public ReturnRecord RemoveProvisionSchemeVMImageHistoryBySchemeUid(Guid provisioningSchemeUid, Guid? loggingId) =>
        RemoveHistory(h => h.ProvisioningSchemeUid == provisioningSchemeUid);

    public ReturnRecord RemoveProvisionSchemeVMImageHistoryBySchemeName(string provisioningSchemeName, Guid? loggingId) =>
        RemoveHistory(h => string.Equals(h.ProvisioningSchemeName, provisioningSchemeName, StringComparison.OrdinalIgnoreCase));

    /// <summary>History entries go, except the current image of a scheme.</summary>
    private ReturnRecord RemoveHistory(Func<VMImage, bool> which)
    {
        var entries = Store.All<VMImage>().Where(which).ToList();
        if (entries.Count == 0)
        {
            return R(Status.ProvisioningSchemeVMImageHistoryToDeleteNotFound);
        }

        entries.Where(h => h.ImageStatus != nameof(ImageStatus.Current)).ToList().ForEach(h => Store.Rows(typeof(VMImage)).Remove(h));
        return entries.Count == 1 && entries[0].ImageStatus == nameof(ImageStatus.Current) ? R(Status.ProvisioningSchemeVMImageHistoryEntryNotDeleted) : Ok;
    }

    public ReturnRecord RemoveProvSchemeImageVersionSpecHistoryByUid(Guid imageVersionSpecHistoryUid, Guid? loggingId) =>
        RemoveSpecHistory(h => h.ImageVersionSpecHistoryUid == imageVersionSpecHistoryUid);

    public ReturnRecord RemoveProvSchemeImageVersionSpecHistoryByScheme(Guid? provisioningSchemeUid, string provisioningSchemeName, Guid? loggingId) =>
        RemoveSpecHistory(h => provisioningSchemeUid is { } uid && uid != Guid.Empty ? h.ProvisioningSchemeUid == uid : string.Equals(h.ProvisioningSchemeName, provisioningSchemeName, StringComparison.OrdinalIgnoreCase));

    private ReturnRecord RemoveSpecHistory(Func<ProvSchemeImageVersionSpecHistory, bool> which)
    {
        var entries = Store.All<ProvSchemeImageVersionSpecHistory>().Where(which).ToList();
        if (entries.Count == 0)
        {
            return R(Status.ProvSchemeImageVersionSpecHistoryNotFound);
        }

        entries.Where(h => !h.IsCurrent).ToList().ForEach(h => Store.Rows(typeof(ProvSchemeImageVersionSpecHistory)).Remove(h));
        return entries.Count == 1 && entries[0].IsCurrent ? R(Status.UnableRemoveCurrentProvSchemeImageVersionSpecHistory) : Ok;
    }

    /// <summary>Moves the scheme to a prepared image version spec: its VMs get that image when their OS disks are reset.</summary>
    public ReturnRecord SetProvisioningSchemeImageParameterized(out Guid jobId, SetProvisioningSchemeImageParameters p, Guid? loggingId)
    {
        jobId = Guid.Empty;
        var scheme = Scheme(p.ProvSchemeName, p.ProvSchemeUid);
        var spec = Store.All<ImageVersionSpec>().FirstOrDefault(s => s.ImageVersionSpecUid == p.ImageVersionSpecUid);
        if (scheme == null || spec == null)
        {
            return R(scheme == null ? Status.ProvisioningSchemeNotFound : Status.ImageVersionSpecNotFound);
        }

        jobId = Run(JobType.SetProvisioningSchemeImage, scheme, new() { ["MasterImage"] = spec.MasterImagePath, ["HostingUnitName"] = scheme.HostingUnitName }, () =>
        {
            (scheme.ImageVersionSpecUid, scheme.ImageVersionNumber, scheme.MasterImageVM) = (spec.ImageVersionSpecUid, spec.ImageVersionNumber, Normal(spec.MasterImagePath));
            scheme.ImageDefinitionName = Store.All<ImageDefinition>().FirstOrDefault(d => d.ImageDefinitionUid == spec.ImageDefinitionUid)?.ImageDefinitionName;
            scheme.CurrentMasterImageUid = Guid.NewGuid();
            SpecHistory(scheme, p.MasterImageNote);
            return true;
        });
        return Ok;
    }

    public ReturnRecord RemoveProvSchemeVersion(RemoveProvSchemeVersionParameters p, Guid? loggingId)
    {
        var scheme = Scheme(p.ProvSchemeName, p.ProvSchemeUid);
        var version = scheme == null ? null : Store.All<ProvisioningSchemeVersion>().FirstOrDefault(v => v.ProvisioningSchemeUid == scheme.ProvisioningSchemeUid && v.Version == p.Version);
        if (version == null)
        {
            return R(scheme == null ? Status.ProvisioningSchemeNotFound : Status.ProvisioningSchemeVersionNotFound);
        }

        if (scheme.ProvisioningSchemeVersion == p.Version)
        {
            return R(Status.CannotRemoveCurrentProvisioningSchemeVersion);
        }

        if (VmsOf(scheme).Any(vm => vm.ProvisioningSchemeVersion == p.Version))
        {
            return R(Status.ProvisioningSchemeVersionRemovalConflict);
        }

        Store.Rows(typeof(ProvisioningSchemeVersion)).Remove(version);
        return Ok;
    }

    public ReturnRecord TestProvInventoryItem(out string[] errors, string hostingUnitName, Guid hostingUnitUid, string inventoryPath)
    {
        errors = Array.Empty<string>();
        var unit = HostingUnit(hostingUnitName, hostingUnitUid);
        if (unit == null)
        {
            return R(Status.HostingUnitNotFound);
        }

        var path = Normal(inventoryPath) ?? string.Empty;
        var prefix = "HostingUnits\\" + unit.HostingUnitName + "\\";
        var at = path.IndexOf(prefix, StringComparison.OrdinalIgnoreCase);
        path = at >= 0 ? path[(at + prefix.Length)..] : path;
        errors = Node(unit, path) == null ? new[] { $"The inventory item '{inventoryPath}' does not exist in hosting unit '{unit.HostingUnitName}'." } : Array.Empty<string>();
        return Ok;
    }

    // ---- warnings -------------------------------------------------------------------------------------------

    /// <summary>
    /// The warnings a Set/Remove-ProvSchemeWarning call selects: those of one scheme (by name or uid), else
    /// those with one warning id on every scheme, or with all every warning.
    /// </summary>
    private ReturnRecord Warnings(string name, Guid uid, int warningId, bool all, out List<(ProvisioningScheme Scheme, ProvSchemeWarning Warning)> selected)
    {
        selected = new();
        var byScheme = !string.IsNullOrEmpty(name) || uid != Guid.Empty;
        var scheme = byScheme ? Scheme(name, uid) : null;
        if (byScheme && scheme == null)
        {
            return R(Status.ProvisioningSchemeNotFound);
        }

        if (!byScheme && !all && !Enum.IsDefined(typeof(ProvSchemeWarningType), warningId))
        {
            return R(Status.InvalidWarningId, warningId.ToString());
        }

        selected = (byScheme ? new List<ProvisioningScheme> { scheme } : Schemes)
            .SelectMany(p => (p.Warnings ?? Array.Empty<ProvSchemeWarning>()).Where(w => byScheme || all || (int)w.WarningId == warningId).Select(w => (p, w))).ToList();
        return Ok;
    }

    /// <summary>Acknowledges the selected warnings (their state in the warning's data).</summary>
    public ReturnRecord SetProvisioningSchemeWarning(string provisioningSchemeName, Guid provisioningSchemeUid, int warningId, bool all)
    {
        var result = Warnings(provisioningSchemeName, provisioningSchemeUid, warningId, all, out var selected);
        selected.ForEach(s => (s.Warning.WarningData ??= new Dictionary<string, string>())["WarningStateType"] = "Acknowledged");
        return result;
    }

    public ReturnRecord RemoveProvisioningSchemeWarning(string provisioningSchemeName, Guid provisioningSchemeUid, int warningId, bool all)
    {
        var result = Warnings(provisioningSchemeName, provisioningSchemeUid, warningId, all, out var selected);
        selected.ForEach(s => s.Scheme.Warnings = s.Scheme.Warnings.Where(w => w != s.Warning).ToArray());
        return result;
    }

    /// <summary>
    /// Preparing an image rearms its operating system, which can only be done so often: from the fourth
    /// preparation of the same image the scheme is warned.
    /// </summary>
    private void Prepared(ProvisioningScheme scheme)
    {
        var counts = (Dictionary<string, int>)(Store.SettingsOf("Prov").TryGetValue("Rearms", out var c) ? c : Store.SettingsOf("Prov")["Rearms"] = new Dictionary<string, int>(StringComparer.OrdinalIgnoreCase));
        var image = scheme.HostingUnitName + "\\" + scheme.MasterImageVM;
        counts[image] = counts.GetValueOrDefault(image) + 1;
        if (counts[image] > 3 && !(scheme.Warnings ?? Array.Empty<ProvSchemeWarning>()).Any(w => w.WarningId == ProvSchemeWarningType.ImagePreparationOSRearmCountExceeded))
        {
            scheme.Warnings = (scheme.Warnings ?? Array.Empty<ProvSchemeWarning>()).Append(new ProvSchemeWarning
            {
                WarningId = ProvSchemeWarningType.ImagePreparationOSRearmCountExceeded,
                WarningMessage = $"The operating system of image '{scheme.MasterImageVM}' has been rearmed {counts[image]} times.",
                WarningData = new Dictionary<string, string> { ["MasterImageVM"] = scheme.MasterImageVM, ["WarningStateType"] = "New" },
            }).ToArray();
        }
    }

    public ReturnRecord ClearProvisioningSchemeWarning(out ProvisioningScheme provisioningScheme, ClearProvisioningSchemeWarningParameters p, Guid? loggingId)
    {
        provisioningScheme = Scheme(p.Name, p.Uid);
        if (provisioningScheme == null || !p.All)
        {
            return R(provisioningScheme == null ? Status.ProvisioningSchemeNotFound : Status.OnlyAllWarningCurrentlySupported);
        }

        provisioningScheme.Warnings = Array.Empty<ProvSchemeWarning>();
        provisioningScheme = (ProvisioningScheme)engine.Completed(provisioningScheme);
        return Ok;
    }

    // ---- VMs ------------------------------------------------------------------------------------------------

    public ReturnRecord NewVm(out Guid jobId, string provSchemeName, Guid provSchemeUid, string[] adAccount, bool fastBuild, NetworkMap[] networkMaps, Guid? loggingId) =>
        NewVmParameterized(out jobId, new NewVmParameters { ProvSchemeName = provSchemeName, ProvSchemeUid = provSchemeUid, AdAccount = adAccount, NetworkMaps = networkMaps }, loggingId);

    /// <summary>One VM per AD account of the scheme's pool that is Available; the others are listed as failed.</summary>
    public ReturnRecord NewVmParameterized(out Guid jobId, NewVmParameters p, Guid? loggingId)
    {
        jobId = Guid.Empty;
        var scheme = Scheme(p.ProvSchemeName, p.ProvSchemeUid);
        if (scheme == null)
        {
            return R(Status.ProvisioningSchemeNotFound);
        }

        var unit = HostingUnit(null, scheme.HostingUnitUid);
        var master = Node(unit, scheme.MasterImageVM);
        var root = unit == null ? null : Hypervisor(unit)?.Find(unit.RootPath);
        var paths = CheckPaths(unit, p.NetworkMaps, null, null, p.SecurityGroups);
        if (!paths.IsSuccess)
        {
            return paths;
        }

        var created = new List<VirtualMachineCreation>();
        var failed = new List<VirtualMachineCreation>();
        jobId = Run(JobType.NewVirtualMachine, scheme, new(), () =>
        {
            var wanted = (p.AdAccount ?? Array.Empty<string>()).Select(n => (Name: n, Sid: (string)null)).Concat((p.AdAccountSid ?? Array.Empty<string>()).Select(s => (Name: (string)null, Sid: s)));
            foreach (var (name, sid) in wanted)
            {
                var account = Store.All<Acct.IdentityInPool>().FirstOrDefault(a => a.IdentityPoolUid == scheme.IdentityPoolUid
                    && (sid != null ? string.Equals(a.ADAccountSid, sid, StringComparison.OrdinalIgnoreCase) : string.Equals(a.ADAccountName?.TrimEnd('$'), name?.TrimEnd('$'), StringComparison.OrdinalIgnoreCase)));
                if (account == null || account.State != Acct.ADIdentityState.Available)
                {
                    failed.Add(new VirtualMachineCreation { ADAccountName = name ?? account?.ADAccountName, ADAccountSid = sid ?? account?.ADAccountSid, Status = "Failed",
                        StatusAdditionalInformation = account == null ? "The AD account is not in the provisioning scheme's identity pool." : $"The AD account is {account.State}." });
                    continue;
                }

                var vmName = account.ADAccountName[(account.ADAccountName.IndexOf('\\') + 1)..].TrimEnd('$');
                var node = root?.AddChild(new HypNode(vmName, Host.NodeType.Vm) { CpuCount = scheme.CpuCount, MemoryMB = scheme.MemoryMB, DiskGB = master?.DiskGB ?? 0, MacAddress = ControllerStandIn.Hyp.Hypervisor.Mac() });
                node?.Networks.AddRange(master?.Networks ?? new List<HypNode>());
                var vmId = node?.Id ?? Guid.NewGuid().ToString("N")[..12];
                Made.Add(vmId);
                account.State = Acct.ADIdentityState.InUse;
                Store.Rows(typeof(ProvisionedVirtualMachine)).Add(new ProvisionedVirtualMachine
                {
                    VMId = vmId, VMName = vmName, ADAccountName = account.ADAccountName, ADAccountSid = account.ADAccountSid, Domain = account.Domain,
                    ProvisioningSchemeUid = scheme.ProvisioningSchemeUid, ProvisioningSchemeVersion = scheme.ProvisioningSchemeVersion, HostingUnitUid = scheme.HostingUnitUid,
                    HypervisorConnectionUid = unit?.HypervisorConnection?.HypervisorConnectionUid ?? Guid.Empty, IdentityPoolUid = scheme.IdentityPoolUid,
                    CpuCount = scheme.CpuCount, MemoryMB = scheme.MemoryMB, CleanOnBoot = scheme.CleanOnBoot, CreationDate = DateTime.UtcNow, AssignedImage = scheme.MasterImageVM,
                    BootedImage = scheme.MasterImageVM, NetworkMaps = p.NetworkMaps ?? scheme.NetworkMaps, SecurityGroups = p.SecurityGroups ?? scheme.SecurityGroups,
                    StorageId = unit?.Storage?.FirstOrDefault()?.StorageId, UseWriteBackCache = scheme.UseWriteBackCache, WriteBackCacheDiskSize = scheme.WriteBackCacheDiskSize,
                    WriteBackCacheMemorySize = scheme.WriteBackCacheMemorySize, UseFullDiskCloneProvisioning = scheme.UseFullDiskCloneProvisioning, AdditionalStorage = new Dictionary<string, AdditionalStorageDiskImage>(),
                });
                created.Add(new VirtualMachineCreation { ADAccountName = account.ADAccountName, ADAccountSid = account.ADAccountSid, Domain = account.Domain, VMId = vmId, VMName = vmName, Status = "Success" });
            }

            return failed.Count == 0;
        });
        var id = jobId;
        var task = Store.All<Task>().First(t => t.TaskId == id);
        task.ExtendedProperties["CreatedVirtualMachines"] = created.ToArray();
        task.ExtendedProperties["FailedVirtualMachines"] = failed.ToArray();
        task.ExtendedProperties["VirtualMachinesCreatedCount"] = created.Count;
        task.ExtendedProperties["VirtualMachinesCreationFailedCount"] = failed.Count;
        return Ok;
    }

    private List<ProvisionedVirtualMachine> Named(ProvisioningScheme scheme, IEnumerable<string> names, out ReturnRecord missing)
    {
        var vms = VmsOf(scheme);
        var found = (names ?? Array.Empty<string>()).Select(n => vms.FirstOrDefault(v => string.Equals(v.VMName, n, StringComparison.OrdinalIgnoreCase) || string.Equals(v.VMId, n, StringComparison.OrdinalIgnoreCase))).ToList();
        var index = found.IndexOf(null);
        missing = index >= 0 ? R(Status.VMDoesNotExistForProvisioningScheme, names.ElementAt(index)) : Ok;
        return found;
    }

    /// <summary>Drops a VM's records; its hypervisor VM stays (and is then orphaned).</summary>
    private void Forget(ProvisionedVirtualMachine vm)
    {
        Store.Rows(typeof(ProvisionedVirtualMachine)).Remove(vm);
        Store.Rows(typeof(ProvisionedSnapshot)).RemoveAll(s => ((ProvisionedSnapshot)s).VMId == vm.VMId);
        Store.Rows(typeof(ProvisionedMachineConfiguration)).RemoveAll(c => ((ProvisionedMachineConfiguration)c).VMId == vm.VMId);
    }

    private HypNode VmNode(ProvisionedVirtualMachine vm) => HostingUnit(null, vm.HostingUnitUid) is { } unit ? Hypervisor(unit)?.FindById(vm.VMId) : null;

    /// <summary>Removes VMs (a locked one is refused); their hypervisor VMs go too unless forgotten or only purged from the database.</summary>
    public ReturnRecord RemoveVMs(out Guid jobId, string provisioningSchemeName, Guid provisioningSchemeUid, string[] names, bool purgeDBOnly, bool forgetVM, bool forget, Guid? loggingId)
    {
        jobId = Guid.Empty;
        var scheme = Scheme(provisioningSchemeName, provisioningSchemeUid);
        if (scheme == null)
        {
            return R(Status.ProvisioningSchemeNotFound);
        }

        var vms = Named(scheme, names, out var missing);
        if (!missing.IsSuccess)
        {
            return missing;
        }

        if (vms.FirstOrDefault(v => v.Lock) is { } locked)
        {
            return R(Status.VMAlreadyLocked, locked.VMName);
        }

        jobId = Run(JobType.RemoveVirtualMachine, scheme, new() { ["RemovedVirtualMachines"] = vms.Select(v => v.VMName).ToArray() }, () =>
        {
            foreach (var vm in vms)
            {
                if (!purgeDBOnly && !forgetVM && !forget && VmNode(vm) is { } node)
                {
                    node.Remove();
                    Made.Remove(vm.VMId);
                }

                Forget(vm);
            }

            return true;
        });
        return Ok;
    }

    public ReturnRecord LockProvisionedVM(string provSchemeName, Guid provSchemeUid, string[] vmId, string tag, Guid? loggingId) => Lock(provSchemeName, provSchemeUid, vmId, tag, true);

    public ReturnRecord UnlockProvisionedVM(string provSchemeName, Guid provSchemeUid, string[] vmId, Guid? loggingId) => Lock(provSchemeName, provSchemeUid, vmId, null, false);

    private ReturnRecord Lock(string schemeName, Guid schemeUid, string[] ids, string tag, bool locking)
    {
        var scheme = Scheme(schemeName, schemeUid);
        if (scheme == null)
        {
            return R(Status.ProvisioningSchemeNotFound);
        }

        var vms = Named(scheme, ids, out var missing);
        if (!missing.IsSuccess)
        {
            return missing;
        }

        if (vms.FirstOrDefault(v => v.Lock == locking) is { } already)
        {
            return R(locking ? Status.VMAlreadyLocked : Status.VMAlreadyUnlocked, already.VMName);
        }

        vms.ForEach(v => (v.Lock, v.Tag) = (locking, tag));
        return Ok;
    }

    /// <summary>Gives a VM its own configuration (a new VM configuration version), or takes it back to the scheme's.</summary>
    public ReturnRecord SetProvVM(SetProvVMParameters p, Guid? loggingId)
    {
        var scheme = Scheme(p.ProvSchemeName, p.ProvSchemeUid);
        if (scheme == null)
        {
            return R(Status.ProvisioningSchemeNotFound);
        }

        var vm = Named(scheme, new[] { p.VMName ?? p.VMId }, out var missing).FirstOrDefault();
        if (!missing.IsSuccess)
        {
            return missing;
        }

        var configurations = Store.Rows(typeof(ProvisionedMachineConfiguration));
        if (p.RevertToProvSchemeConfiguration)
        {
            configurations.RemoveAll(c => ((ProvisionedMachineConfiguration)c).VMId == vm.VMId);
            (vm.CpuCount, vm.MemoryMB, vm.ProvVMConfigurationVersion) = (scheme.CpuCount, scheme.MemoryMB, null);
            return Ok;
        }

        var paths = CheckPaths(HostingUnit(null, scheme.HostingUnitUid), null, p.ServiceOffering, p.MachineProfile, null);
        if (!paths.IsSuccess)
        {
            return paths;
        }

        if (p.CpuCount == null && p.MemoryInMB == null && p.ServiceOffering == null && p.MachineProfile == null && p.CustomProperties == null)
        {
            return R(Status.NoConfigurationParametersProvided);
        }

        var last = configurations.Cast<ProvisionedMachineConfiguration>().Where(c => c.VMId == vm.VMId).OrderBy(c => c.Version).LastOrDefault();
        var configuration = new ProvisionedMachineConfiguration
        {
            ProvisioningSchemeName = scheme.ProvisioningSchemeName, ProvisioningSchemeUid = scheme.ProvisioningSchemeUid, VMId = vm.VMId, VMName = vm.VMName, Version = (last?.Version ?? 0) + 1,
            CpuCount = p.CpuCount ?? last?.CpuCount, MemoryInMB = p.MemoryInMB ?? last?.MemoryInMB, ServiceOffering = p.ServiceOffering ?? last?.ServiceOffering,
            MachineProfile = p.MachineProfile ?? last?.MachineProfile, CustomProperties = p.CustomProperties ?? last?.CustomProperties,
        };
        configurations.Add(configuration);
        (vm.CpuCount, vm.MemoryMB, vm.ProvVMConfigurationVersion) = (configuration.CpuCount ?? scheme.CpuCount, configuration.MemoryInMB ?? scheme.MemoryMB, configuration.Version);
        return Ok;
    }

    /// <summary>Resetting the OS disk gives the VMs the scheme's current image and version; an identity disk reset keeps both.</summary>
    public ReturnRecord ResetVMDisksParameterized(out Guid jobId, ResetProvVMDiskParameters p, Guid? loggingId)
    {
        jobId = Guid.Empty;
        var scheme = Scheme(p.ProvSchemeName, p.ProvSchemeUid);
        if (scheme == null)
        {
            return R(Status.ProvisioningSchemeNotFound);
        }

        var vms = Named(scheme, p.Names, out var missing);
        if (!missing.IsSuccess)
        {
            return missing;
        }

        jobId = Run(JobType.ResetVMDisk, scheme, new() { ["DiskType"] = p.DiskType ?? "OS", ["VirtualMachines"] = vms.Select(v => v.VMName).ToArray() }, () =>
        {
            if (!string.Equals(p.DiskType, "Identity", StringComparison.OrdinalIgnoreCase))
            {
                vms.ForEach(v => (v.AssignedImage, v.BootedImage, v.ProvisioningSchemeVersion, v.ProvisioningSchemeUpdateVersion) = (scheme.MasterImageVM, scheme.MasterImageVM, scheme.ProvisioningSchemeVersion, null));
            }

            return true;
        });
        return Ok;
    }

    public ReturnRecord ResetVMDisks(out Guid jobId, string provisioningSchemeName, Guid provisioningSchemeUid, string[] names, Guid? loggingId) =>
        ResetVMDisksParameterized(out jobId, new ResetProvVMDiskParameters { ProvSchemeName = provisioningSchemeName, ProvSchemeUid = provisioningSchemeUid, Names = names, DiskType = "OS" }, loggingId);

    /// <summary>Moves the VMs' disks to another storage of the hosting unit.</summary>
    public ReturnRecord MoveVMDisks(out Guid jobId, string provisioningSchemeName, Guid provisioningSchemeUid, string[] names, string destinationStorageId, string diskType, Guid? loggingId)
    {
        jobId = Guid.Empty;
        var scheme = Scheme(provisioningSchemeName, provisioningSchemeUid);
        if (scheme == null)
        {
            return R(Status.ProvisioningSchemeNotFound);
        }

        var vms = Named(scheme, names, out var missing);
        if (!missing.IsSuccess)
        {
            return missing;
        }

        var unit = HostingUnit(null, scheme.HostingUnitUid);
        var storage = Hypervisor(unit)?.Root.Descendants().FirstOrDefault(n => n.Type == Host.NodeType.Storage && (n.Id == destinationStorageId || string.Equals(n.FullName, destinationStorageId, StringComparison.OrdinalIgnoreCase)));
        if (storage == null)
        {
            return R(Status.IllegalParameter, destinationStorageId);
        }

        jobId = Run(JobType.MoveVMDisk, scheme, new() { ["DestinationStorageId"] = storage.Id, ["DiskType"] = diskType }, () =>
        {
            foreach (var vm in vms)
            {
                vm.StorageId = diskType == nameof(DiskMovingType.Identity) ? vm.StorageId : storage.Id;
                vm.IdentityDiskStorage = diskType == nameof(DiskMovingType.OS) ? vm.IdentityDiskStorage : storage.Id;
            }

            return true;
        });
        return Ok;
    }

    public ReturnRecord ImportProvVM(out ImportProvVmModel[] vmsImportingStatus, string provisioningSchemeName, Guid provisioningSchemeUid, string provisioningVirtualMachineData, Guid? loggingId)
    {
        vmsImportingStatus = Array.Empty<ImportProvVmModel>();
        var scheme = Scheme(provisioningSchemeName, provisioningSchemeUid);
        if (scheme == null)
        {
            return R(Status.ProvisioningSchemeNotFound);
        }

        ImportProvVmModel[] wanted;
        try
        {
            using var document = JsonDocument.Parse(provisioningVirtualMachineData ?? string.Empty);
            var items = document.RootElement.ValueKind == JsonValueKind.Array ? document.RootElement.EnumerateArray().ToArray() : new[] { document.RootElement };
            wanted = items.Select(i => JsonSerializer.Deserialize<ImportProvVmModel>(i.GetRawText())).ToArray();
        }
        catch (JsonException)
        {
            return R(Status.IllegalParameter, nameof(provisioningVirtualMachineData));
        }

        var unit = HostingUnit(null, scheme.HostingUnitUid);
        foreach (var model in wanted)
        {
            var node = Hypervisor(unit)?.Root.Descendants().FirstOrDefault(n => n.Type == Host.NodeType.Vm && (n.Id == model.VMId || string.Equals(n.Name, model.VMName, StringComparison.OrdinalIgnoreCase)));
            model.ProvisioningSchemeName = scheme.ProvisioningSchemeName;
            model.ProvisioningSchemeUid = scheme.ProvisioningSchemeUid;
            if (node == null || Vms.Any(v => v.VMId == node.Id))
            {
                (model.ImportStatus, model.FailureReason) = ("Failed", node == null ? $"No VM named '{model.VMName}' on the hypervisor." : $"VM '{model.VMName}' is already provisioned.");
                continue;
            }

            (model.VMId, model.VMName, model.ImportStatus, model.HostingUnitUid, model.CreationDate) = (node.Id, node.Name, "Success", scheme.HostingUnitUid, DateTime.UtcNow);
            (model.CpuCount, model.MemoryMB, model.AssignedImage, model.ProvisioningSchemeVersion) = (node.CpuCount, node.MemoryMB, scheme.MasterImageVM, scheme.ProvisioningSchemeVersion);
            var vm = new ProvisionedVirtualMachine();
            foreach (var property in Shape.Writable(typeof(ProvisionedVirtualMachine)))
            {
                property.SetValue(vm, Shape.Property(typeof(ImportProvVmModel), property.Name)?.GetValue(model) ?? property.GetValue(vm));
            }

            Store.Rows(typeof(ProvisionedVirtualMachine)).Add(vm);
        }

        vmsImportingStatus = wanted;
        return Ok;
    }

    // ---- VM updates -----------------------------------------------------------------------------------------

    private ReturnRecord Window(string schemeName, Guid schemeUid, string[] vmNames, Action<ProvisioningScheme, ProvisionedVirtualMachine> change)
    {
        var scheme = Scheme(schemeName, schemeUid);
        if (scheme == null)
        {
            return R(Status.ProvisioningSchemeNotFound);
        }

        var missing = Ok;
        var vms = vmNames?.Length > 0 ? Named(scheme, vmNames, out missing) : VmsOf(scheme);
        if (!missing.IsSuccess)
        {
            return missing;
        }

        vms.ForEach(vm => change(scheme, vm));
        return Ok;
    }

    public ReturnRecord RequestProvVMUpdate(string provisioningSchemeName, Guid provisioningSchemeUid, string[] vmNames, Guid? loggingId) =>
        Window(provisioningSchemeName, provisioningSchemeUid, vmNames, (s, vm) => (vm.ProvisioningSchemeUpdateVersion, vm.PropertyUpdateWindowStart, vm.PropertyUpdateWindowEnd) = (s.ProvisioningSchemeVersion, DateTime.UtcNow, null));

    public ReturnRecord ScheduleProvVMUpdate(string provisioningSchemeName, Guid provisioningSchemeUid, string[] vmNames, DateTime startTime, int? durationInMinutes, Guid? loggingId) =>
        durationInMinutes <= 0 ? R(Status.InvalidSchedule) :
        Window(provisioningSchemeName, provisioningSchemeUid, vmNames, (s, vm) => (vm.ProvisioningSchemeUpdateVersion, vm.PropertyUpdateWindowStart, vm.PropertyUpdateWindowEnd) = (s.ProvisioningSchemeVersion, startTime, startTime.AddMinutes(durationInMinutes ?? 0)));

    public ReturnRecord SetProvVMUpdateTimeWindow(string provisioningSchemeName, Guid provisioningSchemeUid, string[] vmNames, DateTime startTime, int? durationInMinutes, Guid? loggingId) =>
        durationInMinutes <= 0 ? R(Status.InvalidSchedule) :
        Window(provisioningSchemeName, provisioningSchemeUid, vmNames, (s, vm) => (vm.PropertyUpdateWindowStart, vm.PropertyUpdateWindowEnd) = (startTime, durationInMinutes == null ? null : startTime.AddMinutes(durationInMinutes.Value)));

    public ReturnRecord CancelProvVMUpdate(string provisioningSchemeName, Guid provisioningSchemeUid, string[] vmNames, Guid? loggingId) =>
        Window(provisioningSchemeName, provisioningSchemeUid, vmNames, (s, vm) => (vm.ProvisioningSchemeUpdateVersion, vm.PropertyUpdateWindowStart, vm.PropertyUpdateWindowEnd) = (null, null, null));

    public ReturnRecord ClearProvVMUpdateTimeWindow(string provisioningSchemeName, Guid provisioningSchemeUid, string[] vmNames, Guid? loggingId) =>
        Window(provisioningSchemeName, provisioningSchemeUid, vmNames, (s, vm) => (vm.PropertyUpdateWindowStart, vm.PropertyUpdateWindowEnd) = (null, null));

    // ---- snapshots ------------------------------------------------------------------------------------------

    /// <summary>
    /// Snapshots the VMs (all of the scheme's when none are named). The naming scheme's run of '#' is replaced by
    /// the VM's next snapshot number ("Daily-##" gives Daily-01); without one the number is appended.
    /// </summary>
    public ReturnRecord NewVmSnapshot(out Guid jobId, NewVmSnapshotParameters p, Guid? loggingId)
    {
        jobId = Guid.Empty;
        var scheme = Scheme(p.ProvisioningSchemeName, p.ProvisioningSchemeUid);
        if (scheme == null)
        {
            return R(Status.ProvisioningSchemeNotFound);
        }

        var missing = Ok;
        var vms = p.VMNames?.Length > 0 ? Named(scheme, p.VMNames, out missing) : VmsOf(scheme);
        if (!missing.IsSuccess)
        {
            return missing;
        }

        var made = new List<ProvisionedSnapshotCreation>();
        jobId = Run(JobType.NewSnapshot, scheme, new(), () =>
        {
            foreach (var vm in vms)
            {
                var number = Store.All<ProvisionedSnapshot>().Where(s => s.VMId == vm.VMId).Select(s => s.SnapshotVersion).DefaultIfEmpty(0).Max() + 1;
                var naming = string.IsNullOrEmpty(p.SnapshotNamingScheme) ? vm.VMName + "-#" : p.SnapshotNamingScheme;
                var hashes = System.Text.RegularExpressions.Regex.Match(naming, "#+");
                var name = hashes.Success ? naming[..hashes.Index] + number.ToString(new string('0', hashes.Length)) + naming[(hashes.Index + hashes.Length)..] : naming + number;
                var node = VmNode(vm)?.AddChild(new HypNode(name, Host.NodeType.Snapshot) { CpuCount = vm.CpuCount, MemoryMB = vm.MemoryMB });
                var snapshot = new ProvisionedSnapshot
                {
                    SnapshotUid = Guid.NewGuid(), SnapshotName = name, SnapshotVersion = number, HypervisorId = node?.Id, VMId = vm.VMId, VMName = vm.VMName, ADAccountSid = vm.ADAccountSid,
                    ProvisioningSchemeName = scheme.ProvisioningSchemeName, ProvisioningSchemeUid = scheme.ProvisioningSchemeUid, ProvisioningSchemeVersion = vm.ProvisioningSchemeVersion,
                    ProvVMConfigurationVersion = vm.ProvVMConfigurationVersion, AssignedImage = vm.AssignedImage, CreationUTCDateTime = DateTime.UtcNow, CreationDateTime = DateTime.UtcNow,
                    DeletionProtection = p.DeletionProtected, UserVisible = p.UserVisible,
                };
                Store.Rows(typeof(ProvisionedSnapshot)).Add(snapshot);
                made.Add(new ProvisionedSnapshotCreation
                {
                    SnapshotUid = snapshot.SnapshotUid, SnapshotName = name, SnapshotVersion = number, VMId = vm.VMId, VMName = vm.VMName, ADAccountSid = vm.ADAccountSid, HypervisorId = snapshot.HypervisorId,
                    ProvisioningSchemeName = scheme.ProvisioningSchemeName, ProvisioningSchemeUid = scheme.ProvisioningSchemeUid, ProvisioningSchemeVersion = vm.ProvisioningSchemeVersion,
                    CreationUTCDateTime = snapshot.CreationUTCDateTime, DeletionProtection = snapshot.DeletionProtection, UserVisible = snapshot.UserVisible, Status = "Success",
                });
            }

            return true;
        });
        var id = jobId;
        Store.All<Task>().First(t => t.TaskId == id).ExtendedProperties["CreatedSnapshots"] = made.ToArray();
        return Ok;
    }

    private ProvisionedSnapshot Snapshot(ProvisioningScheme scheme, string vmName, string name, Guid uid) => Store.All<ProvisionedSnapshot>().FirstOrDefault(s =>
        s.ProvisioningSchemeUid == scheme.ProvisioningSchemeUid && (uid != Guid.Empty ? s.SnapshotUid == uid
            : string.Equals(s.SnapshotName, name, StringComparison.OrdinalIgnoreCase) && (string.IsNullOrEmpty(vmName) || string.Equals(s.VMName, vmName, StringComparison.OrdinalIgnoreCase))));

    public ReturnRecord SetVmSnapshot(string provisioningSchemeName, Guid provisioningSchemeUid, string vmName, string snapshotName, Guid snapshotUId, bool? deletionProtection, bool? userVisible, Guid? loggingId)
    {
        var bySnapshot = provisioningSchemeName == null && provisioningSchemeUid == Guid.Empty;
        var scheme = Scheme(provisioningSchemeName, provisioningSchemeUid);
        var snapshot = bySnapshot ? Store.All<ProvisionedSnapshot>().FirstOrDefault(s => s.SnapshotUid == snapshotUId) : scheme == null ? null : Snapshot(scheme, vmName, snapshotName, snapshotUId);
        if (snapshot == null)
        {
            return R(scheme == null && !bySnapshot ? Status.ProvisioningSchemeNotFound : Status.SnapshotDoesNotExist);
        }

        snapshot.DeletionProtection = deletionProtection ?? snapshot.DeletionProtection;
        snapshot.UserVisible = userVisible ?? snapshot.UserVisible;
        return Ok;
    }

    /// <summary>Reverts VMs to snapshots: the VM's image and version become the snapshot's (and its hardware too with RestoreHardware).</summary>
    public ReturnRecord ResetVmSnapshot(out Guid jobId, ResetProvVMSnapshotParameters p, Guid? loggingId)
    {
        jobId = Guid.Empty;
        var scheme = Scheme(p.ProvisioningSchemeName, p.ProvisioningSchemeUid);
        if (scheme == null)
        {
            return R(Status.ProvisioningSchemeNotFound);
        }

        var snapshots = p.SnapshotUids?.Length > 0 ? p.SnapshotUids.Select(u => Snapshot(scheme, null, null, u)).ToList() : new List<ProvisionedSnapshot> { Snapshot(scheme, p.VMName, p.SnapshotName, Guid.Empty) };
        if (snapshots.Contains(null))
        {
            return R(Status.SnapshotDoesNotExist);
        }

        jobId = Run(JobType.ResetSnapshot, scheme, new() { ["Snapshots"] = snapshots.Select(s => s.SnapshotName).ToArray() }, () =>
        {
            foreach (var snapshot in snapshots)
            {
                var vm = Vms.First(v => v.VMId == snapshot.VMId);
                (vm.CurrentSnapshotName, vm.CurrentSnapshotVersion, vm.AssignedImage, vm.ProvisioningSchemeVersion) = (snapshot.SnapshotName, snapshot.SnapshotVersion, snapshot.AssignedImage, snapshot.ProvisioningSchemeVersion);
                if (p.RestoreHardware && VmNode(vm)?.Child(snapshot.SnapshotName + ".snapshot") is { } node)
                {
                    (vm.CpuCount, vm.MemoryMB) = (node.CpuCount, node.MemoryMB);
                }
            }

            return true;
        });
        return Ok;
    }

    /// <summary>Removes a VM's snapshots by name (a protected one is refused), or without names every unprotected snapshot of the VM (or scheme).</summary>
    public ReturnRecord RemoveVmSnapshots(out Guid jobId, string provisioningSchemeName, Guid provisioningSchemeUid, string vmName, string[] names, Guid? loggingId)
    {
        jobId = Guid.Empty;
        var scheme = Scheme(provisioningSchemeName, provisioningSchemeUid);
        if (scheme == null)
        {
            return R(Status.ProvisioningSchemeNotFound);
        }

        var snapshots = names?.Length > 0 ? names.Select(n => Snapshot(scheme, vmName, n, Guid.Empty)).ToList()
            : Store.All<ProvisionedSnapshot>().Where(s => s.ProvisioningSchemeUid == scheme.ProvisioningSchemeUid && !s.DeletionProtection && (string.IsNullOrEmpty(vmName) || string.Equals(s.VMName, vmName, StringComparison.OrdinalIgnoreCase))).ToList();
        if (snapshots.Contains(null))
        {
            return R(Status.SnapshotDoesNotExist);
        }

        if (snapshots.FirstOrDefault(s => s.DeletionProtection) is { } protectedSnapshot)
        {
            return R(Status.IllegalParameter, protectedSnapshot.SnapshotName);
        }

        jobId = Run(JobType.RemoveSnapshot, scheme, new() { ["Snapshots"] = snapshots.Select(s => s.SnapshotName).ToArray() }, () =>
        {
            foreach (var snapshot in snapshots)
            {
                Store.Rows(typeof(ProvisionedSnapshot)).Remove(snapshot);
                Vms.Where(v => v.VMId == snapshot.VMId).Select(VmNode).FirstOrDefault()?.Child(snapshot.SnapshotName + ".snapshot")?.Remove();
            }

            return true;
        });
        return Ok;
    }

    // ---- image definitions, versions and specs ----------------------------------------------------------------

    private ImageDefinition Definition(string name, Guid uid) => Store.All<ImageDefinition>().FirstOrDefault(d =>
        uid != Guid.Empty ? d.ImageDefinitionUid == uid : string.Equals(d.ImageDefinitionName, name, StringComparison.OrdinalIgnoreCase));

    private ImageVersion Version(string definitionName, int number, Guid uid) => Store.All<ImageVersion>().FirstOrDefault(v =>
        uid != Guid.Empty ? v.ImageVersionUid == uid : v.ImageVersionNumber == number && v.ImageDefinitionUid == Definition(definitionName, Guid.Empty)?.ImageDefinitionUid);

    public ReturnRecord NewProvImageDefinitionParameterized(out ImageDefinition imageDefinition, NewImageDefinitionParameters p, Guid? loggingId)
    {
        imageDefinition = null;
        if (Definition(p.ImageDefinitionName, Guid.Empty) != null)
        {
            return R(Status.ImageDefinitionNameAlreadyExists);
        }

        imageDefinition = new ImageDefinition
        {
            ImageDefinitionUid = Guid.NewGuid(), ImageDefinitionName = p.ImageDefinitionName, Description = p.Description, OsType = p.OsType, VDASessionSupport = p.VDASessionSupport,
            Metadata = p.Metadata ?? new Dictionary<string, string>(), CreationTime = DateTime.UtcNow,
        };
        Store.Rows(typeof(ImageDefinition)).Add(imageDefinition);
        imageDefinition = (ImageDefinition)engine.Completed(imageDefinition);
        return Ok;
    }

    public ReturnRecord SetProvImageDefinition(out ImageDefinition imageDefinition, string imageDefinitionName, Guid imageDefinitionUid, string description, Guid? loggingId)
    {
        imageDefinition = Definition(imageDefinitionName, imageDefinitionUid);
        if (imageDefinition == null)
        {
            return R(Status.ImageDefinitionNotFound);
        }

        imageDefinition.Description = description;
        imageDefinition = (ImageDefinition)engine.Completed(imageDefinition);
        return Ok;
    }

    public ReturnRecord RenameProvImageDefinition(out ImageDefinition imageDefinition, string imageDefinitionName, Guid imageDefinitionUid, string newImageDefinitionName, Guid? loggingId)
    {
        imageDefinition = Definition(imageDefinitionName, imageDefinitionUid);
        if (imageDefinition == null || Definition(newImageDefinitionName, Guid.Empty) is { } other && other != imageDefinition)
        {
            return R(imageDefinition == null ? Status.ImageDefinitionNotFound : Status.ImageDefinitionNameAlreadyExists);
        }

        imageDefinition.ImageDefinitionName = newImageDefinitionName;
        imageDefinition = (ImageDefinition)engine.Completed(imageDefinition);
        return Ok;
    }

    public ReturnRecord RemoveProvImageDefinition(string imageDefinitionName, Guid imageDefinitionUid, Guid? loggingId)
    {
        var definition = Definition(imageDefinitionName, imageDefinitionUid);
        if (definition == null)
        {
            return R(Status.ImageDefinitionNotFound);
        }

        if (Store.All<ImageVersion>().Any(v => v.ImageDefinitionUid == definition.ImageDefinitionUid))
        {
            return R(Status.UnableToRemoveImageDefinitionWithImageVersions);
        }

        Store.Rows(typeof(ImageDefinition)).Remove(definition);
        return Ok;
    }

    public ReturnRecord NewProvImageVersionParameterized(out ImageVersion imageVersion, NewImageVersionParameters p, Guid? loggingId)
    {
        imageVersion = null;
        var definition = Definition(p.ImageDefinitionName, p.ImageDefinitionUid);
        if (definition == null)
        {
            return R(Status.ImageDefinitionNotFound);
        }

        imageVersion = new ImageVersion
        {
            ImageVersionUid = Guid.NewGuid(), ImageDefinitionUid = definition.ImageDefinitionUid, Description = p.Description, Metadata = p.Metadata ?? new Dictionary<string, string>(),
            ImageVersionNumber = Store.All<ImageVersion>().Where(v => v.ImageDefinitionUid == definition.ImageDefinitionUid).Select(v => v.ImageVersionNumber).DefaultIfEmpty(0).Max() + 1, CreationTime = DateTime.UtcNow,
        };
        Store.Rows(typeof(ImageVersion)).Add(imageVersion);
        imageVersion = (ImageVersion)engine.Completed(imageVersion);
        return Ok;
    }

    public ReturnRecord SetProvImageVersion(out ImageVersion imageVersion, string imageDefinitionName, int imageVersionNumber, Guid imageVersionUid, string description, Guid? loggingId)
    {
        imageVersion = Version(imageDefinitionName, imageVersionNumber, imageVersionUid);
        if (imageVersion == null)
        {
            return R(Status.ImageVersionNotFound);
        }

        imageVersion.Description = description;
        imageVersion = (ImageVersion)engine.Completed(imageVersion);
        return Ok;
    }

    public ReturnRecord RemoveProvImageVersion(string imageDefinitionName, int imageVersionNumber, Guid imageVersionUid, Guid? loggingId)
    {
        var version = Version(imageDefinitionName, imageVersionNumber, imageVersionUid);
        if (version == null)
        {
            return R(Status.ImageVersionNotFound);
        }

        if (Store.All<ImageVersionSpec>().Any(s => s.ImageVersionUid == version.ImageVersionUid))
        {
            return R(Status.UnableToRemoveImageVersionWithImageVersionSpecs);
        }

        Store.Rows(typeof(ImageVersion)).Remove(version);
        return Ok;
    }

    /// <summary>Adds the master image spec of an image version on a hosting unit (one per hosting unit).</summary>
    public ReturnRecord AddProvImageVersionSpecParameterized(out ImageVersionSpec imageVersionSpec, AddProvImageVersionSpecParameters p, Guid? loggingId)
    {
        imageVersionSpec = null;
        var version = Version(p.ImageDefinitionName, p.ImageVersionNumber, p.ImageVersionUid);
        var unit = HostingUnit(p.HostingUnitName, p.HostingUnitUid);
        if (version == null || unit == null)
        {
            return R(version == null ? Status.ImageVersionNotFound : Status.HostingUnitNotFound);
        }

        if (Node(HostingUnit(p.MasterImageHostingUnitName, Guid.Empty) ?? unit, p.MasterImage) is not { } image)
        {
            return R(Status.MasterVMImagePathResolutionFailed);
        }

        if (Store.All<ImageVersionSpec>().Any(s => s.ImageVersionUid == version.ImageVersionUid && s.HostingUnitUid == unit.HostingUnitUid && s.Context == "Master"))
        {
            return R(Status.MasterImageVersionSpecInImageVersionAlreadyExists);
        }

        imageVersionSpec = new ImageVersionSpec
        {
            ImageVersionSpecUid = Guid.NewGuid(), ImageVersionUid = version.ImageVersionUid, ImageVersionNumber = version.ImageVersionNumber, ImageDefinitionUid = version.ImageDefinitionUid,
            HostingUnitUid = unit.HostingUnitUid, HostingUnitName = unit.HostingUnitName, MasterImagePath = Normal(p.MasterImage), Context = "Master", DiskSize = image.DiskGB,
            ImageVersionSpecStatus = nameof(ImageVersionSpecStatus.Success), PreparationType = nameof(PreparationType.None), ImportType = nameof(ImportType.None), IsObrotroManaged = true,
            Metadata = p.Metadata ?? new Dictionary<string, string>(), CreationTime = DateTime.UtcNow, ImageInstances = Array.Empty<ImageInstance>(), Warnings = Array.Empty<ProvSchemeWarning>(),
        };
        Store.Rows(typeof(ImageVersionSpec)).Add(imageVersionSpec);
        imageVersionSpec = (ImageVersionSpec)engine.Completed(imageVersionSpec);
        return Ok;
    }

    /// <summary>Prepares a spec from a master spec: the prepared spec holds the master image as prepared with the image scheme's settings.</summary>
    public ReturnRecord NewProvImageVersionSpecParameterized(out Guid jobId, NewProvImageVersionSpecParameters p, Guid? loggingId)
    {
        jobId = Guid.Empty;
        var source = Store.All<ImageVersionSpec>().FirstOrDefault(s => s.ImageVersionSpecUid == p.SourceImageVersionSpecUid);
        if (source == null)
        {
            return R(Status.ImageVersionSpecNotFound);
        }

        var settings = p.ImageSchemeParameters ?? new NewImageSchemeParameters();
        var unit = HostingUnit(null, source.HostingUnitUid);
        var paths = CheckPaths(unit, settings.NetworkMaps, settings.ServiceOffering, settings.MachineProfile, null);
        if (!paths.IsSuccess)
        {
            return paths;
        }

        var spec = (ImageVersionSpec)Shape.Clone(source);
        (spec.ImageVersionSpecUid, spec.SourceImageVersionSpecUid, spec.Context, spec.IsPrepared, spec.PreparationType) = (Guid.NewGuid(), source.ImageVersionSpecUid, "Prepared", true, nameof(PreparationType.Mcs));
        (spec.Metadata, spec.CreationTime) = (p.Metadata ?? new Dictionary<string, string>(), DateTime.UtcNow);
        spec.ImageInstances = new[] { new ImageInstance { ImageVersionSpecUid = spec.ImageVersionSpecUid, HostingUnitUid = source.HostingUnitUid, PreparedImageInstanceUid = Guid.NewGuid(), OsDiskId = Guid.NewGuid().ToString("N")[..12], StorageId = unit?.Storage?.FirstOrDefault()?.StorageId } };
        jobId = Run(JobType.NewProvImageVersionSpec, null, new() { ["ImageVersionSpecUid"] = spec.ImageVersionSpecUid, ["SourceImageVersionSpecUid"] = source.ImageVersionSpecUid }, () =>
        {
            Store.Rows(typeof(ImageVersionSpec)).Add(spec);
            return true;
        });
        return Ok;
    }

    /// <summary>Removes a spec that no scheme uses (nor a prepared spec made from it).</summary>
    public ReturnRecord RemoveProvImageVersionSpecParameterized(out Guid jobId, RemoveProvImageVersionSpecParameters p, Guid? loggingId)
    {
        jobId = Guid.Empty;
        var spec = Store.All<ImageVersionSpec>().FirstOrDefault(s => s.ImageVersionSpecUid == p.ImageVersionSpecUid);
        if (spec == null)
        {
            return R(Status.ImageVersionSpecNotFound);
        }

        if (Schemes.Any(s => s.ImageVersionSpecUid == spec.ImageVersionSpecUid) || Store.All<ImageVersionSpec>().Any(s => s.SourceImageVersionSpecUid == spec.ImageVersionSpecUid))
        {
            return R(Status.UnableToRemoveImageVersionDueToAssociatedProvisioningScheme);
        }

        jobId = Run(JobType.RemoveProvImageVersionSpec, null, new() { ["ImageVersionSpecUid"] = spec.ImageVersionSpecUid }, () => Store.Rows(typeof(ImageVersionSpec)).Remove(spec));
        return Ok;
    }

    /// <summary>What a prepared image runs: the operating system and session support of its image definition.</summary>
    public ReturnRecord GetImageRuntimeEnvironment(out ImageRuntimeEnvironment imageRuntimeEnvironment, Guid imageVersionSpecUid, Guid provSchemeUid)
    {
        imageRuntimeEnvironment = null;
        var specUid = provSchemeUid != Guid.Empty ? Scheme(null, provSchemeUid)?.ImageVersionSpecUid : imageVersionSpecUid;
        var spec = Store.All<ImageVersionSpec>().FirstOrDefault(s => s.ImageVersionSpecUid == specUid);
        if (spec == null)
        {
            return R(provSchemeUid != Guid.Empty && Scheme(null, provSchemeUid) == null ? Status.ProvisioningSchemeNotFound : Status.ImageVersionSpecNotFound);
        }

        var definition = Definition(null, spec.ImageDefinitionUid);
        imageRuntimeEnvironment = new ImageRuntimeEnvironment
        {
            OperatingSystem = new OperatingSystemInfo { Type = definition?.OsType, FullName = definition?.OsType },
            VDASessionSupport = definition?.VDASessionSupport, Capabilities = new Dictionary<string, string>(), VDAComponents = new Dictionary<string, string>(),
            PagingFileSettings = Array.Empty<PagingFileSetting>(), IdentityJoinStatus = "NotJoined", DeviceEnrollmentStatus = "NotEnrolled",
        };
        return Ok;
    }

    public ReturnRecord RemoveProvPendingImageDelete(int pendingDeleteId, bool forceDelete, Guid? loggingId)
    {
        var pending = Store.All<PendingImageDelete>().FirstOrDefault(d => d.Id == pendingDeleteId);
        if (pending == null)
        {
            return R(Status.NoPendingDiskToDelete);
        }

        if (pending.InProgress && !forceDelete)
        {
            return R(Status.DiskIsInUse);
        }

        Store.Rows(typeof(PendingImageDelete)).Remove(pending);
        return Ok;
    }

    // ---- metadata configurations, events, tags, references, resources ---------------------------------------

    public ReturnRecord AddProvMetadataConfiguration(string pluginType, string configurationName, string configurationValue, Guid? loggingId)
    {
        var existing = Store.All<ProvMetadataConfiguration>().FirstOrDefault(c => string.Equals(c.PluginType, pluginType, StringComparison.OrdinalIgnoreCase)
            && string.Equals(c.ConfigurationName, configurationName, StringComparison.OrdinalIgnoreCase) && string.Equals(c.ConfigurationValue, configurationValue, StringComparison.OrdinalIgnoreCase));
        if (existing != null)
        {
            return R(existing.ObrotroDefined ? Status.ConfigurationObrotroDefined : Status.ConfigurationValueAlreadyExists, configurationName);
        }

        Store.Rows(typeof(ProvMetadataConfiguration)).Add(new ProvMetadataConfiguration { PluginType = pluginType, ConfigurationName = configurationName, ConfigurationValue = configurationValue });
        return Ok;
    }

    public ReturnRecord RemoveProvMetadataConfiguration(string pluginType, string configurationName, string configurationValue, Guid? loggingId)
    {
        var existing = Store.All<ProvMetadataConfiguration>().FirstOrDefault(c => string.Equals(c.PluginType, pluginType, StringComparison.OrdinalIgnoreCase)
            && string.Equals(c.ConfigurationName, configurationName, StringComparison.OrdinalIgnoreCase) && (configurationValue == null || string.Equals(c.ConfigurationValue, configurationValue, StringComparison.OrdinalIgnoreCase)));
        if (existing == null || existing.ObrotroDefined)
        {
            return R(existing == null ? Status.ConfigurationDoesNotExist : Status.ConfigurationObrotroDefined, configurationName);
        }

        Store.Rows(typeof(ProvMetadataConfiguration)).Remove(existing);
        return Ok;
    }

    private List<OperationEvent> Events(long[] ids, string linkedObjectType, Guid linkedObjectUid, bool all) => Store.All<OperationEvent>().Where(e =>
        all || (ids?.Length > 0 ? ids.Contains(e.EventRecordId) : string.Equals(e.LinkedObjectType, linkedObjectType, StringComparison.OrdinalIgnoreCase) && e.LinkedObjectUid == linkedObjectUid)).ToList();

    public ReturnRecord ConfirmProvOperationEvent(long[] eventRecordId, string linkedObjectType, Guid linkedObjectUid, bool all)
    {
        var events = Events(eventRecordId, linkedObjectType, linkedObjectUid, all);
        events.ForEach(e => e.EventState = "Confirmed");
        return events.Count == 0 && !all ? R(Status.ObjectToUpdateDoesNotExist) : Ok;
    }

    public ReturnRecord RemoveProvOperationEvent(long[] eventRecordId, string linkedObjectType, Guid linkedObjectUid, bool all)
    {
        var events = Events(eventRecordId, linkedObjectType, linkedObjectUid, all);
        events.ForEach(e => Store.Rows(typeof(OperationEvent)).Remove(e));
        return events.Count == 0 && !all ? R(Status.ObjectToDeleteDoesNotExist) : Ok;
    }

    /// <summary>Tags the scheme's resources on its hypervisor; nothing fails while the hosting unit's hypervisor is reached.</summary>
    public ReturnRecord SetProvSchemeTags(out TagOperationError[] tagOperationErrors, string provisioningSchemeName, Guid provisioningSchemeUid)
    {
        tagOperationErrors = Array.Empty<TagOperationError>();
        var scheme = Scheme(provisioningSchemeName, provisioningSchemeUid);
        if (scheme == null)
        {
            return R(Status.ProvisioningSchemeNotFound);
        }

        // This stub writes no tag anywhere; success only means that the hosting unit and its
        // hypervisor are found in HypInventory. The service itself applies the tags to the
        // scheme's resources on the hypervisor.
        return HostingUnit(null, scheme.HostingUnitUid) is { } unit && Hypervisor(unit) != null ? Ok : R(Status.FailedToCommunicateWithHypervisor);
    }

    /// <summary>Tags the VMs; a VM the scheme does not hold, or whose hypervisor VM is gone, gets an error.</summary>
    public ReturnRecord SetProvVMTags(out TagOperationError[] tagOperationErrors, string provisioningSchemeName, Guid provisioningSchemeUid, string[] vmNameList)
    {
        tagOperationErrors = Array.Empty<TagOperationError>();
        var scheme = Scheme(provisioningSchemeName, provisioningSchemeUid);
        if (scheme == null)
        {
            return R(Status.ProvisioningSchemeNotFound);
        }

        var vms = VmsOf(scheme);
        tagOperationErrors = (vmNameList ?? Array.Empty<string>()).Where(n => vms.FirstOrDefault(v => string.Equals(v.VMName, n, StringComparison.OrdinalIgnoreCase)) is not { } vm || VmNode(vm) == null)
            .Select(n => new TagOperationError { ResourceName = n, ResourceType = "VirtualMachine", TagFailureReason = "The virtual machine was not found on the hypervisor." }).ToArray();
        return Ok;
    }

    /// <summary>How many schemes use each hosting unit and identity pool.</summary>
    public ReturnRecord GetObjectReferences(out ObjectReferenceCount[] references, Guid[] hostingUnits, Guid[] identityPools)
    {
        references = (hostingUnits ?? Array.Empty<Guid>()).Select(u => new ObjectReferenceCount { ObjectId = u.ToString(), Source = "ProvisioningScheme", Target = "HostingUnit", Count = Schemes.Count(s => s.HostingUnitUid == u) })
            .Concat((identityPools ?? Array.Empty<Guid>()).Select(p => new ObjectReferenceCount { ObjectId = p.ToString(), Source = "ProvisioningScheme", Target = "IdentityPool", Count = Schemes.Count(s => s.IdentityPoolUid == p) })).ToArray();
        return Ok;
    }

    /// <summary>Hypervisor VMs this service made that no provisioned VM holds any more (e.g. forgotten ones), on the given connections.</summary>
    public ReturnRecord GetProvOrphanedResource(out HypResource[] orphanedResource, Guid[] HypervisorConnectionUid)
    {
        var connections = Store.All<Host.HypervisorConnection>().Where(c => HypervisorConnectionUid == null || HypervisorConnectionUid.Length == 0 || HypervisorConnectionUid.Contains(c.HypervisorConnectionUid));
        var held = Vms.Select(v => v.VMId).ToHashSet();
        orphanedResource = connections.Select(c => HypInventory.Of(Store).Find(c)).Where(h => h != null).Distinct()
            .SelectMany(h => h.Root.Descendants()).Where(n => n.Type == Host.NodeType.Vm && Made.Contains(n.Id) && !held.Contains(n.Id))
            .Select(n => new HypResource { Id = n.Id, ResourceType = "VirtualMachine", Metadata = new[] { new ProvisionedResourceMetadata { Key = "Name", Value = n.Name } } }).ToArray();
        return Ok;
    }

    /// <summary>What the scheme made on its hypervisor: its image and its VMs.</summary>
    public ReturnRecord GetProvisionedResource(out ProvisionedResource provResource, string provSchemeName, Guid provSchemeUid)
    {
        provResource = null;
        var scheme = Scheme(provSchemeName, provSchemeUid);
        if (scheme == null)
        {
            return R(Status.ProvisioningSchemeNotFound);
        }

        CreatedResource Resource(string id, string type) => new() { Id = id, ResourceType = type, Metadata = Array.Empty<ProvisionedResourceMetadata>() };
        provResource = new ProvisionedResource
        {
            ProvisionedScheme = new ProvisionedSchemeResource { Id = scheme.ProvisioningSchemeUid.ToString(), Name = scheme.ProvisioningSchemeName, Resource = Array.Empty<CreatedResource>() },
            ProvisionedImageVersion = Store.All<VMImage>().Where(h => h.ProvisioningSchemeUid == scheme.ProvisioningSchemeUid && h.ImageStatus != nameof(ImageStatus.Deleted))
                .Select(h => new ProvisionedImageVersionResource { Id = h.MasterImageId, Name = h.MasterImageVM, ImageStatus = h.ImageStatus, Resource = new[] { Resource(h.MasterImageId, "Disk") } }).ToArray(),
            ProvisionedVirtualMachine = VmsOf(scheme).Select(v => new ProvisionedVirtualMachineResource { Id = v.VMId, Name = v.VMName, Resource = new[] { Resource(v.VMId, "VirtualMachine") } }).ToArray(),
        };
        return Ok;
    }

    /// <summary>Per storage of the scheme's hosting unit: how many of its VMs have their OS disks there.</summary>
    public ReturnRecord GetProvSchemeResourceInStorage(out ProvSchemeResourceInStorage provSchemeResource, string provSchemeName, Guid provSchemeUid)
    {
        provSchemeResource = null;
        var scheme = Scheme(provSchemeName, provSchemeUid);
        if (scheme == null)
        {
            return R(Status.ProvisioningSchemeNotFound);
        }

        var vms = VmsOf(scheme);
        var unit = HostingUnit(null, scheme.HostingUnitUid);
        provSchemeResource = new ProvSchemeResourceInStorage
        {
            ProvisioningSchemeName = scheme.ProvisioningSchemeName, ProvisioningSchemeUid = scheme.ProvisioningSchemeUid, HostingUnitName = scheme.HostingUnitName, HostingUnitUid = scheme.HostingUnitUid,
            ProvResourceInStorage = (unit?.Storage ?? Array.Empty<Host.Storage>()).Select(s => new ProvisionedResourceInStorage
            {
                OSStorageId = s.StorageId, OSStoragePath = s.StoragePath, OSStorageSuperseded = s.Superseded, BaseDiskId = new[] { scheme.CurrentMasterImageUid.ToString() },
                MachineCount = vms.Count(v => v.StorageId == s.StorageId),
            }).ToArray(),
        };
        return Ok;
    }
}
