// Stand-in for the controller services (not in the repo): the VDA Update service the Vus snap-in (039) calls at
// Obrotro/VdaUpdateServiceContract/v1 (contract IVdaUpdateServiceContract). The real service updates the VDAs of
// the broker's machine catalogs from a release feed; neither the broker nor the feed is in the repo, so the
// stand-in holds both (VusBroker): the broker's catalogs and machines with the components installed on them,
// and the feed's VDA versions, components and features. Catalogs, machines, schedules, machine schedules and
// component versions are stored kinds; entity units are a view of catalogs and machines. The real service's
// rules are not in the repo; the stand-in keeps these plain ones:
// - a catalog (or machine) is found by "EntityUid", "EntityUUID" or "EntityName" and the value given;
// - a catalog's upgrade type (LTSR or CR) picks its upgrade version: the newest feed version of that type;
//   SyncMachinesInCatalog gives the catalog's machines its upgrade type;
// - upgrade state: MissingUpgradeType without a type, UpgradeScheduled while a schedule waits or runs,
//   UpgradeAvailable while a machine's VDA is older than the upgrade version, else UpToDate (Unknown for a
//   machine without a VDA);
// - scheduling needs an upgrade type, an upgrade available, no other waiting upgrade and a window of 1-24 hours;
//   a catalog schedule gives each of its machines a machine schedule; components to include or exclude must be
//   feed components (given as objects, or as the XML of a ComponentSelection array), features feed features;
// - an upgrade runs when its scheduled time has come (the next call after it): each machine gets the upgrade
//   version and the included components, loses the excluded ones, and its machine schedule succeeds;
// - a waiting upgrade can be moved or cancelled; a running one is only cancelled with -Force;
// - the revision counts the changes the service made.
using System.Globalization;
using System.Runtime.Serialization;
using System.Xml;
using ControllerStandIn.Engine;
using Obrotro.Fma.Sdk.CommonCmdlets;
using Obrotro.VdaUpdateService.Sdk;

namespace ControllerStandIn.Vus;

public static class VusService
{
    /// <summary>The VDA Update service, ready to be listed in <see cref="Contracts.Services"/>.</summary>
    public static ServedService Create()
    {
        Shared.ContractSerializers.Register();
        return new ServedService("Vus", null)
            .At<IVdaUpdateServiceContract>("Obrotro/VdaUpdateServiceContract/v1")
            .Kind<Catalog>("Catalog", "Uuid", "Name")
            .Kind<Machine>("Machine", "MachineUuid", "MachineName")
            .Kind<Schedule>("Schedule", "Uid")
            .Kind<MachineSchedule>("MachineSchedule", "Uid")
            .Kind<ComponentVersion>("ComponentVersion", "Uid")
            .View("EntityUnit", VusHandler.EntityUnits)
            .Complete<Catalog>((s, c) => VusHandler.Fill(s, c))
            .Complete<Machine>((s, m) => VusHandler.Fill(s, m))
            .Complete<Schedule>((s, x) => VusHandler.Advance(s))
            .Complete<MachineSchedule>((s, x) => VusHandler.Advance(s))
            .Complete<ComponentVersion>((s, x) => VusHandler.Advance(s))
            .Handler(e => new VusHandler(e));
    }
}

public sealed class VusHandler
{
    private static readonly ScheduleState[] Waiting = { ScheduleState.UpgradeScheduled, ScheduleState.UpgradeInProgress };
    private static readonly MachineScheduleState[] MachineWaiting = { MachineScheduleState.UpgradeScheduled, MachineScheduleState.UpgradeInUpgradeWindow, MachineScheduleState.UpgradeInProgress };

    private readonly ServiceEngine engine;

    public VusHandler(ServiceEngine engine)
    {
        this.engine = engine;
        VusBroker.Seed(engine.Store);
    }

    private Store Store => engine.Store;

    private static ReturnRecord Record(Enum code, params string[] items) => Records.Of(code, items);

    private static ReturnRecord Ok => ReturnRecord.CreateRecord(ReturnCode.Success);

    private void Changed() => Store.SettingsOf("Vus")["Revision"] = Revision + 1;

    private int Revision => Store.SettingsOf("Vus").GetValueOrDefault("Revision") as int? ?? 0;

    public ReturnRecord GetVusRevision(out int revision)
    {
        revision = Revision;
        return Ok;
    }

    public ReturnRecord GetVusAvailableVdaVersion(out VDAVersion[] vdaVersionList)
    {
        vdaVersionList = VusBroker.Versions.Select(v => new VDAVersion { UpgradeType = v.Type, Version = v.Version }).ToArray();
        return Ok;
    }

