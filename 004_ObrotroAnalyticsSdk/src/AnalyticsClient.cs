using System;
using System.CodeDom.Compiler;
using System.ServiceModel;
using System.Collections.Generic;

using Obrotro.Fma.Sdk.Utilities.Logging;
using Obrotro.Xaxd.Authentication.Interfaces;
using Obrotro.Xaxd.Wcf.Client.Models;
using Obrotro.Fma.Sdk.CommonCmdlets;
using System.Runtime.Serialization;


namespace Obrotro.Analytics.Sdk
{

    [System.Diagnostics.DebuggerStepThrough]
    [GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [DataContract(Name = "Site", Namespace = "http://schemas.datacontract.org/2004/07/Obrotro.Analytics.DataModel")]
    public class Site
    {
        private string DataDefinitionVersionField;
        
        private bool? EnabledField;
        
        private string UniqueTokenField;
        
        [DataMember()]
        public string DataDefinitionVersion
        {
            get
            {
                return this.DataDefinitionVersionField;
            }
            set
            {
                this.DataDefinitionVersionField = value;
            }
        }
        
        [DataMember()]
        public bool? Enabled
        {
            get
            {
                return this.EnabledField;
            }
            set
            {
                this.EnabledField = value;
            }
        }
        
        [DataMember()]
        public string UniqueToken
        {
            get
            {
                return this.UniqueTokenField;
            }
            set
            {
                this.UniqueTokenField = value;
            }
        }
    }
}
namespace Obrotro.Analytics.Sdk
{
    [System.Diagnostics.DebuggerStepThrough]
    [GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class AnalyticsClient : IAnalytics
    {
        private AdminConnection<IAnalytics> conn;
        private IFmaLog log;
        private IDictionary<string, string> customHeaders;
        
        public void SetCustomHeaders(IDictionary<string, string> customHeaders)
        {
            this.customHeaders = customHeaders;
            conn.SetCustomerHeaders(customHeaders);
        }

        public AnalyticsClient(string adminAddress, string endpointAddress, SdkBinding? adminBinding, CmdletAuthType authType, string bearerToken, string adminClientIP, string traceParent, string traceState, IFmaLog log, string virtualSiteId, IAuthenticationProfile authenticationProfile, SecurityMode? securityMode)
        {
            conn = AdminConnection<IAnalytics>.GetAdminConnection(adminAddress, endpointAddress, adminBinding, authType, bearerToken, adminClientIP, traceParent, traceState, log, virtualSiteId, authenticationProfile, securityMode);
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
                conn = AdminConnection<IAnalytics>.RefreshWcf(conn, log);
                conn.SetCustomerHeaders(customHeaders);
                return conn.Call(operation);
            }
        }

        public ReturnRecord CommonGet(out int totalAvailableResultCount, out object[] records, string operationName, Dictionary<string, object> arguments, Dictionary<string, object> variables, string[] propertyList, int skip, int maximumResultCount, bool returnTotalAvailableResultCount)
        {
            var totalAvailableResultCountTemp = default(int);
            var recordsTemp = default(object[]);
            var retVal = CallAndRetry(() => conn.Proxy.CommonGet(out totalAvailableResultCountTemp, out recordsTemp, operationName, arguments, variables, propertyList, skip, maximumResultCount, returnTotalAvailableResultCount));
            totalAvailableResultCount = totalAvailableResultCountTemp;
            records = recordsTemp;

            return retVal;
        }
        
        public ReturnRecord GetDBVersionChangeScript(out string script, out bool needsExclusive, out bool canUndo, string databaseName, System.Version targetVersion, string dataStore, bool isAzureDatabase)
        {
            var scriptTemp = default(string);
            var needsExclusiveTemp = default(bool);
            var canUndoTemp = default(bool);
            var retVal = CallAndRetry(() => conn.Proxy.GetDBVersionChangeScript(out scriptTemp, out needsExclusiveTemp, out canUndoTemp, databaseName, targetVersion, dataStore, isAzureDatabase));
            script = scriptTemp;
            needsExclusive = needsExclusiveTemp;
            canUndo = canUndoTemp;

            return retVal;
        }
        
        public ReturnRecord GetPossibleDBVersions(out System.Version[] versions, bool includeCurrent, bool includeUpgrades, bool includeDowngrades, bool includeUnreachable, string dataStore)
        {
            var versionsTemp = default(System.Version[]);
            var retVal = CallAndRetry(() => conn.Proxy.GetPossibleDBVersions(out versionsTemp, includeCurrent, includeUpgrades, includeDowngrades, includeUnreachable, dataStore));
            versions = versionsTemp;

            return retVal;
        }
        
        public ReturnRecord GetSchemas(out string schema, string databaseName, string serviceGroupName, string scriptType, bool localDatabase, string sid, string dataStore)
        {
            var schemaTemp = default(string);
            var retVal = CallAndRetry(() => conn.Proxy.GetSchemas(out schemaTemp, databaseName, serviceGroupName, scriptType, localDatabase, sid, dataStore));
            schema = schemaTemp;

            return retVal;
        }
        
        public ReturnRecord GetDBSchemaUsingConfiguration(out string schema, Obrotro.Fma.Sdk.CommonCmdlets.SchemaConfiguration schemaConfiguration)
        {
            var schemaTemp = default(string);
            var retVal = CallAndRetry(() => conn.Proxy.GetDBSchemaUsingConfiguration(out schemaTemp, schemaConfiguration));
            schema = schemaTemp;

            return retVal;
        }
        
        public ReturnRecord SetDBCredentials(string login, byte[] password, string dataStore, Nullable<Guid> loggingId)
        {
            return CallAndRetry(() => conn.Proxy.SetDBCredentials(login, password, dataStore, loggingId));
        }
        
        public ReturnRecord GetDBConnection(out string connectionString, string dataStore)
        {
            var connectionStringTemp = default(string);
            var retVal = CallAndRetry(() => conn.Proxy.GetDBConnection(out connectionStringTemp, dataStore));
            connectionString = connectionStringTemp;

            return retVal;
        }
        
        public ReturnRecord SetDBConnection(out Obrotro.Fma.Sdk.CommonCmdlets.ServiceStatus status, out System.Collections.Generic.Dictionary<string, string> errorData, string connectionString, string dataStore, bool force, Nullable<Guid> loggingId)
        {
            var statusTemp = default(Obrotro.Fma.Sdk.CommonCmdlets.ServiceStatus);
            var errorDataTemp = default(System.Collections.Generic.Dictionary<string, string>);
            var retVal = CallAndRetry(() => conn.Proxy.SetDBConnection(out statusTemp, out errorDataTemp, connectionString, dataStore, force, loggingId));
            status = statusTemp;
            errorData = errorDataTemp;

            return retVal;
        }
        
        public ReturnRecord TestDBConnection(out Obrotro.Fma.Sdk.CommonCmdlets.ServiceStatus status, out System.Collections.Generic.Dictionary<string, string> extraData, string connectionString, string dataStore, bool returnExtraDatabaseData, string login, byte[] password)
        {
            var statusTemp = default(Obrotro.Fma.Sdk.CommonCmdlets.ServiceStatus);
            var extraDataTemp = default(System.Collections.Generic.Dictionary<string, string>);
            var retVal = CallAndRetry(() => conn.Proxy.TestDBConnection(out statusTemp, out extraDataTemp, connectionString, dataStore, returnExtraDatabaseData, login, password));
            status = statusTemp;
            extraData = extraDataTemp;

            return retVal;
        }
        
        public ReturnRecord GetServiceAddedCapability(out string[] capabilities)
        {
            var capabilitiesTemp = default(string[]);
            var retVal = CallAndRetry(() => conn.Proxy.GetServiceAddedCapability(out capabilitiesTemp));
            capabilities = capabilitiesTemp;

            return retVal;
        }
        
        public ReturnRecord GetServiceStatus(out Obrotro.Fma.Sdk.CommonCmdlets.ServiceStatus status, out System.Collections.Generic.Dictionary<string, string> errorData)
        {
            var statusTemp = default(Obrotro.Fma.Sdk.CommonCmdlets.ServiceStatus);
            var errorDataTemp = default(System.Collections.Generic.Dictionary<string, string>);
            var retVal = CallAndRetry(() => conn.Proxy.GetServiceStatus(out statusTemp, out errorDataTemp));
            status = statusTemp;
            errorData = errorDataTemp;

            return retVal;
        }
        
        public ReturnRecord SetServiceMetadata(out System.Collections.Generic.Dictionary<string, string> results, System.Guid[] objectIds, string objectName, System.Collections.Generic.Dictionary<string, string> properties, bool allowUpdate, Nullable<Guid> loggingId)
        {
            var resultsTemp = default(System.Collections.Generic.Dictionary<string, string>);
            var retVal = CallAndRetry(() => conn.Proxy.SetServiceMetadata(out resultsTemp, objectIds, objectName, properties, allowUpdate, loggingId));
            results = resultsTemp;

            return retVal;
        }
        
        public ReturnRecord RemoveServiceMetadata(System.Guid[] objectIds, string objectName, System.Collections.Generic.Dictionary<string, string> properties, Nullable<Guid> loggingId)
        {
            return CallAndRetry(() => conn.Proxy.RemoveServiceMetadata(objectIds, objectName, properties, loggingId));
        }
        
        public ReturnRecord ResetServiceGroupMembership(Obrotro.Fma.Sdk.CommonCmdlets.ServiceInstance[] configInterServiceInstance, Nullable<Guid> loggingId)
        {
            return CallAndRetry(() => conn.Proxy.ResetServiceGroupMembership(configInterServiceInstance, loggingId));
        }
        
        public ReturnRecord GetServiceInstances(out Obrotro.Fma.Sdk.CommonCmdlets.ServiceInstance[] serviceInstances)
        {
            var serviceInstancesTemp = default(Obrotro.Fma.Sdk.CommonCmdlets.ServiceInstance[]);
            var retVal = CallAndRetry(() => conn.Proxy.GetServiceInstances(out serviceInstancesTemp));
            serviceInstances = serviceInstancesTemp;

            return retVal;
        }
        
        public ReturnRecord ResetEnabledFeatures()
        {
            return CallAndRetry(() => conn.Proxy.ResetEnabledFeatures());
        }

        public ReturnRecord GetSite(out Site site, bool withDataDefinitionVersion)
        {
            var siteTemp = default(Site);
            var retVal = CallAndRetry(() => conn.Proxy.GetSite(out siteTemp, withDataDefinitionVersion));
            site = siteTemp;

            return retVal;
        }

        public ReturnRecord SetSite(Guid? loggingId, Site site)
        {
            return CallAndRetry(() => conn.Proxy.SetSite(loggingId, site));
        }

        public ReturnRecord ImportDataDefinition(Guid? loggingId, string dataDefinition)
        {
            return CallAndRetry(() => conn.Proxy.ImportDataDefinition(loggingId, dataDefinition));
        }
    }
}
