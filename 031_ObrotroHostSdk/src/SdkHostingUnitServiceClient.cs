namespace Obrotro.Host.Sdk
{
    using System;
    using System.CodeDom.Compiler;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.ServiceModel;
    using Obrotro.Fma.Sdk.CommonCmdlets;
    using Obrotro.Fma.Sdk.Utilities.Logging;
    using Obrotro.Xaxd.Wcf.Client.Models;
    using Obrotro.Xaxd.Authentication.Interfaces;

    [GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [DebuggerStepThroughAttribute()]
    public class SdkHostingUnitServiceClient :
      ISdkHostingUnitService

    {
        private Obrotro.Fma.Sdk.CommonCmdlets.AdminConnection<ISdkHostingUnitService> conn;
        private IFmaLog log;
        private IDictionary<string, string> customHeaders = null;

        public void SetCustomHeaders(IDictionary<string, string> customHeaders)
        {
            this.customHeaders = customHeaders;
            this.conn.SetCustomerHeaders(customHeaders);
        }

        public SdkHostingUnitServiceClient(string adminAddress, string endpointAddress, SdkBinding? adminBinding, Obrotro.Fma.Sdk.CommonCmdlets.CmdletAuthType authType, string bearerToken, string adminClientIP, string traceParent, string traceState, Obrotro.Fma.Sdk.Utilities.Logging.IFmaLog log, string virtualSiteId, IAuthenticationProfile authenticationProfile, SecurityMode? securityMode)
        {
            this.conn = Obrotro.Fma.Sdk.CommonCmdlets.AdminConnection<ISdkHostingUnitService>.GetAdminConnection(adminAddress, endpointAddress, adminBinding, authType, bearerToken, adminClientIP, traceParent, traceState, log, virtualSiteId, authenticationProfile, securityMode);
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
                conn = Obrotro.Fma.Sdk.CommonCmdlets.AdminConnection<ISdkHostingUnitService>.RefreshWcf(conn, log);
                conn.SetCustomerHeaders(customHeaders);
                return conn.Call(operation);
            }
        }


              public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord CommonGet(out int totalAvailableResultCount, out object[] records, string operationName, System.Collections.Generic.Dictionary<string, object> arguments, System.Collections.Generic.Dictionary<string, object> variables, string[] propertyList, int skip, int maximumResultCount, bool returnTotalAvailableResultCount)
              {
                  int totalAvailableResultCountTemp = 0;
                  object[] recordsTemp = null;
                  Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord returnValue = CallAndRetry<Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord>(() => conn.Proxy.CommonGet(out totalAvailableResultCountTemp, out recordsTemp, operationName, arguments, variables, propertyList, skip, maximumResultCount, returnTotalAvailableResultCount));
                  totalAvailableResultCount = totalAvailableResultCountTemp;
                  records = recordsTemp;
                  return returnValue;
              }


              public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord GetDBVersionChangeScript(out string script, out bool needsExclusive, out bool canUndo, string databaseName, System.Version targetVersion, string dataStore, bool isAzureDatabase)
              {
                  string scriptTemp = null;
                  bool needsExclusiveTemp = false;
                  bool canUndoTemp = false;
                  Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord returnValue = CallAndRetry<Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord>(() => conn.Proxy.GetDBVersionChangeScript(out scriptTemp, out needsExclusiveTemp, out canUndoTemp, databaseName, targetVersion, dataStore, isAzureDatabase));
                  script = scriptTemp;
                  needsExclusive = needsExclusiveTemp;
                  canUndo = canUndoTemp;
                  return returnValue;
              }


              public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord GetPossibleDBVersions(out System.Version[] versions, bool includeCurrent, bool includeUpgrades, bool includeDowngrades, bool includeUnreachable, string dataStore)
              {
                  System.Version[] versionsTemp = null;
                  Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord returnValue = CallAndRetry<Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord>(() => conn.Proxy.GetPossibleDBVersions(out versionsTemp, includeCurrent, includeUpgrades, includeDowngrades, includeUnreachable, dataStore));
                  versions = versionsTemp;
                  return returnValue;
              }


              public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord GetSchemas(out string schema, string databaseName, string serviceGroupName, string scriptType, bool localDatabase, string sid, string dataStore)
              {
                  string schemaTemp = null;
                  Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord returnValue = CallAndRetry<Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord>(() => conn.Proxy.GetSchemas(out schemaTemp, databaseName, serviceGroupName, scriptType, localDatabase, sid, dataStore));
                  schema = schemaTemp;
                  return returnValue;
              }


              public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord GetDBSchemaUsingConfiguration(out string schema, Obrotro.Fma.Sdk.CommonCmdlets.SchemaConfiguration schemaConfiguration)
              {
                  string schemaTemp = null;
                  Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord returnValue = CallAndRetry<Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord>(() => conn.Proxy.GetDBSchemaUsingConfiguration(out schemaTemp, schemaConfiguration));
                  schema = schemaTemp;
                  return returnValue;
              }


              public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord SetDBCredentials(string login, byte[] password, string dataStore, System.Nullable<System.Guid> loggingId)
              {
                  return CallAndRetry<Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord>(() => conn.Proxy.SetDBCredentials(login, password, dataStore, loggingId));
              }


              public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord GetDBConnection(out string connectionString, string dataStore)
              {
                  string connectionStringTemp = null;
                  Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord returnValue = CallAndRetry<Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord>(() => conn.Proxy.GetDBConnection(out connectionStringTemp, dataStore));
                  connectionString = connectionStringTemp;
                  return returnValue;
              }


              public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord SetDBConnection(out Obrotro.Fma.Sdk.CommonCmdlets.ServiceStatus status, out System.Collections.Generic.Dictionary<string, string> errorData, string connectionString, string dataStore, bool force, System.Nullable<System.Guid> loggingId)
              {
                  Obrotro.Fma.Sdk.CommonCmdlets.ServiceStatus statusTemp = new Obrotro.Fma.Sdk.CommonCmdlets.ServiceStatus();
                  System.Collections.Generic.Dictionary<string, string> errorDataTemp = null;
                  Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord returnValue = CallAndRetry<Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord>(() => conn.Proxy.SetDBConnection(out statusTemp, out errorDataTemp, connectionString, dataStore, force, loggingId));
                  status = statusTemp;
                  errorData = errorDataTemp;
                  return returnValue;
              }


              public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord TestDBConnection(out Obrotro.Fma.Sdk.CommonCmdlets.ServiceStatus status, out System.Collections.Generic.Dictionary<string, string> extraData, string connectionString, string dataStore, bool returnExtraDatabaseData, string login, byte[] password)
              {
                  Obrotro.Fma.Sdk.CommonCmdlets.ServiceStatus statusTemp = new Obrotro.Fma.Sdk.CommonCmdlets.ServiceStatus();
                  System.Collections.Generic.Dictionary<string, string> extraDataTemp = null;
                  Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord returnValue = CallAndRetry<Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord>(() => conn.Proxy.TestDBConnection(out statusTemp, out extraDataTemp, connectionString, dataStore, returnExtraDatabaseData, login, password));
                  status = statusTemp;
                  extraData = extraDataTemp;
                  return returnValue;
              }


              public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord GetServiceAddedCapability(out string[] capabilities)
              {
                  string[] capabilitiesTemp = null;
                  Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord returnValue = CallAndRetry<Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord>(() => conn.Proxy.GetServiceAddedCapability(out capabilitiesTemp));
                  capabilities = capabilitiesTemp;
                  return returnValue;
              }


              public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord GetServiceStatus(out Obrotro.Fma.Sdk.CommonCmdlets.ServiceStatus status, out System.Collections.Generic.Dictionary<string, string> errorData)
              {
                  Obrotro.Fma.Sdk.CommonCmdlets.ServiceStatus statusTemp = new Obrotro.Fma.Sdk.CommonCmdlets.ServiceStatus();
                  System.Collections.Generic.Dictionary<string, string> errorDataTemp = null;
                  Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord returnValue = CallAndRetry<Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord>(() => conn.Proxy.GetServiceStatus(out statusTemp, out errorDataTemp));
                  status = statusTemp;
                  errorData = errorDataTemp;
                  return returnValue;
              }


              public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord SetServiceMetadata(out System.Collections.Generic.Dictionary<string, string> results, System.Guid[] objectIds, string objectName, System.Collections.Generic.Dictionary<string, string> properties, bool allowUpdate, System.Nullable<System.Guid> loggingId)
              {
                  System.Collections.Generic.Dictionary<string, string> resultsTemp = null;
                  Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord returnValue = CallAndRetry<Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord>(() => conn.Proxy.SetServiceMetadata(out resultsTemp, objectIds, objectName, properties, allowUpdate, loggingId));
                  results = resultsTemp;
                  return returnValue;
              }


              public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord RemoveServiceMetadata(System.Guid[] objectIds, string objectName, System.Collections.Generic.Dictionary<string, string> properties, System.Nullable<System.Guid> loggingId)
              {
                  return CallAndRetry<Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord>(() => conn.Proxy.RemoveServiceMetadata(objectIds, objectName, properties, loggingId));
              }


              public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord ResetServiceGroupMembership(Obrotro.Fma.Sdk.CommonCmdlets.ServiceInstance[] configInterServiceInstance, System.Nullable<System.Guid> loggingId)
              {
                  return CallAndRetry<Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord>(() => conn.Proxy.ResetServiceGroupMembership(configInterServiceInstance, loggingId));
              }


              public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord GetServiceInstances(out Obrotro.Fma.Sdk.CommonCmdlets.ServiceInstance[] serviceInstances)
              {
                  Obrotro.Fma.Sdk.CommonCmdlets.ServiceInstance[] serviceInstancesTemp = null;
                  Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord returnValue = CallAndRetry<Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord>(() => conn.Proxy.GetServiceInstances(out serviceInstancesTemp));
                  serviceInstances = serviceInstancesTemp;
                  return returnValue;
              }


              public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord ResetEnabledFeatures()
              {
                  return CallAndRetry<Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord>(() => conn.Proxy.ResetEnabledFeatures());
              }


              public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord GetHypervisorItemContents(out Obrotro.Host.Sdk.HypervisorObject[] hypervisorObjects, string path, string rootPath, Obrotro.Host.Sdk.HypervisorConnection connection, char[] password, bool force)
              {
                  Obrotro.Host.Sdk.HypervisorObject[] hypervisorObjectsTemp = null;
                  Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord returnValue = CallAndRetry<Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord>(() => conn.Proxy.GetHypervisorItemContents(out hypervisorObjectsTemp, path, rootPath, connection, password, force));
                  hypervisorObjects = hypervisorObjectsTemp;
                  return returnValue;
              }


              public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord GetHypervisorFilteredItems(out Obrotro.Host.Sdk.HypervisorObject[] hypervisorObjects, string path, string rootPath, Obrotro.Host.Sdk.HypervisorConnection connection, char[] password, string resourceType, string continuationToken, int maxRecords, int skip, string containName, bool forwardDirection, string tags, string id, string additionalDataFilter, string amiId, bool warn, bool force)
              {
                  Obrotro.Host.Sdk.HypervisorObject[] hypervisorObjectsTemp = null;
                  Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord returnValue = CallAndRetry<Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord>(() => conn.Proxy.GetHypervisorFilteredItems(out hypervisorObjectsTemp, path, rootPath, connection, password, resourceType, continuationToken, maxRecords, skip, containName, forwardDirection, tags, id, additionalDataFilter, amiId, warn, force));
                  hypervisorObjects = hypervisorObjectsTemp;
                  return returnValue;
              }


              public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord GetHypervisorItem(out Obrotro.Host.Sdk.HypervisorObject hypervisorObject, string path, Obrotro.Host.Sdk.HypervisorConnection connection, char[] password)
              {
                  Obrotro.Host.Sdk.HypervisorObject hypervisorObjectTemp = null;
                  Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord returnValue = CallAndRetry<Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord>(() => conn.Proxy.GetHypervisorItem(out hypervisorObjectTemp, path, connection, password));
                  hypervisorObject = hypervisorObjectTemp;
                  return returnValue;
              }


              public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord GetMachineConsole(out string url, Obrotro.Host.Sdk.HypervisorConnection connection, char[] password, string machineId)
              {
                  string urlTemp = null;
                  Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord returnValue = CallAndRetry<Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord>(() => conn.Proxy.GetMachineConsole(out urlTemp, connection, password, machineId));
                  url = urlTemp;
                  return returnValue;
              }


              public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord CheckHostingUnitHypervisorConnectionIsAvailable(string hostingUnitName, System.Guid hostingUnitId)
              {
                  return CallAndRetry<Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord>(() => conn.Proxy.CheckHostingUnitHypervisorConnectionIsAvailable(hostingUnitName, hostingUnitId));
              }


              public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord GetHostingUnitByName(out Obrotro.Host.Sdk.HostingUnit hostingUnit, string name)
              {
                  Obrotro.Host.Sdk.HostingUnit hostingUnitTemp = null;
                  Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord returnValue = CallAndRetry<Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord>(() => conn.Proxy.GetHostingUnitByName(out hostingUnitTemp, name));
                  hostingUnit = hostingUnitTemp;
                  return returnValue;
              }


              public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord GetHostingUnitExtendedByName(out Obrotro.Host.Sdk.HostingUnit hostingUnit, string name)
              {
                  Obrotro.Host.Sdk.HostingUnit hostingUnitTemp = null;
                  Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord returnValue = CallAndRetry<Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord>(() => conn.Proxy.GetHostingUnitExtendedByName(out hostingUnitTemp, name));
                  hostingUnit = hostingUnitTemp;
                  return returnValue;
              }


              public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord GetHostingUnitByUid(out Obrotro.Host.Sdk.HostingUnit hostingUnit, System.Guid id)
              {
                  Obrotro.Host.Sdk.HostingUnit hostingUnitTemp = null;
                  Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord returnValue = CallAndRetry<Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord>(() => conn.Proxy.GetHostingUnitByUid(out hostingUnitTemp, id));
                  hostingUnit = hostingUnitTemp;
                  return returnValue;
              }


              public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord GetHostingUnitExtendedByUid(out Obrotro.Host.Sdk.HostingUnit hostingUnit, System.Guid id)
              {
                  Obrotro.Host.Sdk.HostingUnit hostingUnitTemp = null;
                  Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord returnValue = CallAndRetry<Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord>(() => conn.Proxy.GetHostingUnitExtendedByUid(out hostingUnitTemp, id));
                  hostingUnit = hostingUnitTemp;
                  return returnValue;
              }


              public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord GetAllHostingUnits(out Obrotro.Host.Sdk.HostingUnit[] hostingUnits)
              {
                  Obrotro.Host.Sdk.HostingUnit[] hostingUnitsTemp = null;
                  Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord returnValue = CallAndRetry<Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord>(() => conn.Proxy.GetAllHostingUnits(out hostingUnitsTemp));
                  hostingUnits = hostingUnitsTemp;
                  return returnValue;
              }


              public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord GetAllHostingUnitsExtended(out Obrotro.Host.Sdk.HostingUnit[] hostingUnits)
              {
                  Obrotro.Host.Sdk.HostingUnit[] hostingUnitsTemp = null;
                  Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord returnValue = CallAndRetry<Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord>(() => conn.Proxy.GetAllHostingUnitsExtended(out hostingUnitsTemp));
                  hostingUnits = hostingUnitsTemp;
                  return returnValue;
              }


              public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord NewHostingUnitForConnectionName(out Obrotro.Host.Sdk.HostingUnit hostingUnit, string name, string connectionName, string rootPath, string[] networkPaths, bool vmTaggingEnabled, bool useLocalStorageCaching, string[] storagePaths, string[] pvdStoragePaths, System.Nullable<System.Guid> loggingId)
              {
                  Obrotro.Host.Sdk.HostingUnit hostingUnitTemp = null;
                  Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord returnValue = CallAndRetry<Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord>(() => conn.Proxy.NewHostingUnitForConnectionName(out hostingUnitTemp, name, connectionName, rootPath, networkPaths, vmTaggingEnabled, useLocalStorageCaching, storagePaths, pvdStoragePaths, loggingId));
                  hostingUnit = hostingUnitTemp;
                  return returnValue;
              }


              public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord NewHostingUnitForConnectionId(out Obrotro.Host.Sdk.HostingUnit hostingUnit, string name, System.Guid connectionId, string rootPath, string[] networkPaths, bool vmTaggingEnabled, bool useLocalStorageCaching, string[] storagePaths, string[] pvdStoragePaths, System.Nullable<System.Guid> loggingId)
              {
                  Obrotro.Host.Sdk.HostingUnit hostingUnitTemp = null;
                  Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord returnValue = CallAndRetry<Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord>(() => conn.Proxy.NewHostingUnitForConnectionId(out hostingUnitTemp, name, connectionId, rootPath, networkPaths, vmTaggingEnabled, useLocalStorageCaching, storagePaths, pvdStoragePaths, loggingId));
                  hostingUnit = hostingUnitTemp;
                  return returnValue;
              }


              public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord NewHostingUnitParameterized(out Obrotro.Host.Sdk.HostingUnit hostingUnit, Obrotro.Host.Sdk.NewHostingUnitParameters parameters, System.Nullable<System.Guid> loggingId)
              {
                  Obrotro.Host.Sdk.HostingUnit hostingUnitTemp = null;
                  Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord returnValue = CallAndRetry<Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord>(() => conn.Proxy.NewHostingUnitParameterized(out hostingUnitTemp, parameters, loggingId));
                  hostingUnit = hostingUnitTemp;
                  return returnValue;
              }


              public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord RenameHostingUnitById(out Obrotro.Host.Sdk.HostingUnit hostingUnit, System.Guid id, string newName, System.Nullable<System.Guid> loggingId)
              {
                  Obrotro.Host.Sdk.HostingUnit hostingUnitTemp = null;
                  Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord returnValue = CallAndRetry<Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord>(() => conn.Proxy.RenameHostingUnitById(out hostingUnitTemp, id, newName, loggingId));
                  hostingUnit = hostingUnitTemp;
                  return returnValue;
              }


              public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord RenameHostingUnitByName(out Obrotro.Host.Sdk.HostingUnit hostingUnit, string name, string newName, System.Nullable<System.Guid> loggingId)
              {
                  Obrotro.Host.Sdk.HostingUnit hostingUnitTemp = null;
                  Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord returnValue = CallAndRetry<Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord>(() => conn.Proxy.RenameHostingUnitByName(out hostingUnitTemp, name, newName, loggingId));
                  hostingUnit = hostingUnitTemp;
                  return returnValue;
              }


              public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord DeleteHostingUnitByName(string name, System.Nullable<System.Guid> loggingId)
              {
                  return CallAndRetry<Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord>(() => conn.Proxy.DeleteHostingUnitByName(name, loggingId));
              }


              public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord DeleteHostingUnitById(System.Guid id, System.Nullable<System.Guid> loggingId)
              {
                  return CallAndRetry<Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord>(() => conn.Proxy.DeleteHostingUnitById(id, loggingId));
              }


              public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord SetHostingUnitByName(out Obrotro.Host.Sdk.HostingUnit hostingUnit, string name, bool isNetworkPathSpecified, string[] networkPaths, bool isVmTaggingEnabledSpecified, bool vmTaggingEnabled, bool isUseLocalStorageCachingSpecified, bool useLocalStorageCaching, System.Nullable<System.Guid> loggingId)
              {
                  Obrotro.Host.Sdk.HostingUnit hostingUnitTemp = null;
                  Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord returnValue = CallAndRetry<Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord>(() => conn.Proxy.SetHostingUnitByName(out hostingUnitTemp, name, isNetworkPathSpecified, networkPaths, isVmTaggingEnabledSpecified, vmTaggingEnabled, isUseLocalStorageCachingSpecified, useLocalStorageCaching, loggingId));
                  hostingUnit = hostingUnitTemp;
                  return returnValue;
              }


              public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord SetHostingUnitByNameParameterized(out Obrotro.Host.Sdk.HostingUnit hostingUnit, string name, Obrotro.Host.Sdk.SetHostingUnitParameters parameters, System.Nullable<System.Guid> loggingId)
              {
                  Obrotro.Host.Sdk.HostingUnit hostingUnitTemp = null;
                  Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord returnValue = CallAndRetry<Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord>(() => conn.Proxy.SetHostingUnitByNameParameterized(out hostingUnitTemp, name, parameters, loggingId));
                  hostingUnit = hostingUnitTemp;
                  return returnValue;
              }


              public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord SetHostingUnitById(out Obrotro.Host.Sdk.HostingUnit hostingUnit, System.Guid id, bool isNetworkPathSpecified, string[] networkPaths, bool isVmTaggingEnabledSpecified, bool vmTaggingEnabled, bool isUseLocalStorageCachingSpecified, bool useLocalStorageCaching, System.Nullable<System.Guid> loggingId)
              {
                  Obrotro.Host.Sdk.HostingUnit hostingUnitTemp = null;
                  Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord returnValue = CallAndRetry<Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord>(() => conn.Proxy.SetHostingUnitById(out hostingUnitTemp, id, isNetworkPathSpecified, networkPaths, isVmTaggingEnabledSpecified, vmTaggingEnabled, isUseLocalStorageCachingSpecified, useLocalStorageCaching, loggingId));
                  hostingUnit = hostingUnitTemp;
                  return returnValue;
              }


              public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord SetHostingUnitByIdParameterized(out Obrotro.Host.Sdk.HostingUnit hostingUnit, System.Guid id, Obrotro.Host.Sdk.SetHostingUnitParameters parameters, System.Nullable<System.Guid> loggingId)
              {
                  Obrotro.Host.Sdk.HostingUnit hostingUnitTemp = null;
                  Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord returnValue = CallAndRetry<Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord>(() => conn.Proxy.SetHostingUnitByIdParameterized(out hostingUnitTemp, id, parameters, loggingId));
                  hostingUnit = hostingUnitTemp;
                  return returnValue;
              }


              public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord AddStorageToHostingUnitId(out Obrotro.Host.Sdk.HostingUnit hostingUnit, System.Guid hostingUnitId, string storagePath, Obrotro.Host.Sdk.StorageType storageType, bool isConnection, System.Nullable<System.Guid> loggingId)
              {
                  Obrotro.Host.Sdk.HostingUnit hostingUnitTemp = null;
                  Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord returnValue = CallAndRetry<Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord>(() => conn.Proxy.AddStorageToHostingUnitId(out hostingUnitTemp, hostingUnitId, storagePath, storageType, isConnection, loggingId));
                  hostingUnit = hostingUnitTemp;
                  return returnValue;
              }


              public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord AddStorageToHostingUnitTierId(out Obrotro.Host.Sdk.HostingUnit hostingUnit, System.Guid hostingUnitId, string storagePath, string storageTier, bool isConnection, System.Nullable<System.Guid> loggingId)
              {
                  Obrotro.Host.Sdk.HostingUnit hostingUnitTemp = null;
                  Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord returnValue = CallAndRetry<Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord>(() => conn.Proxy.AddStorageToHostingUnitTierId(out hostingUnitTemp, hostingUnitId, storagePath, storageTier, isConnection, loggingId));
                  hostingUnit = hostingUnitTemp;
                  return returnValue;
              }


              public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord AddStorageToHostingUnitName(out Obrotro.Host.Sdk.HostingUnit hostingUnit, string hostingUnitName, string storagePath, Obrotro.Host.Sdk.StorageType storageType, bool isConnection, System.Nullable<System.Guid> loggingId)
              {
                  Obrotro.Host.Sdk.HostingUnit hostingUnitTemp = null;
                  Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord returnValue = CallAndRetry<Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord>(() => conn.Proxy.AddStorageToHostingUnitName(out hostingUnitTemp, hostingUnitName, storagePath, storageType, isConnection, loggingId));
                  hostingUnit = hostingUnitTemp;
                  return returnValue;
              }


              public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord AddStorageToHostingUnitTierName(out Obrotro.Host.Sdk.HostingUnit hostingUnit, string hostingUnitName, string storagePath, string storageTier, bool isConnection, System.Nullable<System.Guid> loggingId)
              {
                  Obrotro.Host.Sdk.HostingUnit hostingUnitTemp = null;
                  Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord returnValue = CallAndRetry<Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord>(() => conn.Proxy.AddStorageToHostingUnitTierName(out hostingUnitTemp, hostingUnitName, storagePath, storageTier, isConnection, loggingId));
                  hostingUnit = hostingUnitTemp;
                  return returnValue;
              }


              public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord SetStorageForHostingUnitName(out Obrotro.Host.Sdk.HostingUnit hostingUnit, string hostingUnitName, string storagePath, Obrotro.Host.Sdk.StorageType storageType, bool superseded, bool isSupersededSet, System.Nullable<System.Guid> loggingId)
              {
                  Obrotro.Host.Sdk.HostingUnit hostingUnitTemp = null;
                  Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord returnValue = CallAndRetry<Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord>(() => conn.Proxy.SetStorageForHostingUnitName(out hostingUnitTemp, hostingUnitName, storagePath, storageType, superseded, isSupersededSet, loggingId));
                  hostingUnit = hostingUnitTemp;
                  return returnValue;
              }


              public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord SetStorageForHostingUnitId(out Obrotro.Host.Sdk.HostingUnit hostingUnit, System.Guid hostingUnitId, string storagePath, Obrotro.Host.Sdk.StorageType storageType, bool superseded, bool isSupersededSet, System.Nullable<System.Guid> loggingId)
              {
                  Obrotro.Host.Sdk.HostingUnit hostingUnitTemp = null;
                  Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord returnValue = CallAndRetry<Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord>(() => conn.Proxy.SetStorageForHostingUnitId(out hostingUnitTemp, hostingUnitId, storagePath, storageType, superseded, isSupersededSet, loggingId));
                  hostingUnit = hostingUnitTemp;
                  return returnValue;
              }


              public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord SetStorageForHostingUnitTierName(out Obrotro.Host.Sdk.HostingUnit hostingUnit, string hostingUnitName, string storagePath, string storageTier, bool superseded, bool isSupersededSet, System.Nullable<System.Guid> loggingId)
              {
                  Obrotro.Host.Sdk.HostingUnit hostingUnitTemp = null;
                  Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord returnValue = CallAndRetry<Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord>(() => conn.Proxy.SetStorageForHostingUnitTierName(out hostingUnitTemp, hostingUnitName, storagePath, storageTier, superseded, isSupersededSet, loggingId));
                  hostingUnit = hostingUnitTemp;
                  return returnValue;
              }


              public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord SetStorageForHostingUnitTierId(out Obrotro.Host.Sdk.HostingUnit hostingUnit, System.Guid hostingUnitId, string storagePath, string storageTier, bool superseded, bool isSupersededSet, System.Nullable<System.Guid> loggingId)
              {
                  Obrotro.Host.Sdk.HostingUnit hostingUnitTemp = null;
                  Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord returnValue = CallAndRetry<Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord>(() => conn.Proxy.SetStorageForHostingUnitTierId(out hostingUnitTemp, hostingUnitId, storagePath, storageTier, superseded, isSupersededSet, loggingId));
                  hostingUnit = hostingUnitTemp;
                  return returnValue;
              }


              public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord RemoveStorageForHostingUnitId(out Obrotro.Host.Sdk.HostingUnit hostingUnit, System.Guid hostingUnitId, string storagePath, Obrotro.Host.Sdk.StorageType storageType, bool isConnection, System.Nullable<System.Guid> loggingId)
              {
                  Obrotro.Host.Sdk.HostingUnit hostingUnitTemp = null;
                  Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord returnValue = CallAndRetry<Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord>(() => conn.Proxy.RemoveStorageForHostingUnitId(out hostingUnitTemp, hostingUnitId, storagePath, storageType, isConnection, loggingId));
                  hostingUnit = hostingUnitTemp;
                  return returnValue;
              }


              public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord RemoveStorageForHostingUnitTierId(out Obrotro.Host.Sdk.HostingUnit hostingUnit, System.Guid hostingUnitId, string storagePath, string storageTier, bool isConnection, System.Nullable<System.Guid> loggingId)
              {
                  Obrotro.Host.Sdk.HostingUnit hostingUnitTemp = null;
                  Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord returnValue = CallAndRetry<Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord>(() => conn.Proxy.RemoveStorageForHostingUnitTierId(out hostingUnitTemp, hostingUnitId, storagePath, storageTier, isConnection, loggingId));
                  hostingUnit = hostingUnitTemp;
                  return returnValue;
              }


              public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord RemoveStorageForHostingUnitName(out Obrotro.Host.Sdk.HostingUnit hostingUnit, string hostingUnitName, string storagePath, Obrotro.Host.Sdk.StorageType storageType, bool isConnection, System.Nullable<System.Guid> loggingId)
              {
                  Obrotro.Host.Sdk.HostingUnit hostingUnitTemp = null;
                  Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord returnValue = CallAndRetry<Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord>(() => conn.Proxy.RemoveStorageForHostingUnitName(out hostingUnitTemp, hostingUnitName, storagePath, storageType, isConnection, loggingId));
                  hostingUnit = hostingUnitTemp;
                  return returnValue;
              }


              public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord RemoveStorageForHostingUnitTierName(out Obrotro.Host.Sdk.HostingUnit hostingUnit, string hostingUnitName, string storagePath, string storageTier, bool isConnection, System.Nullable<System.Guid> loggingId)
              {
                  Obrotro.Host.Sdk.HostingUnit hostingUnitTemp = null;
                  Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord returnValue = CallAndRetry<Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord>(() => conn.Proxy.RemoveStorageForHostingUnitTierName(out hostingUnitTemp, hostingUnitName, storagePath, storageTier, isConnection, loggingId));
                  hostingUnit = hostingUnitTemp;
                  return returnValue;
              }


              public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord AddNetworkToHostingUnitId(out Obrotro.Host.Sdk.HostingUnit hostingUnit, System.Guid hostingUnitId, string networkPath, bool isConnection, System.Nullable<System.Guid> loggingId)
              {
                  Obrotro.Host.Sdk.HostingUnit hostingUnitTemp = null;
                  Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord returnValue = CallAndRetry<Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord>(() => conn.Proxy.AddNetworkToHostingUnitId(out hostingUnitTemp, hostingUnitId, networkPath, isConnection, loggingId));
                  hostingUnit = hostingUnitTemp;
                  return returnValue;
              }


              public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord AddNetworkToHostingUnitName(out Obrotro.Host.Sdk.HostingUnit hostingUnit, string hostingUnitName, string networkPath, bool isConnection, System.Nullable<System.Guid> loggingId)
              {
                  Obrotro.Host.Sdk.HostingUnit hostingUnitTemp = null;
                  Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord returnValue = CallAndRetry<Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord>(() => conn.Proxy.AddNetworkToHostingUnitName(out hostingUnitTemp, hostingUnitName, networkPath, isConnection, loggingId));
                  hostingUnit = hostingUnitTemp;
                  return returnValue;
              }


              public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord RemoveNetworkForHostingUnitId(out Obrotro.Host.Sdk.HostingUnit hostingUnit, System.Guid hostingUnitId, string networkPath, bool isConnection, System.Nullable<System.Guid> loggingId)
              {
                  Obrotro.Host.Sdk.HostingUnit hostingUnitTemp = null;
                  Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord returnValue = CallAndRetry<Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord>(() => conn.Proxy.RemoveNetworkForHostingUnitId(out hostingUnitTemp, hostingUnitId, networkPath, isConnection, loggingId));
                  hostingUnit = hostingUnitTemp;
                  return returnValue;
              }


              public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord RemoveNetworkForHostingUnitName(out Obrotro.Host.Sdk.HostingUnit hostingUnit, string hostingUnitName, string networkPath, bool isConnection, System.Nullable<System.Guid> loggingId)
              {
                  Obrotro.Host.Sdk.HostingUnit hostingUnitTemp = null;
                  Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord returnValue = CallAndRetry<Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord>(() => conn.Proxy.RemoveNetworkForHostingUnitName(out hostingUnitTemp, hostingUnitName, networkPath, isConnection, loggingId));
                  hostingUnit = hostingUnitTemp;
                  return returnValue;
              }


              public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord CheckHypervisorConnectionIsAvailable(string connectionName, System.Guid connectionId)
              {
                  return CallAndRetry<Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord>(() => conn.Proxy.CheckHypervisorConnectionIsAvailable(connectionName, connectionId));
              }


              public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord GetAllHypervisorConnections(out Obrotro.Host.Sdk.HypervisorConnection[] connections)
              {
                  Obrotro.Host.Sdk.HypervisorConnection[] connectionsTemp = null;
                  Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord returnValue = CallAndRetry<Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord>(() => conn.Proxy.GetAllHypervisorConnections(out connectionsTemp));
                  connections = connectionsTemp;
                  return returnValue;
              }


              public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord GetAllHypervisorExtendedConnections(out Obrotro.Host.Sdk.HypervisorConnection[] connections)
              {
                  Obrotro.Host.Sdk.HypervisorConnection[] connectionsTemp = null;
                  Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord returnValue = CallAndRetry<Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord>(() => conn.Proxy.GetAllHypervisorExtendedConnections(out connectionsTemp));
                  connections = connectionsTemp;
                  return returnValue;
              }


              public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord GetHypervisorConnectionByName(out Obrotro.Host.Sdk.HypervisorConnection connection, string name)
              {
                  Obrotro.Host.Sdk.HypervisorConnection connectionTemp = null;
                  Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord returnValue = CallAndRetry<Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord>(() => conn.Proxy.GetHypervisorConnectionByName(out connectionTemp, name));
                  connection = connectionTemp;
                  return returnValue;
              }


              public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord GetHypervisorExtendedConnectionByName(out Obrotro.Host.Sdk.HypervisorConnection connection, string name)
              {
                  Obrotro.Host.Sdk.HypervisorConnection connectionTemp = null;
                  Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord returnValue = CallAndRetry<Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord>(() => conn.Proxy.GetHypervisorExtendedConnectionByName(out connectionTemp, name));
                  connection = connectionTemp;
                  return returnValue;
              }


              public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord GetHypervisorConnectionByUid(out Obrotro.Host.Sdk.HypervisorConnection connection, System.Guid id)
              {
                  Obrotro.Host.Sdk.HypervisorConnection connectionTemp = null;
                  Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord returnValue = CallAndRetry<Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord>(() => conn.Proxy.GetHypervisorConnectionByUid(out connectionTemp, id));
                  connection = connectionTemp;
                  return returnValue;
              }


              public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord GetHypervisorExtendedConnectionByUid(out Obrotro.Host.Sdk.HypervisorConnection connection, System.Guid id)
              {
                  Obrotro.Host.Sdk.HypervisorConnection connectionTemp = null;
                  Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord returnValue = CallAndRetry<Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord>(() => conn.Proxy.GetHypervisorExtendedConnectionByUid(out connectionTemp, id));
                  connection = connectionTemp;
                  return returnValue;
              }


              public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord NewHypervisorConnection(out Obrotro.Host.Sdk.HypervisorConnection connection, string name, string userName, char[] password, Obrotro.Host.Sdk.ConnectionType connectionType, string[] addresses, string pluginId, bool commit, string[] scope, System.Collections.Generic.Dictionary<string, string> metadata, System.Nullable<System.Guid> loggingId)
              {
                  Obrotro.Host.Sdk.HypervisorConnection connectionTemp = null;
                  Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord returnValue = CallAndRetry<Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord>(() => conn.Proxy.NewHypervisorConnection(out connectionTemp, name, userName, password, connectionType, addresses, pluginId, commit, scope, metadata, loggingId));
                  connection = connectionTemp;
                  return returnValue;
              }


              public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord NewHypervisorExtendedConnection(out Obrotro.Host.Sdk.HypervisorConnection connection, string name, string userName, char[] password, string connectionType, string[] addresses, string pluginId, bool commit, string[] scope, System.Collections.Generic.Dictionary<string, string> metadata, System.Nullable<System.Guid> loggingId)
              {
                  Obrotro.Host.Sdk.HypervisorConnection connectionTemp = null;
                  Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord returnValue = CallAndRetry<Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord>(() => conn.Proxy.NewHypervisorExtendedConnection(out connectionTemp, name, userName, password, connectionType, addresses, pluginId, commit, scope, metadata, loggingId));
                  connection = connectionTemp;
                  return returnValue;
              }


              public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord NewHypervisorExtendedConnectionParameterized(out Obrotro.Host.Sdk.HypervisorConnection connection, Obrotro.Host.Sdk.NewHypervisorExtendedConnectionParameters parameters, System.Nullable<System.Guid> loggingId)
              {
                  Obrotro.Host.Sdk.HypervisorConnection connectionTemp = null;
                  Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord returnValue = CallAndRetry<Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord>(() => conn.Proxy.NewHypervisorExtendedConnectionParameterized(out connectionTemp, parameters, loggingId));
                  connection = connectionTemp;
                  return returnValue;
              }


              public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord RenameHypervisorConnectionById(out Obrotro.Host.Sdk.HypervisorConnection hypervisorConnection, System.Guid id, string newName, System.Nullable<System.Guid> loggingId)
              {
                  Obrotro.Host.Sdk.HypervisorConnection hypervisorConnectionTemp = null;
                  Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord returnValue = CallAndRetry<Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord>(() => conn.Proxy.RenameHypervisorConnectionById(out hypervisorConnectionTemp, id, newName, loggingId));
                  hypervisorConnection = hypervisorConnectionTemp;
                  return returnValue;
              }


              public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord RenameHypervisorConnectionByName(out Obrotro.Host.Sdk.HypervisorConnection hypervisorConnection, string name, string newName, System.Nullable<System.Guid> loggingId)
              {
                  Obrotro.Host.Sdk.HypervisorConnection hypervisorConnectionTemp = null;
                  Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord returnValue = CallAndRetry<Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord>(() => conn.Proxy.RenameHypervisorConnectionByName(out hypervisorConnectionTemp, name, newName, loggingId));
                  hypervisorConnection = hypervisorConnectionTemp;
                  return returnValue;
              }


              public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord DeleteHypervisorConnectionById(System.Guid id, System.Nullable<System.Guid> loggingId)
              {
                  return CallAndRetry<Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord>(() => conn.Proxy.DeleteHypervisorConnectionById(id, loggingId));
              }


              public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord DeleteHypervisorConnectionByName(string name, System.Nullable<System.Guid> loggingId)
              {
                  return CallAndRetry<Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord>(() => conn.Proxy.DeleteHypervisorConnectionByName(name, loggingId));
              }


              public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord SetHypervisorConnectionByName(out Obrotro.Host.Sdk.HypervisorConnection hypervisorConnection, string name, bool isUserNameSpecified, string userName, bool isPasswordSpecified, char[] password, bool isHypervisorAddressSpecified, string[] hypervisorAddress, bool isSslThumbprintsSpecified, string[] sslThumbprints, bool isMaintenanceModeSpecified, bool maintenanceMode, System.Nullable<System.Guid> loggingId)
              {
                  Obrotro.Host.Sdk.HypervisorConnection hypervisorConnectionTemp = null;
                  Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord returnValue = CallAndRetry<Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord>(() => conn.Proxy.SetHypervisorConnectionByName(out hypervisorConnectionTemp, name, isUserNameSpecified, userName, isPasswordSpecified, password, isHypervisorAddressSpecified, hypervisorAddress, isSslThumbprintsSpecified, sslThumbprints, isMaintenanceModeSpecified, maintenanceMode, loggingId));
                  hypervisorConnection = hypervisorConnectionTemp;
                  return returnValue;
              }


              public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord SetHypervisorConnectionByNameParameterized(out Obrotro.Host.Sdk.HypervisorConnection hypervisorConnection, string name, Obrotro.Host.Sdk.SetHypervisorConnectionParameters parameters, System.Nullable<System.Guid> loggingId)
              {
                  Obrotro.Host.Sdk.HypervisorConnection hypervisorConnectionTemp = null;
                  Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord returnValue = CallAndRetry<Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord>(() => conn.Proxy.SetHypervisorConnectionByNameParameterized(out hypervisorConnectionTemp, name, parameters, loggingId));
                  hypervisorConnection = hypervisorConnectionTemp;
                  return returnValue;
              }


              public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord SetHypervisorConnectionById(out Obrotro.Host.Sdk.HypervisorConnection hypervisorConnection, System.Guid id, bool isUserNameSpecified, string userName, bool isPasswordSpecified, char[] password, bool isHypervisorAddressSpecified, string[] hypervisorAddress, bool isSslThumbprintsSpecified, string[] sslThumbprints, bool isMaintenanceModeSpecified, bool maintenanceMode, System.Nullable<System.Guid> loggingId)
              {
                  Obrotro.Host.Sdk.HypervisorConnection hypervisorConnectionTemp = null;
                  Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord returnValue = CallAndRetry<Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord>(() => conn.Proxy.SetHypervisorConnectionById(out hypervisorConnectionTemp, id, isUserNameSpecified, userName, isPasswordSpecified, password, isHypervisorAddressSpecified, hypervisorAddress, isSslThumbprintsSpecified, sslThumbprints, isMaintenanceModeSpecified, maintenanceMode, loggingId));
                  hypervisorConnection = hypervisorConnectionTemp;
                  return returnValue;
              }


              public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord SetHypervisorConnectionByIdParameterized(out Obrotro.Host.Sdk.HypervisorConnection hypervisorConnection, System.Guid id, Obrotro.Host.Sdk.SetHypervisorConnectionParameters parameters, System.Nullable<System.Guid> loggingId)
              {
                  Obrotro.Host.Sdk.HypervisorConnection hypervisorConnectionTemp = null;
                  Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord returnValue = CallAndRetry<Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord>(() => conn.Proxy.SetHypervisorConnectionByIdParameterized(out hypervisorConnectionTemp, id, parameters, loggingId));
                  hypervisorConnection = hypervisorConnectionTemp;
                  return returnValue;
              }


              public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord SetVirtualHypervisorConnection(Obrotro.Host.Sdk.HypervisorConnection connection, char[] password)
              {
                  return CallAndRetry<Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord>(() => conn.Proxy.SetVirtualHypervisorConnection(connection, password));
              }


              public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord AddAddressToHypervisorConnectionId(out Obrotro.Host.Sdk.HypervisorConnection connection, System.Guid hypervisorConnectionId, string address, System.Nullable<System.Guid> loggingId)
              {
                  Obrotro.Host.Sdk.HypervisorConnection connectionTemp = null;
                  Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord returnValue = CallAndRetry<Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord>(() => conn.Proxy.AddAddressToHypervisorConnectionId(out connectionTemp, hypervisorConnectionId, address, loggingId));
                  connection = connectionTemp;
                  return returnValue;
              }


              public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord AddAddressToHypervisorConnectionName(out Obrotro.Host.Sdk.HypervisorConnection connection, string hypervisorConnectionName, string address, System.Nullable<System.Guid> loggingId)
              {
                  Obrotro.Host.Sdk.HypervisorConnection connectionTemp = null;
                  Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord returnValue = CallAndRetry<Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord>(() => conn.Proxy.AddAddressToHypervisorConnectionName(out connectionTemp, hypervisorConnectionName, address, loggingId));
                  connection = connectionTemp;
                  return returnValue;
              }


              public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord RemoveAddressForHypervisorConnectionId(out Obrotro.Host.Sdk.HypervisorConnection connection, System.Guid hypervisorConnectionId, string address, System.Nullable<System.Guid> loggingId)
              {
                  Obrotro.Host.Sdk.HypervisorConnection connectionTemp = null;
                  Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord returnValue = CallAndRetry<Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord>(() => conn.Proxy.RemoveAddressForHypervisorConnectionId(out connectionTemp, hypervisorConnectionId, address, loggingId));
                  connection = connectionTemp;
                  return returnValue;
              }


              public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord RemoveAddressForHypervisorConnectionName(out Obrotro.Host.Sdk.HypervisorConnection connection, string hypervisorConnectionName, string address, System.Nullable<System.Guid> loggingId)
              {
                  Obrotro.Host.Sdk.HypervisorConnection connectionTemp = null;
                  Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord returnValue = CallAndRetry<Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord>(() => conn.Proxy.RemoveAddressForHypervisorConnectionName(out connectionTemp, hypervisorConnectionName, address, loggingId));
                  connection = connectionTemp;
                  return returnValue;
              }


              public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord RefreshHypervisorConnectionForConnection(Obrotro.Host.Sdk.HypervisorConnection connection, System.Nullable<System.Guid> loggingId)
              {
                  return CallAndRetry<Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord>(() => conn.Proxy.RefreshHypervisorConnectionForConnection(connection, loggingId));
              }


              public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord GetAllXenServerAddresses(out string[] addresses, Obrotro.Host.Sdk.HypervisorConnection connection, char[] password)
              {
                  string[] addressesTemp = null;
                  Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord returnValue = CallAndRetry<Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord>(() => conn.Proxy.GetAllXenServerAddresses(out addressesTemp, connection, password));
                  addresses = addressesTemp;
                  return returnValue;
              }


              public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord GetAllServerAddressDetails(out Obrotro.Host.Sdk.HypervisorHostDetails[] hostDetails, Obrotro.Host.Sdk.HypervisorConnection connection, char[] password)
              {
                  Obrotro.Host.Sdk.HypervisorHostDetails[] hostDetailsTemp = null;
                  Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord returnValue = CallAndRetry<Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord>(() => conn.Proxy.GetAllServerAddressDetails(out hostDetailsTemp, connection, password));
                  hostDetails = hostDetailsTemp;
                  return returnValue;
              }


              public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord GetHypervisorConnectionTypeFactories(out Obrotro.Host.Sdk.HypervisorPlugin[] hypervisorPlugins, string locale)
              {
                  Obrotro.Host.Sdk.HypervisorPlugin[] hypervisorPluginsTemp = null;
                  Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord returnValue = CallAndRetry<Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord>(() => conn.Proxy.GetHypervisorConnectionTypeFactories(out hypervisorPluginsTemp, locale));
                  hypervisorPlugins = hypervisorPluginsTemp;
                  return returnValue;
              }


              public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord GetHypervisorExtendedConnectionTypeFactories(out Obrotro.Host.Sdk.HypervisorPlugin[] hypervisorPlugins, bool includeUnavailable, string locale, string[] clientSupportedTypes)
              {
                  Obrotro.Host.Sdk.HypervisorPlugin[] hypervisorPluginsTemp = null;
                  Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord returnValue = CallAndRetry<Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord>(() => conn.Proxy.GetHypervisorExtendedConnectionTypeFactories(out hypervisorPluginsTemp, includeUnavailable, locale, clientSupportedTypes));
                  hypervisorPlugins = hypervisorPluginsTemp;
                  return returnValue;
              }


              public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord GetHypervisorExtendedConnectionTypeFactoriesInZone(out Obrotro.Host.Sdk.HypervisorPlugin[] hypervisorPlugins, System.Guid zoneId, bool includeUnavailable, string locale, string[] clientSupportedTypes)
              {
                  Obrotro.Host.Sdk.HypervisorPlugin[] hypervisorPluginsTemp = null;
                  Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord returnValue = CallAndRetry<Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord>(() => conn.Proxy.GetHypervisorExtendedConnectionTypeFactoriesInZone(out hypervisorPluginsTemp, zoneId, includeUnavailable, locale, clientSupportedTypes));
                  hypervisorPlugins = hypervisorPluginsTemp;
                  return returnValue;
              }


              public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord GetConfigurationDataForItem(out System.Collections.Generic.Dictionary<string, object> configurationData, Obrotro.Host.Sdk.HypervisorConnection connection, char[] password, string itemPath)
              {
                  System.Collections.Generic.Dictionary<string, object> configurationDataTemp = null;
                  Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord returnValue = CallAndRetry<Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord>(() => conn.Proxy.GetConfigurationDataForItem(out configurationDataTemp, connection, password, itemPath));
                  configurationData = configurationDataTemp;
                  return returnValue;
              }


              public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord GetConfigurationObjectForItem(out Obrotro.Host.Sdk.ItemConfigurationObject configurationData, Obrotro.Host.Sdk.HypervisorConnection connection, char[] password, string itemPath)
              {
                  Obrotro.Host.Sdk.ItemConfigurationObject configurationDataTemp = null;
                  Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord returnValue = CallAndRetry<Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord>(() => conn.Proxy.GetConfigurationObjectForItem(out configurationDataTemp, connection, password, itemPath));
                  configurationData = configurationDataTemp;
                  return returnValue;
              }


              public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord GetHypervisorVmObjectList(out Obrotro.Host.Sdk.HypervisorVMObject[] vmObjectList, Obrotro.Host.Sdk.HypervisorConnection connection, char[] password)
              {
                  Obrotro.Host.Sdk.HypervisorVMObject[] vmObjectListTemp = null;
                  Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord returnValue = CallAndRetry<Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord>(() => conn.Proxy.GetHypervisorVmObjectList(out vmObjectListTemp, connection, password));
                  vmObjectList = vmObjectListTemp;
                  return returnValue;
              }


              public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord NewVMSnapshot(out System.Guid operationId, Obrotro.Host.Sdk.HypervisorConnection connection, string vmPath, char[] password, string snapshotName, string snapshotDescription, System.Nullable<System.Guid> loggingId)
              {
                  System.Guid operationIdTemp = new System.Guid();
                  Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord returnValue = CallAndRetry<Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord>(() => conn.Proxy.NewVMSnapshot(out operationIdTemp, connection, vmPath, password, snapshotName, snapshotDescription, loggingId));
                  operationId = operationIdTemp;
                  return returnValue;
              }


              public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord GetSnapshotItem(out Obrotro.Host.Sdk.HypervisorObject snapshotItem, Obrotro.Host.Sdk.HypervisorConnection connection, System.Guid operationId, char[] password)
              {
                  Obrotro.Host.Sdk.HypervisorObject snapshotItemTemp = null;
                  Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord returnValue = CallAndRetry<Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord>(() => conn.Proxy.GetSnapshotItem(out snapshotItemTemp, connection, operationId, password));
                  snapshotItem = snapshotItemTemp;
                  return returnValue;
              }


              public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord StartVm(Obrotro.Host.Sdk.HypervisorConnection connection, string vmPath, char[] password)
              {
                  return CallAndRetry<Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord>(() => conn.Proxy.StartVm(connection, vmPath, password));
              }


              public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord StopVm(Obrotro.Host.Sdk.HypervisorConnection connection, string vmPath, char[] password)
              {
                  return CallAndRetry<Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord>(() => conn.Proxy.StopVm(connection, vmPath, password));
              }


              public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord TestHostingUnitNameAvailable(out bool[] availability, string[] names)
              {
                  bool[] availabilityTemp = null;
                  Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord returnValue = CallAndRetry<Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord>(() => conn.Proxy.TestHostingUnitNameAvailable(out availabilityTemp, names));
                  availability = availabilityTemp;
                  return returnValue;
              }


              public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord TestHypervisorConnectionNameAvailable(out bool[] availability, string[] names)
              {
                  bool[] availabilityTemp = null;
                  Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord returnValue = CallAndRetry<Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord>(() => conn.Proxy.TestHypervisorConnectionNameAvailable(out availabilityTemp, names));
                  availability = availabilityTemp;
                  return returnValue;
              }


              public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord TestHypervisorConnection(out Obrotro.Host.Sdk.HypervisorConnectionTestResult[] testHyperConnectionResult, string HypervisorConnectionName, System.Guid HypervisorConnectionUid, Obrotro.Host.Sdk.AuthorizingEntity authorizingEntity)
              {
                  Obrotro.Host.Sdk.HypervisorConnectionTestResult[] testHyperConnectionResultTemp = null;
                  Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord returnValue = CallAndRetry<Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord>(() => conn.Proxy.TestHypervisorConnection(out testHyperConnectionResultTemp, HypervisorConnectionName, HypervisorConnectionUid, authorizingEntity));
                  testHyperConnectionResult = testHyperConnectionResultTemp;
                  return returnValue;
              }


              public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord GetHypervisorConnectionRegions(out Obrotro.Host.Sdk.HypervisorRegion[] regions, Obrotro.Host.Sdk.HypervisorConnection hypervisorConnection, char[] password)
              {
                  Obrotro.Host.Sdk.HypervisorRegion[] regionsTemp = null;
                  Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord returnValue = CallAndRetry<Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord>(() => conn.Proxy.GetHypervisorConnectionRegions(out regionsTemp, hypervisorConnection, password));
                  regions = regionsTemp;
                  return returnValue;
              }


              public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord GetHypervisorLocalizedStrings(out Obrotro.Host.Sdk.HypervisorString[] strings, Obrotro.Host.Sdk.HypervisorConnection hypervisorConnection, char[] password, string locale, string category, string lookupKey)
              {
                  Obrotro.Host.Sdk.HypervisorString[] stringsTemp = null;
                  Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord returnValue = CallAndRetry<Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord>(() => conn.Proxy.GetHypervisorLocalizedStrings(out stringsTemp, hypervisorConnection, password, locale, category, lookupKey));
                  strings = stringsTemp;
                  return returnValue;
              }


              public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord SetVolumeServiceConfigurationPackageUriByNameAndType(out Obrotro.Host.Sdk.VolumeServiceConfiguration updatedConfiguration, string volumeServiceConfigurationName, string connectionType, System.Uri volumeWorkerPackageUri)
              {
                  Obrotro.Host.Sdk.VolumeServiceConfiguration updatedConfigurationTemp = null;
                  Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord returnValue = CallAndRetry<Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord>(() => conn.Proxy.SetVolumeServiceConfigurationPackageUriByNameAndType(out updatedConfigurationTemp, volumeServiceConfigurationName, connectionType, volumeWorkerPackageUri));
                  updatedConfiguration = updatedConfigurationTemp;
                  return returnValue;
              }


              public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord SetVolumeServiceConfigurationTemplateIdByNameAndType(out Obrotro.Host.Sdk.VolumeServiceConfiguration updatedConfiguration, string volumeServiceConfigurationName, string connectionType, string regionName, string templateId)
              {
                  Obrotro.Host.Sdk.VolumeServiceConfiguration updatedConfigurationTemp = null;
                  Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord returnValue = CallAndRetry<Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord>(() => conn.Proxy.SetVolumeServiceConfigurationTemplateIdByNameAndType(out updatedConfigurationTemp, volumeServiceConfigurationName, connectionType, regionName, templateId));
                  updatedConfiguration = updatedConfigurationTemp;
                  return returnValue;
              }


              public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord NewSecurityGroup(out Obrotro.Host.Sdk.HypervisorSecurityGroupObject securityGroup, Obrotro.Host.Sdk.HypervisorConnection hypervisorConnection, string name, string description, string vpcId, System.Nullable<System.Guid> loggingId)
              {
                  Obrotro.Host.Sdk.HypervisorSecurityGroupObject securityGroupTemp = null;
                  Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord returnValue = CallAndRetry<Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord>(() => conn.Proxy.NewSecurityGroup(out securityGroupTemp, hypervisorConnection, name, description, vpcId, loggingId));
                  securityGroup = securityGroupTemp;
                  return returnValue;
              }


              public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord RemoveSecurityGroup(Obrotro.Host.Sdk.HypervisorConnection hypervisorConnection, string groupId, System.Nullable<System.Guid> loggingId)
              {
                  return CallAndRetry<Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord>(() => conn.Proxy.RemoveSecurityGroup(hypervisorConnection, groupId, loggingId));
              }


              public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord AuthorizeSecurityGroupIngress(Obrotro.Host.Sdk.HypervisorConnection hypervisorConnection, string groupId, Obrotro.Host.Sdk.HypervisorSecurityGroupRule rule, System.Nullable<System.Guid> loggingId)
              {
                  return CallAndRetry<Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord>(() => conn.Proxy.AuthorizeSecurityGroupIngress(hypervisorConnection, groupId, rule, loggingId));
              }


              public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord AuthorizeSecurityGroupEgress(Obrotro.Host.Sdk.HypervisorConnection hypervisorConnection, string groupId, Obrotro.Host.Sdk.HypervisorSecurityGroupRule rule, System.Nullable<System.Guid> loggingId)
              {
                  return CallAndRetry<Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord>(() => conn.Proxy.AuthorizeSecurityGroupEgress(hypervisorConnection, groupId, rule, loggingId));
              }


              public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord RevokeSecurityGroupIngress(Obrotro.Host.Sdk.HypervisorConnection hypervisorConnection, string groupId, Obrotro.Host.Sdk.HypervisorSecurityGroupRule rule, System.Nullable<System.Guid> loggingId)
              {
                  return CallAndRetry<Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord>(() => conn.Proxy.RevokeSecurityGroupIngress(hypervisorConnection, groupId, rule, loggingId));
              }


              public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord RevokeSecurityGroupEgress(Obrotro.Host.Sdk.HypervisorConnection hypervisorConnection, string groupId, Obrotro.Host.Sdk.HypervisorSecurityGroupRule rule, System.Nullable<System.Guid> loggingId)
              {
                  return CallAndRetry<Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord>(() => conn.Proxy.RevokeSecurityGroupEgress(hypervisorConnection, groupId, rule, loggingId));
              }


              public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord RegisterPvsSite(System.Guid siteId, string siteName, System.Guid farmId, string farmName, System.Guid resourceLocation)
              {
                  return CallAndRetry<Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord>(() => conn.Proxy.RegisterPvsSite(siteId, siteName, farmId, farmName, resourceLocation));
              }


              public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord UnregisterPvsSite(System.Guid siteId)
              {
                  return CallAndRetry<Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord>(() => conn.Proxy.UnregisterPvsSite(siteId));
              }


              public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord GetPvsDiskInfo(out Obrotro.Host.Sdk.PvsDiskInfo[] diskInfoList, System.Nullable<System.Guid> farmId, System.Nullable<System.Guid> siteId, System.Nullable<System.Guid> storeId, System.Nullable<System.Guid> diskLocatorId)
              {
                  Obrotro.Host.Sdk.PvsDiskInfo[] diskInfoListTemp = null;
                  Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord returnValue = CallAndRetry<Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord>(() => conn.Proxy.GetPvsDiskInfo(out diskInfoListTemp, farmId, siteId, storeId, diskLocatorId));
                  diskInfoList = diskInfoListTemp;
                  return returnValue;
              }


              public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord GetPvsStore(out Obrotro.Host.Sdk.PvsStore[] stores, System.Nullable<System.Guid> farmId, System.Nullable<System.Guid> siteId)
              {
                  Obrotro.Host.Sdk.PvsStore[] storesTemp = null;
                  Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord returnValue = CallAndRetry<Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord>(() => conn.Proxy.GetPvsStore(out storesTemp, farmId, siteId));
                  stores = storesTemp;
                  return returnValue;
              }


              public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord TestPvsCollectionNameAvailable(out bool isAvailable, System.Guid siteId, string collectionName)
              {
                  bool isAvailableTemp = false;
                  Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord returnValue = CallAndRetry<Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord>(() => conn.Proxy.TestPvsCollectionNameAvailable(out isAvailableTemp, siteId, collectionName));
                  isAvailable = isAvailableTemp;
                  return returnValue;
              }


              public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord RegisterPvsServer(out System.Guid cvadSiteId, out string publicKey, System.Guid siteId, string siteName, System.Guid farmId, string farmName, System.Guid serverId, string serverName, string serverAddress, string sslthumbprint)
              {
                  System.Guid cvadSiteIdTemp = new System.Guid();
                  string publicKeyTemp = null;
                  Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord returnValue = CallAndRetry<Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord>(() => conn.Proxy.RegisterPvsServer(out cvadSiteIdTemp, out publicKeyTemp, siteId, siteName, farmId, farmName, serverId, serverName, serverAddress, sslthumbprint));
                  cvadSiteId = cvadSiteIdTemp;
                  publicKey = publicKeyTemp;
                  return returnValue;
              }


              public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord UnregisterPvsServer(System.Guid serverId)
              {
                  return CallAndRetry<Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord>(() => conn.Proxy.UnregisterPvsServer(serverId));
              }


              public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord GetPublicKeyByPvsSiteId(out string publicKey, System.Guid siteId)
              {
                  string publicKeyTemp = null;
                  Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord returnValue = CallAndRetry<Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord>(() => conn.Proxy.GetPublicKeyByPvsSiteId(out publicKeyTemp, siteId));
                  publicKey = publicKeyTemp;
                  return returnValue;
              }


              public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord SetHypHostingUnitMetadata(out System.Collections.Generic.Dictionary<string, string> results, System.Guid[] objectIds, string objectName, System.Collections.Generic.Dictionary<string, string> properties, bool allowUpdate, System.Nullable<System.Guid> loggingId)
              {
                  System.Collections.Generic.Dictionary<string, string> resultsTemp = null;
                  Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord returnValue = CallAndRetry<Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord>(() => conn.Proxy.SetHypHostingUnitMetadata(out resultsTemp, objectIds, objectName, properties, allowUpdate, loggingId));
                  results = resultsTemp;
                  return returnValue;
              }


              public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord RemoveHypHostingUnitMetadata(System.Guid[] objectIds, string objectName, System.Collections.Generic.Dictionary<string, string> properties, System.Nullable<System.Guid> loggingId)
              {
                  return CallAndRetry<Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord>(() => conn.Proxy.RemoveHypHostingUnitMetadata(objectIds, objectName, properties, loggingId));
              }


              public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord SetHypHypervisorConnectionMetadata(out System.Collections.Generic.Dictionary<string, string> results, System.Guid[] objectIds, string objectName, System.Collections.Generic.Dictionary<string, string> properties, bool allowUpdate, System.Nullable<System.Guid> loggingId)
              {
                  System.Collections.Generic.Dictionary<string, string> resultsTemp = null;
                  Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord returnValue = CallAndRetry<Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord>(() => conn.Proxy.SetHypHypervisorConnectionMetadata(out resultsTemp, objectIds, objectName, properties, allowUpdate, loggingId));
                  results = resultsTemp;
                  return returnValue;
              }


              public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord RemoveHypHypervisorConnectionMetadata(System.Guid[] objectIds, string objectName, System.Collections.Generic.Dictionary<string, string> properties, System.Nullable<System.Guid> loggingId)
              {
                  return CallAndRetry<Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord>(() => conn.Proxy.RemoveHypHypervisorConnectionMetadata(objectIds, objectName, properties, loggingId));
              }


              public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord AddHypervisorConnectionScope(System.Guid[] ids, string[] names, string[] scopes)
              {
                  return CallAndRetry<Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord>(() => conn.Proxy.AddHypervisorConnectionScope(ids, names, scopes));
              }


              public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord RemoveHypervisorConnectionScope(System.Guid[] ids, string[] names, string[] scopes)
              {
                  return CallAndRetry<Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord>(() => conn.Proxy.RemoveHypervisorConnectionScope(ids, names, scopes));
              }


              public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord AddHypervisorConnectionScopeWithLogging(System.Guid[] ids, string[] names, string[] scopes, System.Nullable<System.Guid> loggingId)
              {
                  return CallAndRetry<Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord>(() => conn.Proxy.AddHypervisorConnectionScopeWithLogging(ids, names, scopes, loggingId));
              }


              public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord RemoveHypervisorConnectionScopeWithLogging(System.Guid[] ids, string[] names, string[] scopes, System.Nullable<System.Guid> loggingId)
              {
                  return CallAndRetry<Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord>(() => conn.Proxy.RemoveHypervisorConnectionScopeWithLogging(ids, names, scopes, loggingId));
              }

    }
}
