namespace Obrotro.MachineCreation.Sdk
{
	using System;
	using System.Collections;
	using System.Collections.Generic;
	using System.Diagnostics;
	using System.ServiceModel;
	using Obrotro.Fma.Sdk.CommonCmdlets;
    using Obrotro.Fma.Sdk.Utilities.Logging;
    using Obrotro.Xaxd.Authentication.Interfaces;
    using Obrotro.Xaxd.Wcf.Client.Models;
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
public class MachineCreationServiceClient : IMachineCreationService
{
    
    AdminConnection<IMachineCreationService> conn;
    IFmaLog log;
    IDictionary<string, string> customHeaders;
    public void SetCustomHeaders(IDictionary<string, string> customHeaders)  {
      this.customHeaders = customHeaders;
      this.conn.SetCustomerHeaders(customHeaders);
    }
    public MachineCreationServiceClient(
            string adminAddress, 
            string endpointAddress, 
            SdkBinding? adminBinding, 
            CmdletAuthType authType, 
            string bearerToken,
            string adminClientIP,
            string traceParent,
            string traceState,
            IFmaLog log,
            string virtualSiteId,
            IAuthenticationProfile authenticationProfile,
            SecurityMode? securityMode)
    {
        this.conn                  = AdminConnection<IMachineCreationService>.GetAdminConnection(
                                        adminAddress,
                                        endpointAddress,
                                        adminBinding,
                                        authType,
                                        bearerToken,
                                        adminClientIP,
                                        traceParent,
                                        traceState,
                                        log,
                                        virtualSiteId,
                                        authenticationProfile,
                                        securityMode);
        this.log = log;
    }