    public ReturnRecord SetVusCatalogUpgradeType(out Guid? CatalogUuid, string parameter, string paramValue, UpgradeType UpgradeType)
    {
        CatalogUuid = null;
        if (Find(parameter, paramValue, out var catalog) is { } error)
        {
            return error;
        }

        catalog.UpgradeType = UpgradeType;
        CatalogUuid = catalog.Uuid;
        Changed();
        return Ok;
    }

    public ReturnRecord SyncMachinesInCatalog(Guid catalogUuid)
    {
        var catalog = Store.All<Catalog>().FirstOrDefault(c => c.Uuid == catalogUuid);
        if (catalog == null)
        {
            return Record(ReturnCode.UnknownObject, $"No catalog with UUID '{catalogUuid}'.");
        }

        foreach (var machine in MachinesOf(Store, catalog))
        {
            machine.UpgradeType = catalog.UpgradeType;
            machine.LastUpgradeCheck = DateTime.UtcNow;
        }

        Changed();
        return Ok;
    }

    public ReturnRecord NewVusCatalogSchedule(out CatalogUpgrade CatalogUpgrade, string parameter, string paramValue, DateTime ScheduledTime, int DurationInHours, ComponentSelection[] IncludeAdditionalComponents, ComponentSelection[] ExcludeComponents, string[] Features, int FailureThreshold, int ConcurrencyLevel, string VdaWorkstationPackageUri, string VdaServerPackageUri)
    {
        CatalogUpgrade = null;
        Advance(Store);
        if (Find(parameter, paramValue, out var catalog) is { } error)
        {
            return error;
        }

        if (Schedulable(Fill(Store, catalog).UpgradeState, catalog.Name, DurationInHours) is { } refused)
        {
            return refused;
        }

        var check = Check(catalog, IncludeAdditionalComponents, ExcludeComponents, Features);
        if (!check.IsValid)
        {
            return Record(ReturnCode.InvalidParameter, check.Message);
        }

        var machines = MachinesOf(Store, catalog).ToList();
        var schedule = new Schedule(Guid.NewGuid())
        {
            EntityType = EntityType.Catalog,
            EntityList = catalog.Uuid.ToString(),
            ComponentType = ComponentType.VDA,
            ScheduledTime = Utc(ScheduledTime),
            DurationInHours = DurationInHours,
            UpgradeVersion = catalog.UpgradeVersion,
            FailureThreshold = FailureThreshold,
            ConcurrentUpgradeCount = ConcurrencyLevel,
            VdaWorkstationPackageUri = VdaWorkstationPackageUri,
            VdaServerPackageUri = VdaServerPackageUri,
            Command = Command(IncludeAdditionalComponents, ExcludeComponents, Features),
            StateId = ScheduleState.UpgradeScheduled,
            LastStateChange = DateTime.UtcNow,
            TotalMachines = machines.Count,
        };
        Store.Rows(typeof(Schedule)).Add(schedule);
        machines.ForEach(m => Store.Rows(typeof(MachineSchedule)).Add(MachineScheduleFor(m, schedule)));
        Changed();
        CatalogUpgrade = UpgradeOf(Fill(Store, catalog), schedule);
        return Ok;
    }

    public ReturnRecord NewVusCatalogScheduleXml(out CatalogUpgrade CatalogUpgrade, string parameter, string paramValue, DateTime ScheduledTime, int DurationInHours, string IncludeAdditionalComponentsXml, string ExcludeComponentsXml, string[] Features, int FailureThreshold, int ConcurrencyLevel, string VdaWorkstationPackageUri, string VdaServerPackageUri)
    {
        CatalogUpgrade = null;
        if (!Selections(IncludeAdditionalComponentsXml, out var include) || !Selections(ExcludeComponentsXml, out var exclude))
        {
            return Record(ReturnCode.InvalidParameter, "The components XML is not a serialized ComponentSelection array.");
        }

        return NewVusCatalogSchedule(out CatalogUpgrade, parameter, paramValue, ScheduledTime, DurationInHours, include, exclude, Features, FailureThreshold, ConcurrencyLevel, VdaWorkstationPackageUri, VdaServerPackageUri);
    }

    /// <summary>Moves the catalog's waiting upgrade: a time left at its default and a duration out of 1-24 keep theirs.</summary>
    public ReturnRecord SetVusCatalogUpgrade(out Guid? ScheduleId, out CatalogUpgrade CatalogUpgrade, string parameter, string paramValue, DateTime ScheduledTime, int DurationInHours)
    {
        ScheduleId = null;
        CatalogUpgrade = null;
        Advance(Store);
        if (Find(parameter, paramValue, out var catalog) is { } error)
        {
            return error;
        }

        var schedule = ScheduleOf(Store, catalog);
        if (schedule == null || schedule.StateId != ScheduleState.UpgradeScheduled)
        {
            return Record(ReturnCode.UnknownObject, $"Catalog '{catalog.Name}' has no upgrade waiting to start.");
        }

        Move(schedule, ScheduledTime, DurationInHours);
        ScheduleId = schedule.Uid;
        CatalogUpgrade = UpgradeOf(Fill(Store, catalog), schedule);
        return Ok;
    }

