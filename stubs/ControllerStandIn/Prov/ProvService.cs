// Stand-in for the controller services (not in the repo): the Machine Creation service the Prov snap-in (032)
// calls at Obrotro/MachineCreationContract/v2 (V1 fallback Obrotro/DesktopUpdateManagerService). Schemes, VMs,
// snapshots, image history, scheme versions, VM configurations, image definitions/versions/specs, metadata
// configurations, pending image deletes and operation events are stored kinds; ProvOperations gives the
// operations their meaning. The real service's rules are not in the repo; the stand-in keeps these plain ones:
// - a scheme lives on a hosting unit of the Host stand-in and takes its accounts from an identity pool of the
//   AD identity stand-in; its master image, networks, service offering, machine profile and security groups
//   are items of that hosting unit's inventory (paths inside the hosting unit, as the snap-in resolves them);
// - a VM is made per AD account of the scheme's pool that is Available (the account becomes InUse); it is
//   added to the hypervisor inventory beside the master image, and removed from it unless forgotten;
// - long-running operations run as tasks of the shared task table: the work is done when the task is made,
//   the task is then finished (WasSuccess), and every task also leaves an operation event;
// - each change of a scheme's configuration makes a new scheme version; a VM is out of date while its image
//   differs from the scheme's, and resetting its OS disk brings it up to the scheme's image and version;
// - preparing the same master image a fourth time (its operating system is rearmed each time) warns the scheme.
using ControllerStandIn.Engine;
using Obrotro.MachineCreation.Sdk;
using Caps = Obrotro.MachineCreation.Logic.Capabilities;

namespace ControllerStandIn.Prov;

public static class ProvService
{
    /// <summary>The Machine Creation service, ready to be listed in <see cref="Contracts.Services"/>.</summary>
    public static ServedService Create() =>
        new ServedService("Prov", typeof(MachineCreationStatus),
                Caps.ParameterizedNewScheme, Caps.ParameterizedPublishImage, Caps.ParameterizedNewVM, Caps.ParameterizedResetVMDisk,
                Caps.ParameterizedSetScheme, Caps.SetSchemeWithValidationFailures, Caps.FastImageUpdateCapability, Caps.WriteBackCacheCapability,
                Caps.FullDiskClone, Caps.ResetAdministratorPasswordCapability, Caps.CreateProvSchemeOnFailure, Caps.RemoveProvSchemeLongRunningTask,
                Caps.Workflow4Capability, Caps.PublicProvisioningSdkCapability, Caps.CatalogSizeHinting)
            .At<IMachineCreationService>("Obrotro/MachineCreationContract/v2")
            .At<Obrotro.MachineCreation.Sdk.V1.IMachineCreationServiceV1>("Obrotro/DesktopUpdateManagerService")
            .Kind<ProvisioningScheme>("Scheme", "ProvisioningSchemeUid", "ProvisioningSchemeName")
            .Kind<ProvisionedVirtualMachine>("VM", "VMId", "VMName")
            .Kind<ProvisionedSnapshot>("VMSnapshot", "SnapshotUid", "SnapshotName")
            .Kind<VMImage>("SchemeMasterVMImageHistory", "VMImageHistoryUid")
            .Kind<ProvSchemeImageVersionSpecHistory>("SchemeImageVersionSpecHistory", "ImageVersionSpecHistoryUid")
            .Kind<ProvisioningSchemeVersion>("SchemeVersion", "Version")
            .Kind<ProvisionedMachineConfiguration>("VMConfiguration", "VMId", "VMName")
            .Kind<ImageDefinition>("ImageDefinition")
            .Kind<ImageVersion>("ImageVersion")
            .Kind<ImageVersionSpec>("ImageVersionSpec")
            .Kind<PendingImageDelete>("ImagesPendingDelete", "Id")
            .Kind<ProvMetadataConfiguration>("MetadataConfiguration", nameProperty: "ConfigurationName")
            .Kind<OperationEvent>("OperationEvent", "EventRecordId")
            .View("ScopedObject", s => s.All<ProvisioningScheme>().SelectMany(p => (p.Scopes ?? Array.Empty<ScopeReference>()).Select(scope =>
                new ScopedObject { ScopeId = scope.ScopeId, ScopeName = scope.ScopeName, ObjectType = ScopedObjectType.ProvisioningScheme, ObjectId = p.ProvisioningSchemeUid.ToString(), ObjectName = p.ProvisioningSchemeName })))
            .View("VMConfigurationResultantSet", ProvOperations.ResultantSets)
            .Complete<ProvisioningScheme>((s, p) =>
            {
                p.MachineCount = s.All<ProvisionedVirtualMachine>().Count(v => v.ProvisioningSchemeUid == p.ProvisioningSchemeUid);
                p.Metadata = (p.MetadataMap ?? new()).Select(kv => new Obrotro.Fma.Sdk.CommonCmdlets.Metadata { Property = kv.Key, Value = kv.Value }).ToArray();
            })
            .Complete<ProvisionedVirtualMachine>((s, v) =>
            {
                var scheme = s.All<ProvisioningScheme>().FirstOrDefault(p => p.ProvisioningSchemeUid == v.ProvisioningSchemeUid);
                v.ProvisioningSchemeName = scheme?.ProvisioningSchemeName;
                v.ImageOutOfDate = scheme != null && !string.Equals(v.AssignedImage, scheme.MasterImageVM, StringComparison.OrdinalIgnoreCase);
            })
            .Complete<ImageDefinition>((s, d) =>
            {
                var versions = s.All<ImageVersion>().Where(v => v.ImageDefinitionUid == d.ImageDefinitionUid).ToList();
                d.VersionsCount = versions.Count;
                d.LatestVersion = versions.Select(v => v.ImageVersionNumber).DefaultIfEmpty(0).Max();
            })
            .Complete<ImageVersion>((s, v) =>
            {
                v.ImageDefinitionName = s.All<ImageDefinition>().FirstOrDefault(d => d.ImageDefinitionUid == v.ImageDefinitionUid)?.ImageDefinitionName;
                v.ImageVersionSpecsCount = s.All<ImageVersionSpec>().Count(x => x.ImageVersionUid == v.ImageVersionUid);
            })
            .Complete<ImageVersionSpec>((s, x) =>
            {
                x.ImageDefinitionName = s.All<ImageDefinition>().FirstOrDefault(d => d.ImageDefinitionUid == x.ImageDefinitionUid)?.ImageDefinitionName;
                x.ProvisioningSchemeCount = s.All<ProvisioningScheme>().Count(p => p.ImageVersionSpecUid == x.ImageVersionSpecUid);
            })
            .Handler(e => new ProvOperations(e));
}