    TResult CallAndRetry<TResult> (System.Func<TResult> operation) {
        try {
          return conn.CallAndRetry(operation);
        } catch {
          conn = AdminConnection<IMachineCreationService>.RefreshWcf(conn, this.log);
          conn.SetCustomerHeaders (customHeaders);
          return conn.Call(operation);
        }
    }
    public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord CommonGet(out int totalAvailableResultCount, out object[] records, string operationName, System.Collections.Generic.Dictionary<string, object> arguments, System.Collections.Generic.Dictionary<string, object> variables, string[] propertyList, int skip, int maximumResultCount, bool returnTotalAvailableResultCount)
    {
        int totalAvailableResultCountTemp=0;
        object[] recordsTemp=null;
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord
        _m = this.CallAndRetry(delegate () {
            return conn.Proxy.CommonGet(out totalAvailableResultCountTemp, out recordsTemp, operationName, arguments, variables, propertyList, skip, maximumResultCount, returnTotalAvailableResultCount);
        });
        totalAvailableResultCount=totalAvailableResultCountTemp;
        records=recordsTemp;
        return _m;
    }
    public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord SetServiceConfigurationData(out Obrotro.Fma.Sdk.CommonCmdlets.ServiceConfigurationData result, string name, string value, System.Nullable<System.Guid> loggingId)
    {
        Obrotro.Fma.Sdk.CommonCmdlets.ServiceConfigurationData resultTemp=null;
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord
        _m = this.CallAndRetry(delegate () {
            return conn.Proxy.SetServiceConfigurationData(out resultTemp, name, value, loggingId);
        });
        result=resultTemp;
        return _m;
    }
    public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord RemoveServiceConfigurationData(string name, System.Nullable<System.Guid> loggingId)
    {
        return this.CallAndRetry(delegate () {
            return conn.Proxy.RemoveServiceConfigurationData(name, loggingId);
        });
    }
    public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord GetDBVersionChangeScript(out string script, out bool needsExclusive, out bool canUndo, string databaseName, System.Version targetVersion, string dataStore, bool isAzureDatabase)
    {
        string scriptTemp=null;
        bool needsExclusiveTemp=false;
        bool canUndoTemp=false;
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord
        _m = this.CallAndRetry(delegate () {
            return conn.Proxy.GetDBVersionChangeScript(out scriptTemp, out needsExclusiveTemp, out canUndoTemp, databaseName, targetVersion, dataStore, isAzureDatabase);
        });
        script=scriptTemp;
        needsExclusive=needsExclusiveTemp;
        canUndo=canUndoTemp;
        return _m;
    }
    public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord GetPossibleDBVersions(out System.Version[] versions, bool includeCurrent, bool includeUpgrades, bool includeDowngrades, bool includeUnreachable, string dataStore)
    {
        System.Version[] versionsTemp=null;
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord
        _m = this.CallAndRetry(delegate () {
            return conn.Proxy.GetPossibleDBVersions(out versionsTemp, includeCurrent, includeUpgrades, includeDowngrades, includeUnreachable, dataStore);
        });
        versions=versionsTemp;
        return _m;
    }
    public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord GetSchemas(out string schema, string databaseName, string serviceGroupName, string scriptType, bool localDatabase, string sid, string dataStore)
    {
        string schemaTemp=null;
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord
        _m = this.CallAndRetry(delegate () {
            return conn.Proxy.GetSchemas(out schemaTemp, databaseName, serviceGroupName, scriptType, localDatabase, sid, dataStore);
        });
        schema=schemaTemp;
        return _m;
    }
    public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord GetDBSchemaUsingConfiguration(out string schema, Obrotro.Fma.Sdk.CommonCmdlets.SchemaConfiguration schemaConfiguration)
    {
        string schemaTemp=null;
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord
        _m = this.CallAndRetry(delegate () {
            return conn.Proxy.GetDBSchemaUsingConfiguration(out schemaTemp, schemaConfiguration);
        });
        schema=schemaTemp;
        return _m;
    }
    public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord SetDBCredentials(string login, byte[] password, string dataStore, System.Nullable<System.Guid> loggingId)
    {
        return this.CallAndRetry(delegate () {
            return conn.Proxy.SetDBCredentials(login, password, dataStore, loggingId);
        });
    }
    public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord GetDBConnection(out string connectionString, string dataStore)
    {
        string connectionStringTemp=null;
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord
        _m = this.CallAndRetry(delegate () {
            return conn.Proxy.GetDBConnection(out connectionStringTemp, dataStore);
        });
        connectionString=connectionStringTemp;
        return _m;
    }
    public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord SetDBConnection(out Obrotro.Fma.Sdk.CommonCmdlets.ServiceStatus status, out System.Collections.Generic.Dictionary<string, string> errorData, string connectionString, string dataStore, bool force, System.Nullable<System.Guid> loggingId)
    {
        Obrotro.Fma.Sdk.CommonCmdlets.ServiceStatus statusTemp= default(Obrotro.Fma.Sdk.CommonCmdlets.ServiceStatus);
        System.Collections.Generic.Dictionary<string, string> errorDataTemp=null;
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord
        _m = this.CallAndRetry(delegate () {
            return conn.Proxy.SetDBConnection(out statusTemp, out errorDataTemp, connectionString, dataStore, force, loggingId);
        });
        status=statusTemp;
        errorData=errorDataTemp;
        return _m;
    }
    public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord TestDBConnection(out Obrotro.Fma.Sdk.CommonCmdlets.ServiceStatus status, out System.Collections.Generic.Dictionary<string, string> extraData, string connectionString, string dataStore, bool returnExtraDatabaseData, string login, byte[] password)
    {
        Obrotro.Fma.Sdk.CommonCmdlets.ServiceStatus statusTemp= default(Obrotro.Fma.Sdk.CommonCmdlets.ServiceStatus);
        System.Collections.Generic.Dictionary<string, string> extraDataTemp=null;
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord
        _m = this.CallAndRetry(delegate () {
            return conn.Proxy.TestDBConnection(out statusTemp, out extraDataTemp, connectionString, dataStore, returnExtraDatabaseData, login, password);
        });
        status=statusTemp;
        extraData=extraDataTemp;
        return _m;
    }
    public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord GetServiceAddedCapability(out string[] capabilities)
    {
        string[] capabilitiesTemp=null;
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord
        _m = this.CallAndRetry(delegate () {
            return conn.Proxy.GetServiceAddedCapability(out capabilitiesTemp);
        });
        capabilities=capabilitiesTemp;
        return _m;
    }
    public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord GetServiceStatus(out Obrotro.Fma.Sdk.CommonCmdlets.ServiceStatus status, out System.Collections.Generic.Dictionary<string, string> errorData)
    {
        Obrotro.Fma.Sdk.CommonCmdlets.ServiceStatus statusTemp= default(Obrotro.Fma.Sdk.CommonCmdlets.ServiceStatus);
        System.Collections.Generic.Dictionary<string, string> errorDataTemp=null;
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord
        _m = this.CallAndRetry(delegate () {
            return conn.Proxy.GetServiceStatus(out statusTemp, out errorDataTemp);
        });
        status=statusTemp;
        errorData=errorDataTemp;
        return _m;
    }
    public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord SetServiceMetadata(out System.Collections.Generic.Dictionary<string, string> results, System.Guid[] objectIds, string objectName, System.Collections.Generic.Dictionary<string, string> properties, bool allowUpdate, System.Nullable<System.Guid> loggingId)
    {
        System.Collections.Generic.Dictionary<string, string> resultsTemp=null;
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord
        _m = this.CallAndRetry(delegate () {
            return conn.Proxy.SetServiceMetadata(out resultsTemp, objectIds, objectName, properties, allowUpdate, loggingId);
        });
        results=resultsTemp;
        return _m;
    }
    public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord RemoveServiceMetadata(System.Guid[] objectIds, string objectName, System.Collections.Generic.Dictionary<string, string> properties, System.Nullable<System.Guid> loggingId)
    {
        return this.CallAndRetry(delegate () {
            return conn.Proxy.RemoveServiceMetadata(objectIds, objectName, properties, loggingId);
        });
    }
    public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord ResetServiceGroupMembership(Obrotro.Fma.Sdk.CommonCmdlets.ServiceInstance[] configInterServiceInstance, System.Nullable<System.Guid> loggingId)
    {
        return this.CallAndRetry(delegate () {
            return conn.Proxy.ResetServiceGroupMembership(configInterServiceInstance, loggingId);
        });
    }
    public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord GetServiceInstances(out Obrotro.Fma.Sdk.CommonCmdlets.ServiceInstance[] serviceInstances)
    {
        Obrotro.Fma.Sdk.CommonCmdlets.ServiceInstance[] serviceInstancesTemp=null;
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord
        _m = this.CallAndRetry(delegate () {
            return conn.Proxy.GetServiceInstances(out serviceInstancesTemp);
        });
        serviceInstances=serviceInstancesTemp;
        return _m;
    }
    public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord SetTaskMetadata(out System.Collections.Generic.Dictionary<string, string> results, System.Guid[] objectIds, string objectName, System.Collections.Generic.Dictionary<string, string> properties, bool allowUpdate, System.Nullable<System.Guid> loggingId)
    {
        System.Collections.Generic.Dictionary<string, string> resultsTemp=null;
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord
        _m = this.CallAndRetry(delegate () {
            return conn.Proxy.SetTaskMetadata(out resultsTemp, objectIds, objectName, properties, allowUpdate, loggingId);
        });
        results=resultsTemp;
        return _m;
    }
    public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord RemoveTaskMetadata(System.Guid[] objectIds, string objectName, System.Collections.Generic.Dictionary<string, string> properties, System.Nullable<System.Guid> loggingId)
    {
        return this.CallAndRetry(delegate () {
            return conn.Proxy.RemoveTaskMetadata(objectIds, objectName, properties, loggingId);
        });
    }
    public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord GetWorkflowStatus(out bool isComplete, out bool wasSuccess, System.Guid task)
    {
        bool isCompleteTemp=false;
        bool wasSuccessTemp=false;
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord
        _m = this.CallAndRetry(delegate () {
            return conn.Proxy.GetWorkflowStatus(out isCompleteTemp, out wasSuccessTemp, task);
        });
        isComplete=isCompleteTemp;
        wasSuccess=wasSuccessTemp;
        return _m;
    }
    public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord StopWorkflow(System.Guid task, System.Nullable<System.Guid> loggingId)
    {
        return this.CallAndRetry(delegate () {
            return conn.Proxy.StopWorkflow(task, loggingId);
        });
    }
    public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord ClearWorkflow(System.Guid task, System.Nullable<System.Guid> loggingId)
    {
        return this.CallAndRetry(delegate () {
            return conn.Proxy.ClearWorkflow(task, loggingId);
        });
    }
    public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord SwitchWorkflows(string host, System.Nullable<System.Guid> loggingId)
    {
        return this.CallAndRetry(delegate () {
            return conn.Proxy.SwitchWorkflows(host, loggingId);
        });
    }
    public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord ResetEnabledFeatures()
    {
        return this.CallAndRetry(delegate () {
            return conn.Proxy.ResetEnabledFeatures();
        });
    }
    public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord NewProvisioningScheme(out System.Guid jobId, string name, int cpuCount, int memoryMB, string masterImageHostingUnitName, string masterImage, string identityPoolName, System.Guid identityPoolUid, string hostingUnitName, System.Guid hostingUnitUid, bool cleanOnBoot, bool noImagePreparation, string[] scope, Obrotro.MachineCreation.Sdk.NetworkMap[] networkMaps, System.Collections.Generic.Dictionary<string, string> metadata, System.Nullable<System.Guid> loggingId)
    {
        System.Guid jobIdTemp = default(System.Guid);
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord
        _m = this.CallAndRetry(delegate () {
            return conn.Proxy.NewProvisioningScheme(out jobIdTemp, name, cpuCount, memoryMB, masterImageHostingUnitName, masterImage, identityPoolName, identityPoolUid, hostingUnitName, hostingUnitUid, cleanOnBoot, noImagePreparation, scope, networkMaps, metadata, loggingId);
        });
        jobId=jobIdTemp;
        return _m;
    }
    public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord NewProvisioningSchemeParameterized(out System.Guid jobId, Obrotro.MachineCreation.Sdk.NewProvisioningSchemeParameters parameters, System.Nullable<System.Guid> loggingId)
    {
        System.Guid jobIdTemp = default(System.Guid);
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord
        _m = this.CallAndRetry(delegate () {
            return conn.Proxy.NewProvisioningSchemeParameterized(out jobIdTemp, parameters, loggingId);
        });
        jobId=jobIdTemp;
        return _m;
    }
    public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord NewVm(out System.Guid jobId, string provSchemeName, System.Guid provSchemeUid, string[] adAccount, bool fastBuild, Obrotro.MachineCreation.Sdk.NetworkMap[] networkMaps, System.Nullable<System.Guid> loggingId)
    {
        System.Guid jobIdTemp = default(System.Guid);
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord
        _m = this.CallAndRetry(delegate () {
            return conn.Proxy.NewVm(out jobIdTemp, provSchemeName, provSchemeUid, adAccount, fastBuild, networkMaps, loggingId);
        });
        jobId=jobIdTemp;
        return _m;
    }
    public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord NewVmParameterized(out System.Guid jobId, Obrotro.MachineCreation.Sdk.NewVmParameters parameters, System.Nullable<System.Guid> loggingId)
    {
        System.Guid jobIdTemp = default(System.Guid);
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord
        _m = this.CallAndRetry(delegate () {
            return conn.Proxy.NewVmParameterized(out jobIdTemp, parameters, loggingId);
        });
        jobId=jobIdTemp;
        return _m;
    }
    public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord NewVmSnapshot(out System.Guid jobId, Obrotro.MachineCreation.Sdk.NewVmSnapshotParameters parameters, System.Nullable<System.Guid> loggingId)
    {
        System.Guid jobIdTemp = default(System.Guid);
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord
        _m = this.CallAndRetry(delegate () {
            return conn.Proxy.NewVmSnapshot(out jobIdTemp, parameters, loggingId);
        });
        jobId=jobIdTemp;
        return _m;
    }
    public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord SetVmSnapshot(string provisioningSchemeName, System.Guid provisioningSchemeUid, string vmName, string snapshotName, System.Guid snapshotUId, System.Nullable<bool> deletionProtection, System.Nullable<bool> userVisible, System.Nullable<System.Guid> loggingId)
    {
        return this.CallAndRetry(delegate () {
            return conn.Proxy.SetVmSnapshot(provisioningSchemeName, provisioningSchemeUid, vmName, snapshotName, snapshotUId, deletionProtection, userVisible, loggingId);
        });
    }
    public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord ResetVmSnapshot(out System.Guid jobId, Obrotro.MachineCreation.Sdk.ResetProvVMSnapshotParameters parameters, System.Nullable<System.Guid> loggingId)
    {
        System.Guid jobIdTemp = default(System.Guid);
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord
        _m = this.CallAndRetry(delegate () {
            return conn.Proxy.ResetVmSnapshot(out jobIdTemp, parameters, loggingId);
        });
        jobId=jobIdTemp;
        return _m;
    }
    public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord RemoveVmSnapshots(out System.Guid jobId, string provisioningSchemeName, System.Guid provisioningSchemeUid, string vmName, string[] names, System.Nullable<System.Guid> loggingId)
    {
        System.Guid jobIdTemp = default(System.Guid);
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord
        _m = this.CallAndRetry(delegate () {
            return conn.Proxy.RemoveVmSnapshots(out jobIdTemp, provisioningSchemeName, provisioningSchemeUid, vmName, names, loggingId);
        });
        jobId=jobIdTemp;
        return _m;
    }
    public bool CheckFeatureToggleEnabled(string name)
    {
        return this.CallAndRetry(delegate () {
            return conn.Proxy.CheckFeatureToggleEnabled(name);
        });
    }
    public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord RemoveProvisioningScheme(string provisioningSchemeName, System.Guid provisioningSchemeUid, bool forgetVM, System.Nullable<System.Guid> loggingId)
    {
        return this.CallAndRetry(delegate () {
            return conn.Proxy.RemoveProvisioningScheme(provisioningSchemeName, provisioningSchemeUid, forgetVM, loggingId);
        });
    }
    public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord RemoveProvisioningSchemeParameterized(out System.Guid jobId, Obrotro.MachineCreation.Sdk.RemoveProvSchemeParameters parameters, System.Nullable<System.Guid> loggingId)
    {
        System.Guid jobIdTemp = default(System.Guid);
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord
        _m = this.CallAndRetry(delegate () {
            return conn.Proxy.RemoveProvisioningSchemeParameterized(out jobIdTemp, parameters, loggingId);
        });
        jobId=jobIdTemp;
        return _m;
    }
    public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord RemoveProvSchemeVersion(Obrotro.MachineCreation.Sdk.RemoveProvSchemeVersionParameters parameters, System.Nullable<System.Guid> loggingId)
    {
        return this.CallAndRetry(delegate () {
            return conn.Proxy.RemoveProvSchemeVersion(parameters, loggingId);
        });
    }
    public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord LockProvisionedVM(string provSchemeName, System.Guid provSchemeUid, string[] vmId, string tag, System.Nullable<System.Guid> loggingId)
    {
        return this.CallAndRetry(delegate () {
            return conn.Proxy.LockProvisionedVM(provSchemeName, provSchemeUid, vmId, tag, loggingId);
        });
    }
    public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord UnlockProvisionedVM(string provSchemeName, System.Guid provSchemeUid, string[] vmId, System.Nullable<System.Guid> loggingId)
    {
        return this.CallAndRetry(delegate () {
            return conn.Proxy.UnlockProvisionedVM(provSchemeName, provSchemeUid, vmId, loggingId);
        });
    }
    public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord PublishImageByUid(out System.Guid jobId, System.Guid provSchemeUid, string masterImageHostingUnitName, string masterImage, bool doNotStoreOldImage, System.Nullable<System.Guid> loggingId)
    {
        System.Guid jobIdTemp = default(System.Guid);
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord
        _m = this.CallAndRetry(delegate () {
            return conn.Proxy.PublishImageByUid(out jobIdTemp, provSchemeUid, masterImageHostingUnitName, masterImage, doNotStoreOldImage, loggingId);
        });
        jobId=jobIdTemp;
        return _m;
    }
    public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord PublishImageByName(out System.Guid jobId, string provSchemeName, string masterImageHostingUnitName, string masterImage, bool doNotStoreOldImage, System.Nullable<System.Guid> loggingId)
    {
        System.Guid jobIdTemp = default(System.Guid);
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord
        _m = this.CallAndRetry(delegate () {
            return conn.Proxy.PublishImageByName(out jobIdTemp, provSchemeName, masterImageHostingUnitName, masterImage, doNotStoreOldImage, loggingId);
        });
        jobId=jobIdTemp;
        return _m;
    }
    public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord PublishImageParameterized(out System.Guid jobId, Obrotro.MachineCreation.Sdk.PublishImageParameters parameters, System.Nullable<System.Guid> loggingId)
    {
        System.Guid jobIdTemp = default(System.Guid);
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord
        _m = this.CallAndRetry(delegate () {
            return conn.Proxy.PublishImageParameterized(out jobIdTemp, parameters, loggingId);
        });
        jobId=jobIdTemp;
        return _m;
    }
    public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord SetProvisioningSchemeImageParameterized(out System.Guid jobId, Obrotro.MachineCreation.Sdk.SetProvisioningSchemeImageParameters parameters, System.Nullable<System.Guid> loggingId)
    {
        System.Guid jobIdTemp = default(System.Guid);
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord
        _m = this.CallAndRetry(delegate () {
            return conn.Proxy.SetProvisioningSchemeImageParameterized(out jobIdTemp, parameters, loggingId);
        });
        jobId=jobIdTemp;
        return _m;
    }
    public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord PublishPreparedImage(System.Guid provSchemeUid, string provSchemeName, bool doNotStoreOldImage, System.Nullable<System.Guid> loggingId)
    {
        return this.CallAndRetry(delegate () {
            return conn.Proxy.PublishPreparedImage(provSchemeUid, provSchemeName, doNotStoreOldImage, loggingId);
        });
    }
    public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord UnpublishImageByHistoryUid(System.Guid vmImageHistoryUid, System.Nullable<System.Guid> loggingId)
    {
        return this.CallAndRetry(delegate () {
            return conn.Proxy.UnpublishImageByHistoryUid(vmImageHistoryUid, loggingId);
        });
    }
    public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord UnpublishImageByScheme(System.Guid provisioningSchemeUid, string provisioningSchemeName, System.Nullable<System.Guid> loggingId)
    {
        return this.CallAndRetry(delegate () {
            return conn.Proxy.UnpublishImageByScheme(provisioningSchemeUid, provisioningSchemeName, loggingId);
        });
    }
    public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord RenameProvisioningScheme(out Obrotro.MachineCreation.Sdk.ProvisioningScheme provisioningScheme, string provisioningSchemeName, System.Guid provisioningSchemeUid, string newProvisioningSchemeName, bool passThru, System.Nullable<System.Guid> loggingId)
    {
        Obrotro.MachineCreation.Sdk.ProvisioningScheme provisioningSchemeTemp=null;
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord
        _m = this.CallAndRetry(delegate () {
            return conn.Proxy.RenameProvisioningScheme(out provisioningSchemeTemp, provisioningSchemeName, provisioningSchemeUid, newProvisioningSchemeName, passThru, loggingId);
        });
        provisioningScheme=provisioningSchemeTemp;
        return _m;
    }
    public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord SetProvisioningScheme(out Obrotro.MachineCreation.Sdk.ProvisioningScheme provisioningScheme, string provisioningSchemeName, System.Guid provisioningSchemeUid, int vmCpuCount, bool setVMCpuCount, int vmMemoryMB, bool setVMMemoryMB, System.Guid identityPoolUid, string identityPoolName, string serviceOffering, bool passThru, System.Nullable<System.Guid> loggingId)
    {
        Obrotro.MachineCreation.Sdk.ProvisioningScheme provisioningSchemeTemp=null;
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord
        _m = this.CallAndRetry(delegate () {
            return conn.Proxy.SetProvisioningScheme(out provisioningSchemeTemp, provisioningSchemeName, provisioningSchemeUid, vmCpuCount, setVMCpuCount, vmMemoryMB, setVMMemoryMB, identityPoolUid, identityPoolName, serviceOffering, passThru, loggingId);
        });
        provisioningScheme=provisioningSchemeTemp;
        return _m;
    }
    public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord SetProvisioningSchemeParameterized(out Obrotro.MachineCreation.Sdk.ProvisioningScheme provisioningScheme, Obrotro.MachineCreation.Sdk.SetProvisioningSchemeParameters parameters, System.Nullable<System.Guid> loggingId)
    {
        Obrotro.MachineCreation.Sdk.ProvisioningScheme provisioningSchemeTemp=null;
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord
        _m = this.CallAndRetry(delegate () {
            return conn.Proxy.SetProvisioningSchemeParameterized(out provisioningSchemeTemp, parameters, loggingId);
        });
        provisioningScheme=provisioningSchemeTemp;
        return _m;
    }
    public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord SetProvisioningSchemeWithValidationFailures(out Obrotro.MachineCreation.Sdk.ProvisioningScheme provisioningScheme, out Obrotro.MachineCreation.Sdk.ProvSchemeValidationFailure[] validationFailures, Obrotro.MachineCreation.Sdk.SetProvisioningSchemeParameters parameters, System.Nullable<System.Guid> loggingId)
    {
        Obrotro.MachineCreation.Sdk.ProvisioningScheme provisioningSchemeTemp=null;
        Obrotro.MachineCreation.Sdk.ProvSchemeValidationFailure[] validationFailuresTemp=null;
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord
        _m = this.CallAndRetry(delegate () {
            return conn.Proxy.SetProvisioningSchemeWithValidationFailures(out provisioningSchemeTemp, out validationFailuresTemp, parameters, loggingId);
        });
        provisioningScheme=provisioningSchemeTemp;
        validationFailures=validationFailuresTemp;
        return _m;
    }
    public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord ClearProvisioningSchemeWarning(out Obrotro.MachineCreation.Sdk.ProvisioningScheme provisioningScheme, Obrotro.MachineCreation.Sdk.ClearProvisioningSchemeWarningParameters parameters, System.Nullable<System.Guid> loggingId)
    {
        Obrotro.MachineCreation.Sdk.ProvisioningScheme provisioningSchemeTemp=null;
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord
        _m = this.CallAndRetry(delegate () {
            return conn.Proxy.ClearProvisioningSchemeWarning(out provisioningSchemeTemp, parameters, loggingId);
        });
        provisioningScheme=provisioningSchemeTemp;
        return _m;
    }
    public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord RemoveVMs(out System.Guid jobId, string provisioningSchemeName, System.Guid provisioningSchemeUid, string[] names, bool purgeDBOnly, bool forgetVM, bool forget, System.Nullable<System.Guid> loggingId)
    {
        System.Guid jobIdTemp = default(System.Guid);
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord
        _m = this.CallAndRetry(delegate () {
            return conn.Proxy.RemoveVMs(out jobIdTemp, provisioningSchemeName, provisioningSchemeUid, names, purgeDBOnly, forgetVM, forget, loggingId);
        });
        jobId=jobIdTemp;
        return _m;
    }
    public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord MoveVMDisks(out System.Guid jobId, string provisioningSchemeName, System.Guid provisioningSchemeUid, string[] names, string destinationStorageId, string diskType, System.Nullable<System.Guid> loggingId)
    {
        System.Guid jobIdTemp = default(System.Guid);
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord
        _m = this.CallAndRetry(delegate () {
            return conn.Proxy.MoveVMDisks(out jobIdTemp, provisioningSchemeName, provisioningSchemeUid, names, destinationStorageId, diskType, loggingId);
        });
        jobId=jobIdTemp;
        return _m;
    }
    public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord GetProvSchemeResourceInStorage(out Obrotro.MachineCreation.Sdk.ProvSchemeResourceInStorage provSchemeResource, string provSchemeName, System.Guid provSchemeUid)
    {
        Obrotro.MachineCreation.Sdk.ProvSchemeResourceInStorage provSchemeResourceTemp=null;
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord
        _m = this.CallAndRetry(delegate () {
            return conn.Proxy.GetProvSchemeResourceInStorage(out provSchemeResourceTemp, provSchemeName, provSchemeUid);
        });
        provSchemeResource=provSchemeResourceTemp;
        return _m;
    }
    public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord ResetVMDisks(out System.Guid jobId, string provisioningSchemeName, System.Guid provisioningSchemeUid, string[] names, System.Nullable<System.Guid> loggingId)
    {
        System.Guid jobIdTemp = default(System.Guid);
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord
        _m = this.CallAndRetry(delegate () {
            return conn.Proxy.ResetVMDisks(out jobIdTemp, provisioningSchemeName, provisioningSchemeUid, names, loggingId);
        });
        jobId=jobIdTemp;
        return _m;
    }
    public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord ResetVMDisksParameterized(out System.Guid jobId, Obrotro.MachineCreation.Sdk.ResetProvVMDiskParameters parameters, System.Nullable<System.Guid> loggingId)
    {
        System.Guid jobIdTemp = default(System.Guid);
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord
        _m = this.CallAndRetry(delegate () {
            return conn.Proxy.ResetVMDisksParameterized(out jobIdTemp, parameters, loggingId);
        });
        jobId=jobIdTemp;
        return _m;
    }
    public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord RemoveProvisionSchemeVMImageHistoryByUid(System.Guid provSchemeVMImageHistoryUid, System.Nullable<System.Guid> loggingId)
    {
        return this.CallAndRetry(delegate () {
            return conn.Proxy.RemoveProvisionSchemeVMImageHistoryByUid(provSchemeVMImageHistoryUid, loggingId);
        });
    }
    public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord RemoveProvisionSchemeVMImageHistoryBySchemeUid(System.Guid provisioningSchemeUid, System.Nullable<System.Guid> loggingId)
    {
        return this.CallAndRetry(delegate () {
            return conn.Proxy.RemoveProvisionSchemeVMImageHistoryBySchemeUid(provisioningSchemeUid, loggingId);
        });
    }
    public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord RemoveProvisionSchemeVMImageHistoryBySchemeName(string provisioningSchemeName, System.Nullable<System.Guid> loggingId)
    {
        return this.CallAndRetry(delegate () {
            return conn.Proxy.RemoveProvisionSchemeVMImageHistoryBySchemeName(provisioningSchemeName, loggingId);
        });
    }
    public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord RemoveProvSchemeImageVersionSpecHistoryByUid(System.Guid imageVersionSpecHistoryUid, System.Nullable<System.Guid> loggingId)
    {
        return this.CallAndRetry(delegate () {
            return conn.Proxy.RemoveProvSchemeImageVersionSpecHistoryByUid(imageVersionSpecHistoryUid, loggingId);
        });
    }
    public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord RemoveProvSchemeImageVersionSpecHistoryByScheme(System.Nullable<System.Guid> provisioningSchemeUid, string provisioningSchemeName, System.Nullable<System.Guid> loggingId)
    {
        return this.CallAndRetry(delegate () {
            return conn.Proxy.RemoveProvSchemeImageVersionSpecHistoryByScheme(provisioningSchemeUid, provisioningSchemeName, loggingId);
        });
    }
    public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord AddProvisioningSchemeControllerAddressList(out Obrotro.MachineCreation.Sdk.ProvisioningScheme after, string provisioningSchemeName, System.Guid provisioningSchemeUid, string[] addressList, System.Nullable<System.Guid> loggingId)
    {
        Obrotro.MachineCreation.Sdk.ProvisioningScheme afterTemp=null;
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord
        _m = this.CallAndRetry(delegate () {
            return conn.Proxy.AddProvisioningSchemeControllerAddressList(out afterTemp, provisioningSchemeName, provisioningSchemeUid, addressList, loggingId);
        });
        after=afterTemp;
        return _m;
    }
    public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord RemoveProvisioningSchemeControllerAddressList(out Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord[] results, out Obrotro.MachineCreation.Sdk.ProvisioningScheme after, string provisioningSchemeName, System.Guid provisioningSchemeUid, string[] addressList, System.Nullable<System.Guid> loggingId)
    {
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord[] resultsTemp=null;
        Obrotro.MachineCreation.Sdk.ProvisioningScheme afterTemp=null;
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord
        _m = this.CallAndRetry(delegate () {
            return conn.Proxy.RemoveProvisioningSchemeControllerAddressList(out resultsTemp, out afterTemp, provisioningSchemeName, provisioningSchemeUid, addressList, loggingId);
        });
        results=resultsTemp;
        after=afterTemp;
        return _m;
    }
    public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord UnlockProvisionScheme(System.Guid provisioningSchemeUid, string provisioningSchemeName, System.Nullable<System.Guid> loggingId)
    {
        return this.CallAndRetry(delegate () {
            return conn.Proxy.UnlockProvisionScheme(provisioningSchemeUid, provisioningSchemeName, loggingId);
        });
    }
    public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord TestProvisioningSchemeNameAvailable(out bool[] availability, string[] names)
    {
        bool[] availabilityTemp=null;
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord
        _m = this.CallAndRetry(delegate () {
            return conn.Proxy.TestProvisioningSchemeNameAvailable(out availabilityTemp, names);
        });
        availability=availabilityTemp;
        return _m;
    }
    public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord GetObjectReferences(out Obrotro.MachineCreation.Sdk.ObjectReferenceCount[] references, System.Guid[] hostingUnits, System.Guid[] identityPools)
    {
        Obrotro.MachineCreation.Sdk.ObjectReferenceCount[] referencesTemp=null;
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord
        _m = this.CallAndRetry(delegate () {
            return conn.Proxy.GetObjectReferences(out referencesTemp, hostingUnits, identityPools);
        });
        references=referencesTemp;
        return _m;
    }
    public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord ExportProvScheme(out string provisioningScheme, string provisioningSchemeName, System.Guid provisioningSchemeUid)
    {
        string provisioningSchemeTemp=null;
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord
        _m = this.CallAndRetry(delegate () {
            return conn.Proxy.ExportProvScheme(out provisioningSchemeTemp, provisioningSchemeName, provisioningSchemeUid);
        });
        provisioningScheme=provisioningSchemeTemp;
        return _m;
    }
    public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord ImportProvScheme(out Obrotro.MachineCreation.Sdk.ProvisioningScheme createdProvisioningScheme, string provisioningSchemeData, System.Nullable<System.Guid> loggingId)
    {
        Obrotro.MachineCreation.Sdk.ProvisioningScheme createdProvisioningSchemeTemp=null;
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord
        _m = this.CallAndRetry(delegate () {
            return conn.Proxy.ImportProvScheme(out createdProvisioningSchemeTemp, provisioningSchemeData, loggingId);
        });
        createdProvisioningScheme=createdProvisioningSchemeTemp;
        return _m;
    }
    public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord ImportProvSchemeParameterized(out Obrotro.MachineCreation.Sdk.ProvisioningScheme createdProvisioningScheme, Obrotro.MachineCreation.Sdk.ImportProvisioningSchemeParameters parameters, System.Nullable<System.Guid> loggingId)
    {
        Obrotro.MachineCreation.Sdk.ProvisioningScheme createdProvisioningSchemeTemp=null;
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord
        _m = this.CallAndRetry(delegate () {
            return conn.Proxy.ImportProvSchemeParameterized(out createdProvisioningSchemeTemp, parameters, loggingId);
        });
        createdProvisioningScheme=createdProvisioningSchemeTemp;
        return _m;
    }
    public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord GetProvisionedResource(out Obrotro.MachineCreation.Sdk.ProvisionedResource provResource, string provSchemeName, System.Guid provSchemeUid)
    {
        Obrotro.MachineCreation.Sdk.ProvisionedResource provResourceTemp=null;
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord
        _m = this.CallAndRetry(delegate () {
            return conn.Proxy.GetProvisionedResource(out provResourceTemp, provSchemeName, provSchemeUid);
        });
        provResource=provResourceTemp;
        return _m;
    }
    public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord GetImageRuntimeEnvironment(out Obrotro.MachineCreation.Sdk.ImageRuntimeEnvironment imageRuntimeEnvironment, System.Guid imageVersionSpecUid, System.Guid provSchemeUid)
    {
        Obrotro.MachineCreation.Sdk.ImageRuntimeEnvironment imageRuntimeEnvironmentTemp=null;
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord
        _m = this.CallAndRetry(delegate () {
            return conn.Proxy.GetImageRuntimeEnvironment(out imageRuntimeEnvironmentTemp, imageVersionSpecUid, provSchemeUid);
        });
        imageRuntimeEnvironment=imageRuntimeEnvironmentTemp;
        return _m;
    }
    public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord RequestProvVMUpdate(string provisioningSchemeName, System.Guid provisioningSchemeUid, string[] vmNames, System.Nullable<System.Guid> loggingId)
    {
        return this.CallAndRetry(delegate () {
            return conn.Proxy.RequestProvVMUpdate(provisioningSchemeName, provisioningSchemeUid, vmNames, loggingId);
        });
    }
    public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord ScheduleProvVMUpdate(string provisioningSchemeName, System.Guid provisioningSchemeUid, string[] vmNames, System.DateTime startTime, System.Nullable<int> durationInMinutes, System.Nullable<System.Guid> loggingId)
    {
        return this.CallAndRetry(delegate () {
            return conn.Proxy.ScheduleProvVMUpdate(provisioningSchemeName, provisioningSchemeUid, vmNames, startTime, durationInMinutes, loggingId);
        });
    }
    public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord SetProvVMUpdateTimeWindow(string provisioningSchemeName, System.Guid provisioningSchemeUid, string[] vmNames, System.DateTime startTime, System.Nullable<int> durationInMinutes, System.Nullable<System.Guid> loggingId)
    {
        return this.CallAndRetry(delegate () {
            return conn.Proxy.SetProvVMUpdateTimeWindow(provisioningSchemeName, provisioningSchemeUid, vmNames, startTime, durationInMinutes, loggingId);
        });
    }
    public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord CancelProvVMUpdate(string provisioningSchemeName, System.Guid provisioningSchemeUid, string[] vmNames, System.Nullable<System.Guid> loggingId)
    {
        return this.CallAndRetry(delegate () {
            return conn.Proxy.CancelProvVMUpdate(provisioningSchemeName, provisioningSchemeUid, vmNames, loggingId);
        });
    }
    public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord ClearProvVMUpdateTimeWindow(string provisioningSchemeName, System.Guid provisioningSchemeUid, string[] vmNames, System.Nullable<System.Guid> loggingId)
    {
        return this.CallAndRetry(delegate () {
            return conn.Proxy.ClearProvVMUpdateTimeWindow(provisioningSchemeName, provisioningSchemeUid, vmNames, loggingId);
        });
    }
    public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord SetProvVM(Obrotro.MachineCreation.Sdk.SetProvVMParameters parameters, System.Nullable<System.Guid> loggingId)
    {
        return this.CallAndRetry(delegate () {
            return conn.Proxy.SetProvVM(parameters, loggingId);
        });
    }
    public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord TestProvInventoryItem(out string[] errors, string hostingUnitName, System.Guid hostingUnitUid, string inventoryPath)
    {
        string[] errorsTemp=null;
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord
        _m = this.CallAndRetry(delegate () {
            return conn.Proxy.TestProvInventoryItem(out errorsTemp, hostingUnitName, hostingUnitUid, inventoryPath);
        });
        errors=errorsTemp;
        return _m;
    }
    public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord AddProvMetadataConfiguration(string pluginType, string configurationName, string configurationValue, System.Nullable<System.Guid> loggingId)
    {
        return this.CallAndRetry(delegate () {
            return conn.Proxy.AddProvMetadataConfiguration(pluginType, configurationName, configurationValue, loggingId);
        });
    }
    public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord RemoveProvMetadataConfiguration(string pluginType, string configurationName, string configurationValue, System.Nullable<System.Guid> loggingId)
    {
        return this.CallAndRetry(delegate () {
            return conn.Proxy.RemoveProvMetadataConfiguration(pluginType, configurationName, configurationValue, loggingId);
        });
    }
    public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord SetProvSchemeTags(out Obrotro.MachineCreation.Sdk.TagOperationError[] tagOperationErrors, string provisioningSchemeName, System.Guid provisioningSchemeUid)
    {
        Obrotro.MachineCreation.Sdk.TagOperationError[] tagOperationErrorsTemp=null;
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord
        _m = this.CallAndRetry(delegate () {
            return conn.Proxy.SetProvSchemeTags(out tagOperationErrorsTemp, provisioningSchemeName, provisioningSchemeUid);
        });
        tagOperationErrors=tagOperationErrorsTemp;
        return _m;
    }
    public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord SetProvVMTags(out Obrotro.MachineCreation.Sdk.TagOperationError[] tagOperationErrors, string provisioningSchemeName, System.Guid provisioningSchemeUid, string[] vmNameList)
    {
        Obrotro.MachineCreation.Sdk.TagOperationError[] tagOperationErrorsTemp=null;
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord
        _m = this.CallAndRetry(delegate () {
            return conn.Proxy.SetProvVMTags(out tagOperationErrorsTemp, provisioningSchemeName, provisioningSchemeUid, vmNameList);
        });
        tagOperationErrors=tagOperationErrorsTemp;
        return _m;
    }
    public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord GetProvOrphanedResource(out Obrotro.MachineCreation.Sdk.HypResource[] orphanedResource, System.Guid[] HypervisorConnectionUid)
    {
        Obrotro.MachineCreation.Sdk.HypResource[] orphanedResourceTemp=null;
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord
        _m = this.CallAndRetry(delegate () {
            return conn.Proxy.GetProvOrphanedResource(out orphanedResourceTemp, HypervisorConnectionUid);
        });
        orphanedResource=orphanedResourceTemp;
        return _m;
    }
    public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord RemoveProvPendingImageDelete(int pendingDeleteId, bool forceDelete, System.Nullable<System.Guid> loggingId)
    {
        return this.CallAndRetry(delegate () {
            return conn.Proxy.RemoveProvPendingImageDelete(pendingDeleteId, forceDelete, loggingId);
        });
    }
    public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord SetProvisioningSchemeWarning(string provisioningSchemeName, System.Guid provisioningSchemeUid, int warningId, bool all)
    {
        return this.CallAndRetry(delegate () {
            return conn.Proxy.SetProvisioningSchemeWarning(provisioningSchemeName, provisioningSchemeUid, warningId, all);
        });
    }
    public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord RemoveProvisioningSchemeWarning(string provisioningSchemeName, System.Guid provisioningSchemeUid, int warningId, bool all)
    {
        return this.CallAndRetry(delegate () {
            return conn.Proxy.RemoveProvisioningSchemeWarning(provisioningSchemeName, provisioningSchemeUid, warningId, all);
        });
    }
    public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord ConfirmProvOperationEvent(long[] eventRecordId, string linkedObjectType, System.Guid linkedObjectUid, bool all)
    {
        return this.CallAndRetry(delegate () {
            return conn.Proxy.ConfirmProvOperationEvent(eventRecordId, linkedObjectType, linkedObjectUid, all);
        });
    }
    public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord RemoveProvOperationEvent(long[] eventRecordId, string linkedObjectType, System.Guid linkedObjectUid, bool all)
    {
        return this.CallAndRetry(delegate () {
            return conn.Proxy.RemoveProvOperationEvent(eventRecordId, linkedObjectType, linkedObjectUid, all);
        });
    }
    public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord ImportProvVM(out Obrotro.MachineCreation.Sdk.ImportProvVmModel[] vmsImportingStatus, string provisioningSchemeName, System.Guid provisioningSchemeUid, string provisioningVirtualMachineData, System.Nullable<System.Guid> loggingId)
    {
        Obrotro.MachineCreation.Sdk.ImportProvVmModel[] vmsImportingStatusTemp=null;
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord
        _m = this.CallAndRetry(delegate () {
            return conn.Proxy.ImportProvVM(out vmsImportingStatusTemp, provisioningSchemeName, provisioningSchemeUid, provisioningVirtualMachineData, loggingId);
        });
        vmsImportingStatus=vmsImportingStatusTemp;
        return _m;
    }
    public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord TestImageDefinitionNameAvailable(out bool[] availability, string[] names)
    {
        bool[] availabilityTemp=null;
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord
        _m = this.CallAndRetry(delegate () {
            return conn.Proxy.TestImageDefinitionNameAvailable(out availabilityTemp, names);
        });
        availability=availabilityTemp;
        return _m;
    }
    public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord NewProvImageDefinitionParameterized(out Obrotro.MachineCreation.Sdk.ImageDefinition imageDefinition, Obrotro.MachineCreation.Sdk.NewImageDefinitionParameters newImageDefinitionParameters, System.Nullable<System.Guid> loggingId)
    {
        Obrotro.MachineCreation.Sdk.ImageDefinition imageDefinitionTemp=null;
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord
        _m = this.CallAndRetry(delegate () {
            return conn.Proxy.NewProvImageDefinitionParameterized(out imageDefinitionTemp, newImageDefinitionParameters, loggingId);
        });
        imageDefinition=imageDefinitionTemp;
        return _m;
    }
    public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord RemoveProvImageDefinition(string imageDefinitionName, System.Guid imageDefinitionUid, System.Nullable<System.Guid> loggingId)
    {
        return this.CallAndRetry(delegate () {
            return conn.Proxy.RemoveProvImageDefinition(imageDefinitionName, imageDefinitionUid, loggingId);
        });
    }
    public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord SetProvImageDefinition(out Obrotro.MachineCreation.Sdk.ImageDefinition imageDefinition, string imageDefinitionName, System.Guid imageDefinitionUid, string description, System.Nullable<System.Guid> loggingId)
    {
        Obrotro.MachineCreation.Sdk.ImageDefinition imageDefinitionTemp=null;
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord
        _m = this.CallAndRetry(delegate () {
            return conn.Proxy.SetProvImageDefinition(out imageDefinitionTemp, imageDefinitionName, imageDefinitionUid, description, loggingId);
        });
        imageDefinition=imageDefinitionTemp;
        return _m;
    }
    public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord RenameProvImageDefinition(out Obrotro.MachineCreation.Sdk.ImageDefinition imageDefinition, string imageDefinitionName, System.Guid imageDefinitionUid, string newImageDefinitionName, System.Nullable<System.Guid> loggingId)
    {
        Obrotro.MachineCreation.Sdk.ImageDefinition imageDefinitionTemp=null;
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord
        _m = this.CallAndRetry(delegate () {
            return conn.Proxy.RenameProvImageDefinition(out imageDefinitionTemp, imageDefinitionName, imageDefinitionUid, newImageDefinitionName, loggingId);
        });
        imageDefinition=imageDefinitionTemp;
        return _m;
    }
    public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord NewProvImageVersionParameterized(out Obrotro.MachineCreation.Sdk.ImageVersion imageVersion, Obrotro.MachineCreation.Sdk.NewImageVersionParameters newImageVersionParameters, System.Nullable<System.Guid> loggingId)
    {
        Obrotro.MachineCreation.Sdk.ImageVersion imageVersionTemp=null;
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord
        _m = this.CallAndRetry(delegate () {
            return conn.Proxy.NewProvImageVersionParameterized(out imageVersionTemp, newImageVersionParameters, loggingId);
        });
        imageVersion=imageVersionTemp;
        return _m;
    }
    public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord RemoveProvImageVersion(string imageDefinitionName, int imageVersionNumber, System.Guid imageVersionUid, System.Nullable<System.Guid> loggingId)
    {
        return this.CallAndRetry(delegate () {
            return conn.Proxy.RemoveProvImageVersion(imageDefinitionName, imageVersionNumber, imageVersionUid, loggingId);
        });
    }
    public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord SetProvImageVersion(out Obrotro.MachineCreation.Sdk.ImageVersion imageVersion, string imageDefinitionName, int imageVersionNumber, System.Guid imageVersionUid, string description, System.Nullable<System.Guid> loggingId)
    {
        Obrotro.MachineCreation.Sdk.ImageVersion imageVersionTemp=null;
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord
        _m = this.CallAndRetry(delegate () {
            return conn.Proxy.SetProvImageVersion(out imageVersionTemp, imageDefinitionName, imageVersionNumber, imageVersionUid, description, loggingId);
        });
        imageVersion=imageVersionTemp;
        return _m;
    }
    public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord AddProvImageVersionSpecParameterized(out Obrotro.MachineCreation.Sdk.ImageVersionSpec imageVersionSpec, Obrotro.MachineCreation.Sdk.AddProvImageVersionSpecParameters parameters, System.Nullable<System.Guid> loggingId)
    {
        Obrotro.MachineCreation.Sdk.ImageVersionSpec imageVersionSpecTemp=null;
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord
        _m = this.CallAndRetry(delegate () {
            return conn.Proxy.AddProvImageVersionSpecParameterized(out imageVersionSpecTemp, parameters, loggingId);
        });
        imageVersionSpec=imageVersionSpecTemp;
        return _m;
    }
    public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord NewProvImageVersionSpecParameterized(out System.Guid jobId, Obrotro.MachineCreation.Sdk.NewProvImageVersionSpecParameters parameters, System.Nullable<System.Guid> loggingId)
    {
        System.Guid jobIdTemp = default(System.Guid);
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord
        _m = this.CallAndRetry(delegate () {
            return conn.Proxy.NewProvImageVersionSpecParameterized(out jobIdTemp, parameters, loggingId);
        });
        jobId=jobIdTemp;
        return _m;
    }
    public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord RemoveProvImageVersionSpecParameterized(out System.Guid jobId, Obrotro.MachineCreation.Sdk.RemoveProvImageVersionSpecParameters parameters, System.Nullable<System.Guid> loggingId)
    {
        System.Guid jobIdTemp = default(System.Guid);
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord
        _m = this.CallAndRetry(delegate () {
            return conn.Proxy.RemoveProvImageVersionSpecParameterized(out jobIdTemp, parameters, loggingId);
        });
        jobId=jobIdTemp;
        return _m;
    }
    public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord SetProvSchemeMetadata(out System.Collections.Generic.Dictionary<string, string> results, System.Guid[] objectIds, string objectName, System.Collections.Generic.Dictionary<string, string> properties, bool allowUpdate, System.Nullable<System.Guid> loggingId)
    {
        System.Collections.Generic.Dictionary<string, string> resultsTemp=null;
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord
        _m = this.CallAndRetry(delegate () {
            return conn.Proxy.SetProvSchemeMetadata(out resultsTemp, objectIds, objectName, properties, allowUpdate, loggingId);
        });
        results=resultsTemp;
        return _m;
    }
    public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord RemoveProvSchemeMetadata(System.Guid[] objectIds, string objectName, System.Collections.Generic.Dictionary<string, string> properties, System.Nullable<System.Guid> loggingId)
    {
        return this.CallAndRetry(delegate () {
            return conn.Proxy.RemoveProvSchemeMetadata(objectIds, objectName, properties, loggingId);
        });
    }
    public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord AddProvisioningSchemeScope(System.Guid[] ids, string[] names, string[] scopes)
    {
        return this.CallAndRetry(delegate () {
            return conn.Proxy.AddProvisioningSchemeScope(ids, names, scopes);
        });
    }
    public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord RemoveProvisioningSchemeScope(System.Guid[] ids, string[] names, string[] scopes)
    {
        return this.CallAndRetry(delegate () {
            return conn.Proxy.RemoveProvisioningSchemeScope(ids, names, scopes);
        });
    }
}
}