    /// <summary>The catalog schedule's machine schedules that still wait take the time and window given, else the schedule's.</summary>
    public ReturnRecord SetVusCatalogMachineUpgrade(Guid ScheduleId, DateTime ScheduledTime, int DurationInHours)
    {
        var schedule = Store.All<Schedule>().FirstOrDefault(s => s.Uid == ScheduleId);
        if (schedule == null)
        {
            return Record(ReturnCode.UnknownObject, $"No schedule '{ScheduleId}'.");
        }

        foreach (var machineSchedule in Store.All<MachineSchedule>().Where(m => m.ScheduleId == ScheduleId && m.StateId == MachineScheduleState.UpgradeScheduled))
        {
            machineSchedule.ScheduledTime = ScheduledTime == default ? schedule.ScheduledTime : Utc(ScheduledTime);
            machineSchedule.DurationInHours = DurationInHours is >= 1 and <= 24 ? DurationInHours : schedule.DurationInHours;
            machineSchedule.LastStateChange = DateTime.UtcNow;
        }

        Changed();
        return Ok;
    }

    public ReturnRecord RemoveVusCatalogUpgrade(out Guid? ScheduleId, string parameter, string paramValue, bool Force)
    {
        ScheduleId = null;
        Advance(Store);
        if (Find(parameter, paramValue, out var catalog) is { } error)
        {
            return error;
        }

        var schedule = ScheduleOf(Store, catalog);
        if (schedule == null || !Waiting.Contains(schedule.StateId))
        {
            return Record(ReturnCode.UnknownObject, $"Catalog '{catalog.Name}' has no upgrade scheduled.");
        }

        if (schedule.StateId == ScheduleState.UpgradeInProgress && !Force)
        {
            return Record(ReturnCode.InvalidParameterCombination, $"The upgrade of catalog '{catalog.Name}' is in progress; use -Force to cancel it.");
        }

        schedule.StateId = ScheduleState.UpgradeCancelled;
        schedule.LastStateChange = DateTime.UtcNow;
        ScheduleId = schedule.Uid;
        Changed();
        return Ok;
    }

    public ReturnRecord RemoveVusCatalogMachineUpgrade(Guid ScheduleId)
    {
        var schedule = Store.All<Schedule>().FirstOrDefault(s => s.Uid == ScheduleId);
        if (schedule == null)
        {
            return Record(ReturnCode.UnknownObject, $"No schedule '{ScheduleId}'.");
        }

        var cancelled = Store.All<MachineSchedule>().Where(m => m.ScheduleId == ScheduleId && MachineWaiting.Contains(m.StateId)).ToList();
        cancelled.ForEach(m => Cancel(m));
        schedule.CancellationCount += cancelled.Count;
        Changed();
        return Ok;
    }

    public ReturnRecord NewVusMachineUpgrade(out MachineScheduleObject[] machineScheduleObjects, string paramName, string[] paramValue, DateTime ScheduledTime, int DurationinHrs, string VdaWorkstationPackageUri, string VdaServerPackageUri)
    {
        machineScheduleObjects = null;
        Advance(Store);
        if (FindMachines(paramName, paramValue, out var machines) is { } error)
        {
            return error;
        }

        foreach (var machine in machines)
        {
            if (Schedulable(Fill(Store, machine).UpgradeState, machine.MachineName, DurationinHrs) is { } refused)
            {
                return refused;
            }
        }

        var schedule = new Schedule(Guid.NewGuid())
        {
            EntityType = EntityType.Machine,
            EntityList = string.Join(",", machines.Select(m => m.MachineUuid)),
            ComponentType = ComponentType.VDA,
            ScheduledTime = Utc(ScheduledTime),
            DurationInHours = DurationinHrs,
            VdaWorkstationPackageUri = VdaWorkstationPackageUri,
            VdaServerPackageUri = VdaServerPackageUri,
            StateId = ScheduleState.UpgradeScheduled,
            LastStateChange = DateTime.UtcNow,
            TotalMachines = machines.Count,
        };
        Store.Rows(typeof(Schedule)).Add(schedule);
        var made = machines.Select(m => (Machine: m, Schedule: MachineScheduleFor(m, schedule))).ToList();
        made.ForEach(m => Store.Rows(typeof(MachineSchedule)).Add(m.Schedule));
        Changed();
        machineScheduleObjects = made.Select(m => new MachineScheduleObject
        {
            MachineName = m.Machine.MachineName,
            MachineUUID = m.Machine.MachineUuid,
            MachineUid = m.Machine.MachineUid,
            ScheduledTimeInUtc = m.Schedule.ScheduledTime,
            DurationInHours = m.Schedule.DurationInHours,
            UpgradeVersion = m.Schedule.UpgradeVersion,
            VdaWorkstationPackageUri = VdaWorkstationPackageUri,
            VdaServerPackageUri = VdaServerPackageUri,
        }).ToArray();
        return Ok;
    }

