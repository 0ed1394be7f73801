// Stand-in for the controller services (not in the repo): the list of plugged-in snap-in services.
// Plugging a snap-in in is one entry here: its contract(s) and path(s), status enum, capabilities and kinds,
// plus a handler for what its operations mean beyond storing and finding objects.
using ControllerStandIn.Engine;
using ControllerStandIn.Services;
using Obrotro.Fma.Sdk.CommonCmdlets;
using Acct = Obrotro.ADIdentity.Sdk;
using AcctCapabilities = Obrotro.ADIdentity.Logic.Capabilities;

namespace ControllerStandIn;

public static class Contracts
{
    static Contracts()
    {
        ServiceEngine.CommonCodes = typeof(ReturnCode);
        ServiceEngine.Logging = Log.LogHandler.LogOperation;
    }

    /// <summary>The shared cmdlets (Get-XServiceStatus, the data-store cmdlets, ...) call this contract at every snap-in's address.</summary>
    public static IReadOnlyCollection<Type> CommonContracts { get; } = new[] { typeof(ICommonCmdlets) };

    public static IReadOnlyCollection<Func<ServiceEngine, object>> CommonHandlers { get; } = new Func<ServiceEngine, object>[] { e => new CommonOperations(e) };

    public static IEnumerable<ServedService> Services()
    {
        // Acct (003): AD identity pools, accounts and service accounts.
        yield return new ServedService("Acct", typeof(Obrotro.ADIdentity.DataModel.ADIdentityStatus), new[] { AcctCapabilities.AddIdentityUnique, AcctCapabilities.NewIdentityPoolParameterized, AcctCapabilities.SetIdentityPoolParameterized, AcctCapabilities.ParameterizedValidateAccounts, AcctCapabilities.ValidateAddList, AcctCapabilities.ValidateRepairList }.Concat(AcctCapabilities.JasperAddedCapabilities).ToArray())
            .At<Acct.ISdkADIdentityService>("Obrotro/AdIdentityContract/v2").At<Acct.V1.ISdkADIdentityServiceV1>("Obrotro/ADIdentityService")
            .Kind<Acct.IdentityPool>().Kind<Acct.IdentityInPool>("ADAccount", key: "ADAccountSid", nameProperty: "ADAccountName").Kind<Acct.ServiceAccount>(nameProperty: "DisplayName")
            .View("ScopedObject", AcctOperations.ScopedObjects).Complete<Acct.IdentityPool>(AcctOperations.Counts)
            .After("NewIdentityPoolParameterized", AcctOperations.AttachGroup).After("SetIdentityPoolParameterized", AcctOperations.AttachGroup)
            .Handler(e => new AcctOperations(e));

        // Hyp (031): hypervisor connections, hosting units and the hypervisors they reach.
        yield return Hyp.HypService.Create();

        // Prov (032): machine creation (provisioning schemes, VMs, snapshots, images) on the Host stand-in's hosting units.
        yield return Prov.ProvService.Create();

        // Log (020): configuration logging (high-level and low-level operations, the logging site, reports).
        yield return Log.LogService.Create();

        // Admin (022): delegated administration (administrators, rights, roles, scopes, role configurations).
        yield return Admin.AdminService.Create();

        // Config (018): zones, edge servers, the site, the service-instance registry, feature table and metadata.
        yield return Config.ConfigService.Create();

        // AppLib (005): the app library (packages, applications, isolation groups, App-V servers, discovery).
        yield return AppLib.AppLibService.Create();

        // Vus (039): VDA updates of the broker's catalogs and machines (schedules, components, the release feed).
        yield return Vus.VusService.Create();

        // Sf (035): StoreFront clusters (built, joined and changed by tasks) and optimal gateways.
        yield return Sf.SfService.Create();

        // Analytics (004): the analytics site and its data definition.
        yield return Analytics.AnalyticsService.Create();

        // Monitor (033): notification policies, email/SNMP servers, configuration settings and events.
        yield return Monitor.MonitorService.Create();
    }
}
