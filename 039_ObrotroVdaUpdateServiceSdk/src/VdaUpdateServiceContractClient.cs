namespace Obrotro.VdaUpdateService.Sdk
{
    using System;
    using System.CodeDom.Compiler;
    using System.Diagnostics;
    using System.ServiceModel;
    using System.Collections.Generic;
    using System.Collections;
    using Obrotro.Fma.Sdk.CommonCmdlets;
    using Obrotro.Xaxd.Wcf.Client.Models;
    using Obrotro.Fma.Sdk.Utilities.Logging;

    ////////////////////////////////////////////////////////////////////////////////
    //// SdkClient
    ////////////////////////////////////////////////////////////////////////////////
    [GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [DebuggerStepThroughAttribute()]
    public class VdaUpdateServiceContractClient : IVdaUpdateServiceContract
    {
        private AdminConnection<IVdaUpdateServiceContract> conn;
        private IFmaLog log;
        private IDictionary<string, string> customHeaders;

        public void SetCustomHeaders(IDictionary<string, string> customHeaders)
        {
            this.customHeaders = customHeaders;
            conn.SetCustomerHeaders(customHeaders);
        }


        public VdaUpdateServiceContractClient(string adminAddress, string endpointAddress,
            SdkBinding? adminBinding, CmdletAuthType authType, string bearerToken, string adminClientIP, string traceParent, string traceState, IFmaLog log, string virtualSiteId, Obrotro.Xaxd.Authentication.Interfaces.IAuthenticationProfile authenticationProfile, SecurityMode? securityMode)
        {
            conn = AdminConnection<IVdaUpdateServiceContract>.GetAdminConnection(adminAddress, endpointAddress, adminBinding, authType, bearerToken, adminClientIP, traceParent, traceState, log, virtualSiteId, authenticationProfile, securityMode);
            this.log = log;
        }

        private TResult CallAndRetry<TResult>(Func<TResult> operation)
        {
            try
            {
                return conn.CallAndRetry(operation);
            }
            catch
            {
                // Recreate the ChannelFactory, WCF client object and try again.
                conn = AdminConnection<IVdaUpdateServiceContract>.RefreshWcf(conn, log);
                conn.SetCustomerHeaders(customHeaders);
                return conn.Call(operation);
            }
        }

        public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord CommonGet(out int totalAvailableResultCount, out object[] records, string operationName, Dictionary<string, object> arguments, Dictionary<string, object> variables, string[] propertyList, int skip, int maximumResultCount, bool returnTotalAvailableResultCount)
        {
            int totalAvailableResultCountTemp = 0;
            object[] recordsTemp = null;

            Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord ret = this.CallAndRetry(() => { return conn.Proxy.CommonGet(out totalAvailableResultCountTemp, out recordsTemp, operationName, arguments, variables, propertyList, skip, maximumResultCount, returnTotalAvailableResultCount); });

            totalAvailableResultCount = totalAvailableResultCountTemp;
            records = recordsTemp;

            return ret;
        }

        public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord GetDBVersionChangeScript(out string script, out bool needsExclusive, out bool canUndo, string databaseName, Version targetVersion, string dataStore, bool isAzureDatabase)
        {
            string scriptTemp = null;
            bool needsExclusiveTemp = false;
            bool canUndoTemp = false;

            Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord ret = this.CallAndRetry(() => { return conn.Proxy.GetDBVersionChangeScript(out scriptTemp, out needsExclusiveTemp, out canUndoTemp, databaseName, targetVersion, dataStore, isAzureDatabase); });

            script = scriptTemp;
            needsExclusive = needsExclusiveTemp;
            canUndo = canUndoTemp;

            return ret;
        }

        public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord GetPossibleDBVersions(out Version[] versions, bool includeCurrent, bool includeUpgrades, bool includeDowngrades, bool includeUnreachable, string dataStore)
        {
            Version[] versionsTemp = null;

            Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord ret = this.CallAndRetry(() => { return conn.Proxy.GetPossibleDBVersions(out versionsTemp, includeCurrent, includeUpgrades, includeDowngrades, includeUnreachable, dataStore); });

            versions = versionsTemp;

            return ret;
        }

        public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord GetSchemas(out string schema, string databaseName, string serviceGroupName, string scriptType, bool localDatabase, string sid, string dataStore)
        {
            string schemaTemp = null;

            Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord ret = this.CallAndRetry(() => { return conn.Proxy.GetSchemas(out schemaTemp, databaseName, serviceGroupName, scriptType, localDatabase, sid, dataStore); });

            schema = schemaTemp;

            return ret;
        }

        public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord GetDBSchemaUsingConfiguration(out string schema, Obrotro.Fma.Sdk.CommonCmdlets.SchemaConfiguration schemaConfiguration)
        {
            string schemaTemp = null;

            Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord ret = this.CallAndRetry(() => { return conn.Proxy.GetDBSchemaUsingConfiguration(out schemaTemp, schemaConfiguration); });

            schema = schemaTemp;

            return ret;
        }

        public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord SetDBCredentials(string login, byte[] password, string dataStore, Guid? loggingId)
        {
            return this.CallAndRetry(() => { return conn.Proxy.SetDBCredentials(login, password, dataStore, loggingId); });
        }

        public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord GetDBConnection(out string connectionString, string dataStore)
        {
            string connectionStringTemp = null;

            Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord ret = this.CallAndRetry(() => { return conn.Proxy.GetDBConnection(out connectionStringTemp, dataStore); });

            connectionString = connectionStringTemp;

            return ret;
        }

        public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord SetDBConnection(out Obrotro.Fma.Sdk.CommonCmdlets.ServiceStatus status, out Dictionary<string, string> errorData, string connectionString, string dataStore, bool force, Guid? loggingId)
        {
            Obrotro.Fma.Sdk.CommonCmdlets.ServiceStatus statusTemp = default(Obrotro.Fma.Sdk.CommonCmdlets.ServiceStatus);
            Dictionary<string, string> errorDataTemp = null;

            Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord ret = this.CallAndRetry(() => { return conn.Proxy.SetDBConnection(out statusTemp, out errorDataTemp, connectionString, dataStore, force, loggingId); });

            status = statusTemp;
            errorData = errorDataTemp;

            return ret;
        }

        public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord TestDBConnection(out Obrotro.Fma.Sdk.CommonCmdlets.ServiceStatus status, out Dictionary<string, string> extraData, string connectionString, string dataStore, bool returnExtraDatabaseData, string login, byte[] password)
        {
            Obrotro.Fma.Sdk.CommonCmdlets.ServiceStatus statusTemp = default(Obrotro.Fma.Sdk.CommonCmdlets.ServiceStatus);
            Dictionary<string, string> extraDataTemp = null;

            Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord ret = this.CallAndRetry(() => { return conn.Proxy.TestDBConnection(out statusTemp, out extraDataTemp, connectionString, dataStore, returnExtraDatabaseData, login, password); });

            status = statusTemp;
            extraData = extraDataTemp;

            return ret;
        }

        public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord GetServiceAddedCapability(out string[] capabilities)
        {
            string[] capabilitiesTemp = null;

            Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord ret = this.CallAndRetry(() => { return conn.Proxy.GetServiceAddedCapability(out capabilitiesTemp); });

            capabilities = capabilitiesTemp;

            return ret;
        }

        public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord GetServiceStatus(out Obrotro.Fma.Sdk.CommonCmdlets.ServiceStatus status, out Dictionary<string, string> errorData)
        {
            Obrotro.Fma.Sdk.CommonCmdlets.ServiceStatus statusTemp = default(Obrotro.Fma.Sdk.CommonCmdlets.ServiceStatus);
            Dictionary<string, string> errorDataTemp = null;

            Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord ret = this.CallAndRetry(() => { return conn.Proxy.GetServiceStatus(out statusTemp, out errorDataTemp); });

            status = statusTemp;
            errorData = errorDataTemp;

            return ret;
        }

        public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord SetServiceMetadata(out Dictionary<string, string> results, Guid[] objectIds, string objectName, Dictionary<string, string> properties, bool allowUpdate, Guid? loggingId)
        {
            Dictionary<string, string> resultsTemp = null;

            Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord ret = this.CallAndRetry(() => { return conn.Proxy.SetServiceMetadata(out resultsTemp, objectIds, objectName, properties, allowUpdate, loggingId); });

            results = resultsTemp;

            return ret;
        }

        public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord RemoveServiceMetadata(Guid[] objectIds, string objectName, Dictionary<string, string> properties, Guid? loggingId)
        {
            return this.CallAndRetry(() => { return conn.Proxy.RemoveServiceMetadata(objectIds, objectName, properties, loggingId); });
        }

        public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord ResetServiceGroupMembership(Obrotro.Fma.Sdk.CommonCmdlets.ServiceInstance[] configInterServiceInstance, Guid? loggingId)
        {
            return this.CallAndRetry(() => { return conn.Proxy.ResetServiceGroupMembership(configInterServiceInstance, loggingId); });
        }

        public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord GetServiceInstances(out Obrotro.Fma.Sdk.CommonCmdlets.ServiceInstance[] serviceInstances)
        {
            Obrotro.Fma.Sdk.CommonCmdlets.ServiceInstance[] serviceInstancesTemp = null;

            Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord ret = this.CallAndRetry(() => { return conn.Proxy.GetServiceInstances(out serviceInstancesTemp); });

            serviceInstances = serviceInstancesTemp;

            return ret;
        }

        public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord ResetEnabledFeatures()
        {
            return this.CallAndRetry(() => { return conn.Proxy.ResetEnabledFeatures(); });
        }

        public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord GetVusRevision(out int revision)
        {
            int revisionTemp = 0;

            Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord ret = this.CallAndRetry(() => { return conn.Proxy.GetVusRevision(out revisionTemp); });

            revision = revisionTemp;

            return ret;
        }

        public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord RemoveSchedule(SdkObjectReference[] objects, bool force, Guid? loggingId)
        {
            return this.CallAndRetry(() => { return conn.Proxy.RemoveSchedule(objects, force, loggingId); });
        }

        public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord GetVusAvailableVdaVersion(out VDAVersion[] vdaVersionList)
        {
            VDAVersion[] vdaVersionListTemp = null;

            Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord ret = this.CallAndRetry(() => { return conn.Proxy.GetVusAvailableVdaVersion(out vdaVersionListTemp); });

            vdaVersionList = vdaVersionListTemp;

            return ret;
        }

        public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord GetVusCatalogInfo(out CatalogInfo[] catalogInfo, string parameter, string paramValue)
        {
            CatalogInfo[] catalogInfoTemp = null;

            Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord ret = this.CallAndRetry(() => { return conn.Proxy.GetVusCatalogInfo(out catalogInfoTemp, parameter, paramValue); });

            catalogInfo = catalogInfoTemp;

            return ret;
        }

        public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord GetVusCatalogUpgradeStatus(out CatalogScheduleInfo[] catalogScheduleInfoList, string parameter, string paramValue)
        {
            CatalogScheduleInfo[] catalogScheduleInfoListTemp = null;

            Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord ret = this.CallAndRetry(() => { return conn.Proxy.GetVusCatalogUpgradeStatus(out catalogScheduleInfoListTemp, parameter, paramValue); });

            catalogScheduleInfoList = catalogScheduleInfoListTemp;

            return ret;
        }

        public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord SetVusCatalogUpgradeType(out System.Nullable<System.Guid> CatalogUuid, string parameter, string paramValue, UpgradeType UpgradeType)
        {
            System.Nullable<System.Guid> CatalogUuidTemp = default;

            Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord ret = this.CallAndRetry(() => { return conn.Proxy.SetVusCatalogUpgradeType(out CatalogUuidTemp, parameter, paramValue, UpgradeType); });

            CatalogUuid = CatalogUuidTemp;

            return ret;
        }

        public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord SyncMachinesInCatalog(System.Guid catalogUuid)
        {
            return this.CallAndRetry(() => { return conn.Proxy.SyncMachinesInCatalog(catalogUuid); });
        }

        public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord SetVusCatalogUpgrade(out System.Nullable<System.Guid> ScheduleId, out CatalogUpgrade CatalogUpgrade, string parameter, string paramValue, System.DateTime ScheduledTime, int DurationInHours)
        {
            System.Nullable<System.Guid> ScheduleIdTemp = default;
            CatalogUpgrade CatalogUpgradeTemp = null;

            Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord ret = this.CallAndRetry(() => { return conn.Proxy.SetVusCatalogUpgrade(out ScheduleIdTemp, out CatalogUpgradeTemp, parameter, paramValue, ScheduledTime, DurationInHours); });

            ScheduleId = ScheduleIdTemp;
            CatalogUpgrade = CatalogUpgradeTemp;

            return ret;
        }

        public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord SetVusCatalogMachineUpgrade(System.Guid ScheduleId, System.DateTime ScheduledTime, int DurationInHours)
        {
            return this.CallAndRetry(() => { return conn.Proxy.SetVusCatalogMachineUpgrade(ScheduleId, ScheduledTime, DurationInHours); });
        }

        public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord RemoveVusCatalogUpgrade(out System.Nullable<System.Guid> ScheduleId, string parameter, string paramValue, bool Force)
        {
            System.Nullable<System.Guid> ScheduleIdTemp = default;

            Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord ret = this.CallAndRetry(() => { return conn.Proxy.RemoveVusCatalogUpgrade(out ScheduleIdTemp, parameter, paramValue, Force); });

            ScheduleId = ScheduleIdTemp;

            return ret;
        }

        public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord RemoveVusCatalogMachineUpgrade(System.Guid ScheduleId)
        {
            return this.CallAndRetry(() => { return conn.Proxy.RemoveVusCatalogMachineUpgrade(ScheduleId); });
        }

        public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord NewVusCatalogScheduleXml(out CatalogUpgrade CatalogUpgrade, string parameter, string paramValue, System.DateTime ScheduledTime, int DurationInHours, string IncludeAdditionalComponentsXml, string ExcludeComponentsXml, string[] Features, int FailureThreshold, int ConcurrencyLevel, string VdaWorkstationPackageUri, string VdaServerPackageUri)
        {
            CatalogUpgrade CatalogUpgradeTemp = null;

            Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord ret = this.CallAndRetry(() => { return conn.Proxy.NewVusCatalogScheduleXml(out CatalogUpgradeTemp, parameter, paramValue, ScheduledTime, DurationInHours, IncludeAdditionalComponentsXml, ExcludeComponentsXml, Features, FailureThreshold, ConcurrencyLevel, VdaWorkstationPackageUri, VdaServerPackageUri); });

            CatalogUpgrade = CatalogUpgradeTemp;

            return ret;
        }

        public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord NewVusCatalogSchedule(out CatalogUpgrade CatalogUpgrade, string parameter, string paramValue, System.DateTime ScheduledTime, int DurationInHours, ComponentSelection[] IncludeAdditionalComponents, ComponentSelection[] ExcludeComponents, string[] Features, int FailureThreshold, int ConcurrencyLevel, string VdaWorkstationPackageUri, string VdaServerPackageUri)
        {
            CatalogUpgrade CatalogUpgradeTemp = null;

            Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord ret = this.CallAndRetry(() => { return conn.Proxy.NewVusCatalogSchedule(out CatalogUpgradeTemp, parameter, paramValue, ScheduledTime, DurationInHours, IncludeAdditionalComponents, ExcludeComponents, Features, FailureThreshold, ConcurrencyLevel, VdaWorkstationPackageUri, VdaServerPackageUri); });

            CatalogUpgrade = CatalogUpgradeTemp;

            return ret;
        }

        public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord GetVusMachineInfo(out MachineObject[] machineObjects, string paramName, string[] paramValue, System.Nullable<UpgradeState> upgradeState, EntityType entityType)
        {
            MachineObject[] machineObjectsTemp = null;

            Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord ret = this.CallAndRetry(() => { return conn.Proxy.GetVusMachineInfo(out machineObjectsTemp, paramName, paramValue, upgradeState, entityType); });

            machineObjects = machineObjectsTemp;

            return ret;
        }

        public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord GetVusMachineUpgradeStatus(out MachineStatus[] machineStatusObjects, string paramName, string[] paramValue, System.Nullable<MachineScheduleState> machineScheduleState, EntityType entityType)
        {
            MachineStatus[] machineStatusObjectsTemp = null;

            Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord ret = this.CallAndRetry(() => { return conn.Proxy.GetVusMachineUpgradeStatus(out machineStatusObjectsTemp, paramName, paramValue, machineScheduleState, entityType); });

            machineStatusObjects = machineStatusObjectsTemp;

            return ret;
        }

        public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord RemoveVusMachineUpgrade(string paramName, string[] paramValue, bool Force)
        {
            return this.CallAndRetry(() => { return conn.Proxy.RemoveVusMachineUpgrade(paramName, paramValue, Force); });
        }

        public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord NewVusMachineUpgrade(out MachineScheduleObject[] machineScheduleObjects, string paramName, string[] paramValue, System.DateTime ScheduledTime, int DurationinHrs, string VdaWorkstationPackageUri, string VdaServerPackageUri)
        {
            MachineScheduleObject[] machineScheduleObjectsTemp = null;

            Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord ret = this.CallAndRetry(() => { return conn.Proxy.NewVusMachineUpgrade(out machineScheduleObjectsTemp, paramName, paramValue, ScheduledTime, DurationinHrs, VdaWorkstationPackageUri, VdaServerPackageUri); });

            machineScheduleObjects = machineScheduleObjectsTemp;

            return ret;
        }

        public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord SetVusMachineUpgrade(out MachineUpgradeObject[] machineUpgradeObjects, string paramName, string[] paramValue, System.DateTime ScheduledTime, int DurationinHrs)
        {
            MachineUpgradeObject[] machineUpgradeObjectsTemp = null;

            Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord ret = this.CallAndRetry(() => { return conn.Proxy.SetVusMachineUpgrade(out machineUpgradeObjectsTemp, paramName, paramValue, ScheduledTime, DurationinHrs); });

            machineUpgradeObjects = machineUpgradeObjectsTemp;

            return ret;
        }

        public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord GetVusComponents(out CatalogComponent catalogComponentObjects, string parameter, string paramValue)
        {
            CatalogComponent catalogComponentObjectsTemp = null;

            Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord ret = this.CallAndRetry(() => { return conn.Proxy.GetVusComponents(out catalogComponentObjectsTemp, parameter, paramValue); });

            catalogComponentObjects = catalogComponentObjectsTemp;

            return ret;
        }

        public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord ConfirmVusSelectionXml(out ConfirmVus confirmVus, string parameter, string paramValue, string SelectedComponentsXml, string ExcludedComponentsXml, string[] Features)
        {
            ConfirmVus confirmVusTemp = null;

            Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord ret = this.CallAndRetry(() => { return conn.Proxy.ConfirmVusSelectionXml(out confirmVusTemp, parameter, paramValue, SelectedComponentsXml, ExcludedComponentsXml, Features); });

            confirmVus = confirmVusTemp;

            return ret;
        }

        public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord ConfirmVusSelection(out ConfirmVus confirmVus, string parameter, string paramValue, ComponentSelection[] SelectedComponents, ComponentSelection[] ExcludedComponents, string[] Features)
        {
            ConfirmVus confirmVusTemp = null;

            Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord ret = this.CallAndRetry(() => { return conn.Proxy.ConfirmVusSelection(out confirmVusTemp, parameter, paramValue, SelectedComponents, ExcludedComponents, Features); });

            confirmVus = confirmVusTemp;

            return ret;
        }
    }
}