    public ReturnRecord SetVusMachineUpgrade(out MachineUpgradeObject[] machineUpgradeObjects, string paramName, string[] paramValue, DateTime ScheduledTime, int DurationinHrs)
    {
        machineUpgradeObjects = null;
        Advance(Store);
        if (FindMachines(paramName, paramValue, out var machines) is { } error)
        {
            return error;
        }

        var waiting = machines.Select(m => (Machine: m, Schedule: MachineScheduleOf(Store, m))).ToList();
        if (waiting.FirstOrDefault(w => w.Schedule?.StateId != MachineScheduleState.UpgradeScheduled) is { Machine: { } idle })
        {
            return Record(ReturnCode.UnknownObject, $"Machine '{idle.MachineName}' has no upgrade waiting to start.");
        }

        foreach (var (_, schedule) in waiting)
        {
            schedule.ScheduledTime = ScheduledTime == default ? schedule.ScheduledTime : Utc(ScheduledTime);
            schedule.DurationInHours = DurationinHrs is >= 1 and <= 24 ? DurationinHrs : schedule.DurationInHours;
            schedule.LastStateChange = DateTime.UtcNow;
        }

        Changed();
        machineUpgradeObjects = waiting.Select(w => new MachineUpgradeObject
        {
            MachineName = w.Machine.MachineName,
            MachineUUID = w.Machine.MachineUuid,
            MachineUid = w.Machine.MachineUid,
            ScheduledTimeInUtc = w.Schedule.ScheduledTime,
            DurationInHours = w.Schedule.DurationInHours,
            UpgradeVersion = w.Schedule.UpgradeVersion,
            State = w.Schedule.StateId,
            LastStateChangeInUtc = w.Schedule.LastStateChange,
        }).ToArray();
        return Ok;
    }

    public ReturnRecord RemoveVusMachineUpgrade(string paramName, string[] paramValue, bool Force)
    {
        Advance(Store);
        if (FindMachines(paramName, paramValue, out var machines) is { } error)
        {
            return error;
        }

        var waiting = machines.Select(m => (Machine: m, Schedule: MachineScheduleOf(Store, m))).ToList();
        if (waiting.FirstOrDefault(w => w.Schedule == null || !MachineWaiting.Contains(w.Schedule.StateId)) is { Machine: { } idle })
        {
            return Record(ReturnCode.UnknownObject, $"Machine '{idle.MachineName}' has no upgrade scheduled.");
        }

        if (!Force && waiting.FirstOrDefault(w => w.Schedule.StateId == MachineScheduleState.UpgradeInProgress) is { Machine: { } busy })
        {
            return Record(ReturnCode.InvalidParameterCombination, $"The upgrade of machine '{busy.MachineName}' is in progress; use -Force to cancel it.");
        }

        waiting.ForEach(w => Cancel(w.Schedule));
        Changed();
        return Ok;
    }

    public ReturnRecord GetVusComponents(out CatalogComponent catalogComponentObjects, string parameter, string paramValue)
    {
        catalogComponentObjects = null;
        if (Find(parameter, paramValue, out var catalog) is { } error)
        {
            return error;
        }

        var installed = Installed(catalog);
        catalogComponentObjects = new CatalogComponent
        {
            CatalogName = catalog.Name,
            CatalogUid = catalog.Uid,
            CatalogUUID = catalog.Uuid,
            InstalledComponents = VusBroker.Components.Where(c => installed.Contains(c.Type)).Select(c => c.Info).ToArray(),
            AvailableComponents = VusBroker.Components.Where(c => !installed.Contains(c.Type)).Select(c => c.Info).ToArray(),
            AvailableFeatures = VusBroker.Features,
        };
        return Ok;
    }

    public ReturnRecord ConfirmVusSelection(out ConfirmVus confirmVus, string parameter, string paramValue, ComponentSelection[] SelectedComponents, ComponentSelection[] ExcludedComponents, string[] Features)
    {
        confirmVus = null;
        if (Find(parameter, paramValue, out var catalog) is { } error)
        {
            return error;
        }

        confirmVus = Check(catalog, SelectedComponents, ExcludedComponents, Features);
        return Ok;
    }

    public ReturnRecord ConfirmVusSelectionXml(out ConfirmVus confirmVus, string parameter, string paramValue, string SelectedComponentsXml, string ExcludedComponentsXml, string[] Features)
    {
        confirmVus = null;
        if (!Selections(SelectedComponentsXml, out var selected) || !Selections(ExcludedComponentsXml, out var excluded))
        {
            return Record(ReturnCode.InvalidParameter, "The components XML is not a serialized ComponentSelection array.");
        }

        return ConfirmVusSelection(out confirmVus, parameter, paramValue, selected, excluded, Features);
    }

    /// <summary>Catalogs and machines as entity units (a machine's parent is its catalog).</summary>
    public static IEnumerable<object> EntityUnits(Store store)
    {
        Advance(store);
        foreach (var catalog in store.All<Catalog>().Select(c => Fill(store, c)))
        {
            yield return new EntityUnit(catalog.Uuid)
            {
                EntityType = EntityType.Catalog, EntityUid = catalog.Uid, EntityUUID = catalog.Uuid, EntityName = catalog.Name,
                ProvisioningType = catalog.ProvisioningType, SessionSupport = catalog.SessionSupport, UpgradeState = catalog.UpgradeState,
                UpgradeType = catalog.UpgradeType, RecentSchedule = ScheduleOf(store, catalog)?.Uid,
                InstalledComponentsTypes = string.Join(",", InstalledTypes(store, MachinesOf(store, catalog))),
            };
        }

        foreach (var machine in store.All<Machine>().Select(m => Fill(store, m)))
        {
            yield return new EntityUnit(machine.MachineUuid)
            {
                EntityType = EntityType.Machine, EntityUid = machine.MachineUid, EntityUUID = machine.MachineUuid, EntityName = machine.MachineName,
                EntitySID = machine.EntitySID, DNSName = machine.DNSName, LastUpgradeCheck = machine.LastUpgradeCheck,
                ParentUUID = store.All<Catalog>().FirstOrDefault(c => c.Name == machine.CatalogName)?.Uuid,
                ProvisioningType = machine.ProvisioningType, SessionSupport = machine.SessionSupport, UpgradeState = machine.UpgradeState,
                UpgradeType = machine.UpgradeType, RecentSchedule = MachineScheduleOf(store, machine)?.ScheduleId,
                InstalledComponentsTypes = string.Join(",", InstalledTypes(store, new[] { machine })),
            };
        }
    }

    /// <summary>A catalog's computed properties: machines, upgrade version and state, and its latest schedule's progress.</summary>
    public static Catalog Fill(Store store, Catalog catalog)
    {
        Advance(store);
        var machines = MachinesOf(store, catalog).ToList();
        var schedule = ScheduleOf(store, catalog);
        var progress = schedule == null ? new List<MachineSchedule>() : store.All<MachineSchedule>().Where(m => m.ScheduleId == schedule.Uid).ToList();
        catalog.TotalMachines = machines.Count;
        catalog.UpgradeVersion = VusBroker.Newest(catalog.UpgradeType);
        catalog.UpgradeState = State(store, catalog.UpgradeType, schedule != null && Waiting.Contains(schedule.StateId), machines);
        catalog.StateId = schedule?.StateId ?? ScheduleState.NotScheduled;
        catalog.ScheduledTimeInUtc = schedule?.ScheduledTime;
        catalog.DurationInHours = schedule?.DurationInHours;
        catalog.FailureThreshold = schedule?.FailureThreshold;
        catalog.MaxConcurrentUpgrades = schedule?.ConcurrentUpgradeCount;
        catalog.VdaWorkstationPackageUri = schedule?.VdaWorkstationPackageUri;
        catalog.VdaServerPackageUri = schedule?.VdaServerPackageUri;
        catalog.LastStateChangeInUtc = schedule?.LastStateChange;
        catalog.InProgressUpgrades = progress.Count(m => m.StateId == MachineScheduleState.UpgradeInProgress);
        catalog.SuccessfulUpgrades = progress.Count(m => m.StateId == MachineScheduleState.UpgradeSuccess);
        catalog.FailedUpgrades = progress.Count(m => m.StateId == MachineScheduleState.UpgradeFailed);
        catalog.CancelledUpgrades = progress.Count(m => m.StateId == MachineScheduleState.UpgradeCancelled);
        catalog.SecurityCheckFailedUpgrades = progress.Count(m => m.StateId == MachineScheduleState.UpgradeValidationFailed);
        return catalog;
    }

    /// <summary>A machine's computed properties: upgrade state and its latest machine schedule.</summary>
    public static Machine Fill(Store store, Machine machine)
    {
        Advance(store);
        var schedule = MachineScheduleOf(store, machine);
        machine.UpgradeState = State(store, machine.UpgradeType, schedule != null && MachineWaiting.Contains(schedule.StateId), new[] { machine });
        machine.StateId = schedule?.StateId ?? MachineScheduleState.Unknown;
        machine.ScheduledTime = schedule?.ScheduledTime;
        machine.DurationInHours = schedule?.DurationInHours;
        machine.StatusMessage = schedule?.StatusMessage;
        machine.LastStateChange = schedule?.LastStateChange;
        machine.UpgradeVersion = schedule?.UpgradeVersion ?? VusBroker.Newest(machine.UpgradeType);
        return machine;
    }

    /// <summary>Runs the upgrades whose time has come: machines get the version and components, schedules succeed.</summary>
    public static void Advance(Store store)
    {
        var now = DateTime.UtcNow;
        foreach (var schedule in store.All<Schedule>().Where(s => s.StateId == ScheduleState.UpgradeScheduled && s.ScheduledTime <= now).ToList())
        {
            foreach (var machineSchedule in store.All<MachineSchedule>().Where(m => m.ScheduleId == schedule.Uid && m.StateId == MachineScheduleState.UpgradeScheduled))
            {
                var machine = store.All<Machine>().First(m => m.MachineUuid == machineSchedule.EntityId);
                var (include, exclude) = Parse(schedule.Command);
                Install(store, machine, ComponentType.VDA, machineSchedule.UpgradeVersion);
                include.ForEach(type => Install(store, machine, type, machineSchedule.UpgradeVersion));
                store.Rows(typeof(ComponentVersion)).RemoveAll(r => r is ComponentVersion v && v.MachineId == machine.MachineUuid && exclude.Contains(v.ComponentType));
                machineSchedule.StateId = MachineScheduleState.UpgradeSuccess;
                machineSchedule.StatusMessage = $"Upgraded to {machineSchedule.UpgradeVersion}.";
                machineSchedule.UpgradeCompletionTime = 0;
                machineSchedule.LastStateChange = now;
                machine.LastUpgradeCheck = now;
                schedule.SuccessCount++;
            }

            schedule.StateId = ScheduleState.UpgradeSuccessful;
            schedule.LastStateChange = now;
            store.SettingsOf("Vus")["Revision"] = (store.SettingsOf("Vus").GetValueOrDefault("Revision") as int? ?? 0) + 1;
        }
    }

    private ReturnRecord Find(string parameter, string value, out Catalog catalog)
    {
        catalog = parameter switch
        {
            "EntityUid" when int.TryParse(value, NumberStyles.Integer, CultureInfo.InvariantCulture, out var uid) => Store.All<Catalog>().FirstOrDefault(c => c.Uid == uid),
            "EntityUUID" when Guid.TryParse(value, out var uuid) => Store.All<Catalog>().FirstOrDefault(c => c.Uuid == uuid),
            "EntityName" => Store.All<Catalog>().FirstOrDefault(c => string.Equals(c.Name, value, StringComparison.OrdinalIgnoreCase)),
            _ => null,
        };
        return catalog == null ? Record(ReturnCode.UnknownObject, $"No catalog with {parameter} '{value}'.") : null;
    }

    private ReturnRecord FindMachines(string parameter, string[] values, out List<Machine> machines)
    {
        machines = new List<Machine>();
        foreach (var value in values ?? Array.Empty<string>())
        {
            var machine = parameter switch
            {
                "EntityUid" when int.TryParse(value, NumberStyles.Integer, CultureInfo.InvariantCulture, out var uid) => Store.All<Machine>().FirstOrDefault(m => m.MachineUid == uid),
                "EntityUUID" when Guid.TryParse(value, out var uuid) => Store.All<Machine>().FirstOrDefault(m => m.MachineUuid == uuid),
                "EntityName" => Store.All<Machine>().FirstOrDefault(m => string.Equals(m.MachineName, value, StringComparison.OrdinalIgnoreCase)),
                _ => null,
            };
            if (machine == null)
            {
                return Record(ReturnCode.UnknownObject, $"No machine with {parameter} '{value}'.");
            }

            machines.Add(machine);
        }

        return machines.Count == 0 ? Record(ReturnCode.InvalidParameter, "No machine given.") : null;
    }

    /// <summary>Why a filled catalog or machine cannot get an upgrade scheduled now (null: it can).</summary>
    private static ReturnRecord Schedulable(UpgradeState state, string name, int durationInHours)
    {
        if (durationInHours is < 1 or > 24)
        {
            return Record(ReturnCode.InvalidParameter, "DurationInHours must be between 1 and 24.");
        }

        return state switch
        {
            UpgradeState.MissingUpgradeType => Record(ReturnCode.InvalidParameter, $"'{name}' has no upgrade type; set it with Set-VusCatalogUpgradeType."),
            UpgradeState.UpgradeScheduled => Record(ReturnCode.DuplicateObject, $"'{name}' already has an upgrade scheduled."),
            UpgradeState.UpToDate => Record(ReturnCode.InvalidParameter, $"'{name}' is up to date; no upgrade is available."),
            UpgradeState.Unknown => Record(ReturnCode.InvalidParameter, $"'{name}' has no VDA to upgrade."),
            _ => null,
        };
    }

    private ConfirmVus Check(Catalog catalog, ComponentSelection[] include, ComponentSelection[] exclude, string[] features)
    {
        var installed = Installed(catalog);
        var problems = new List<string>();
        foreach (var selection in include ?? Array.Empty<ComponentSelection>())
        {
            var component = VusBroker.Component(selection.ComponentId);
            if (component == null)
            {
                problems.Add($"Component '{selection.ComponentId}' is not offered.");
            }
            else if (installed.Contains(component.Type))
            {
                problems.Add($"Component '{component.Info.ComponentName}' is already installed.");
            }
            else if (selection.Parameters?.FirstOrDefault(p => component.Info.ParamList.All(k => k.ParameterId != p.ParameterId)) is { } parameter)
            {
                problems.Add($"Component '{component.Info.ComponentName}' has no parameter '{parameter.ParameterId}'.");
            }
        }

        foreach (var selection in exclude ?? Array.Empty<ComponentSelection>())
        {
            if (VusBroker.Component(selection.ComponentId) == null)
            {
                problems.Add($"Component '{selection.ComponentId}' is not offered.");
            }
            else if (include?.Any(i => i.ComponentId == selection.ComponentId) == true)
            {
                problems.Add($"Component '{VusBroker.Component(selection.ComponentId).Info.ComponentName}' is both included and excluded.");
            }
        }

        problems.AddRange((features ?? Array.Empty<string>()).Where(f => VusBroker.Features.All(k => !string.Equals(k.FeatureName, f, StringComparison.OrdinalIgnoreCase))).Select(f => $"Feature '{f}' is not offered."));
        return new ConfirmVus { CatalogName = catalog.Name, CatalogUid = catalog.Uid, CatalogUUID = catalog.Uuid, IsValid = problems.Count == 0, Message = problems.Count == 0 ? "The selection is valid." : string.Join(" ", problems) };
    }

    private HashSet<ComponentType> Installed(Catalog catalog) => InstalledTypes(Store, MachinesOf(Store, catalog)).ToHashSet();

    private static IEnumerable<ComponentType> InstalledTypes(Store store, IEnumerable<Machine> machines)
    {
        var ids = machines.Select(m => m.MachineUuid).ToHashSet();
        return store.All<ComponentVersion>().Where(v => ids.Contains(v.MachineId)).Select(v => v.ComponentType).Distinct().OrderBy(t => t);
    }

    private static IEnumerable<Machine> MachinesOf(Store store, Catalog catalog) =>
        store.All<Machine>().Where(m => string.Equals(m.CatalogName, catalog.Name, StringComparison.OrdinalIgnoreCase));

    private static Schedule ScheduleOf(Store store, Catalog catalog) =>
        store.All<Schedule>().Where(s => s.EntityType == EntityType.Catalog && s.EntityList == catalog.Uuid.ToString()).OrderBy(s => s.LastStateChange).LastOrDefault();

    private static MachineSchedule MachineScheduleOf(Store store, Machine machine) =>
        store.All<MachineSchedule>().Where(s => s.EntityId == machine.MachineUuid).OrderBy(s => s.LastStateChange).LastOrDefault();

    private static UpgradeState State(Store store, UpgradeType type, bool scheduled, IEnumerable<Machine> machines)
    {
        if (type == UpgradeType.NotSet)
        {
            return UpgradeState.MissingUpgradeType;
        }

        if (scheduled)
        {
            return UpgradeState.UpgradeScheduled;
        }

        var vdas = machines.Select(m => store.All<ComponentVersion>().FirstOrDefault(v => v.MachineId == m.MachineUuid && v.ComponentType == ComponentType.VDA)?.Version).ToList();
        if (vdas.Count == 0 || vdas.Any(v => v == null))
        {
            return vdas.Count == 0 ? UpgradeState.UpToDate : UpgradeState.Unknown;
        }

        var newest = Version.Parse(VusBroker.Newest(type));
        return vdas.Any(v => Version.Parse(v) < newest) ? UpgradeState.UpgradeAvailable : UpgradeState.UpToDate;
    }

    private static MachineSchedule MachineScheduleFor(Machine machine, Schedule schedule) => new(Guid.NewGuid())
    {
        EntityId = machine.MachineUuid,
        ScheduleId = schedule.Uid,
        ComponentType = ComponentType.VDA,
        ScheduledTime = schedule.ScheduledTime,
        DurationInHours = schedule.DurationInHours,
        UpgradeVersion = schedule.UpgradeVersion ?? VusBroker.Newest(machine.UpgradeType),
        Command = schedule.Command,
        StateId = MachineScheduleState.UpgradeScheduled,
        LastStateChange = schedule.LastStateChange,
    };

    private void Move(Schedule schedule, DateTime scheduledTime, int durationInHours)
    {
        schedule.ScheduledTime = scheduledTime == default ? schedule.ScheduledTime : Utc(scheduledTime);
        schedule.DurationInHours = durationInHours is >= 1 and <= 24 ? durationInHours : schedule.DurationInHours;
        schedule.LastStateChange = DateTime.UtcNow;
        Changed();
    }

    private static void Cancel(MachineSchedule schedule)
    {
        schedule.StateId = MachineScheduleState.UpgradeCancelled;
        schedule.StatusMessage = "The upgrade was cancelled.";
        schedule.LastStateChange = DateTime.UtcNow;
    }

    private static CatalogUpgrade UpgradeOf(Catalog catalog, Schedule schedule) => new()
    {
        CatalogName = catalog.Name,
        CatalogUid = catalog.Uid,
        CatalogUUID = catalog.Uuid,
        ScheduledTimeInUtc = schedule.ScheduledTime,
        DurationInHours = schedule.DurationInHours,
        FailureThreshold = schedule.FailureThreshold ?? 0,
        ConcurrencyLevel = schedule.ConcurrentUpgradeCount,
        UpgradeVersion = schedule.UpgradeVersion,
        State = schedule.StateId,
        LastStateChangeInUtc = schedule.LastStateChange,
        VdaWorkstationPackageUri = schedule.VdaWorkstationPackageUri,
        VdaServerPackageUri = schedule.VdaServerPackageUri,
    };

    private static void Install(Store store, Machine machine, ComponentType type, string version)
    {
        var row = store.All<ComponentVersion>().FirstOrDefault(v => v.MachineId == machine.MachineUuid && v.ComponentType == type);
        if (row == null)
        {
            store.Rows(typeof(ComponentVersion)).Add(row = new ComponentVersion(Guid.NewGuid()) { MachineId = machine.MachineUuid, ComponentType = type });
        }

        row.Version = version;
    }

    /// <summary>The schedule's command: the component types to include and to exclude, and the features ("+Upm -AppV feature:X").</summary>
    private static string Command(ComponentSelection[] include, ComponentSelection[] exclude, string[] features) =>
        string.Join(" ", (include ?? Array.Empty<ComponentSelection>()).Select(s => "+" + VusBroker.Component(s.ComponentId).Type)
            .Concat((exclude ?? Array.Empty<ComponentSelection>()).Select(s => "-" + VusBroker.Component(s.ComponentId).Type))
            .Concat((features ?? Array.Empty<string>()).Select(f => "feature:" + f)));

    private static (List<ComponentType> Include, List<ComponentType> Exclude) Parse(string command)
    {
        var words = (command ?? string.Empty).Split(' ', StringSplitOptions.RemoveEmptyEntries);
        List<ComponentType> Of(char sign) => words.Where(w => w[0] == sign).Select(w => Enum.Parse<ComponentType>(w[1..])).ToList();
        return (Of('+'), Of('-'));
    }

    private static bool Selections(string xml, out ComponentSelection[] selections)
    {
        selections = Array.Empty<ComponentSelection>();
        if (string.IsNullOrWhiteSpace(xml))
        {
            return true;
        }

        try
        {
            using var reader = XmlReader.Create(new StringReader(xml));
            selections = (ComponentSelection[])new DataContractSerializer(typeof(ComponentSelection[])).ReadObject(reader);
            return true;
        }
        catch (Exception e) when (e is SerializationException or XmlException)
        {
            return false;
        }
    }

    private static DateTime Utc(DateTime time) => time.Kind == DateTimeKind.Local ? time.ToUniversalTime() : DateTime.SpecifyKind(time, DateTimeKind.Utc);
}
