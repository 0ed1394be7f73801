/*
 * Runs each common cmdlets operation through an AdminConnection proxy with a second chance after
 * failure. Each public method captures local copies of its out parameters in an anonymous delegate
 * and hands that delegate to the private CallAndRetry. It then copies the captured values into the
 * caller's out parameters. The conn field and the customHeaders field are shared state. The
 * constructor obtains the connection and SetCustomHeaders records the headers. When a call fails
 * after the connection's own retry, CallAndRetry replaces conn with a refreshed connection,
 * reapplies the stored headers and makes one final attempt.
 */
namespace Obrotro.Fma.Sdk.CommonCmdlets
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.ServiceModel;
    using Obrotro.Fma.Sdk.Utilities.Logging;
    using Obrotro.Xaxd.Authentication.Interfaces;
    using Obrotro.Xaxd.Wcf.Client.Models;

    /// <summary>
    /// Client of the common cmdlets service: every call goes through the shared
    /// <see cref="AdminConnection{T}"/>, and a call that still fails after the connection's own retry is
    /// made once more on a refreshed connection.
    /// </summary>
    [DebuggerStepThrough]
    public class CommonCmdletsClient : ICommonCmdlets
    {
        /// <summary>
        /// Used here only as the log handed to RefreshWcf when the connection is rebuilt.
        /// </summary>
        private readonly IFmaLog log;
        /// <summary>
        /// Not readonly because CallAndRetry swaps it for the connection RefreshWcf returns. Every
        /// delegate reads this.conn.Proxy when it runs, not when it is created, so the final
        /// attempt after a refresh goes through the new proxy rather than the one that failed.
        /// </summary>
        private AdminConnection<ICommonCmdlets> conn;
        /// <summary>
        /// Null until SetCustomHeaders is called. It is kept so the same headers can be put back on
        /// a connection produced by a refresh.
        /// </summary>
        private IDictionary<string, string> customHeaders;

        /// <summary>
        /// Every connection argument is passed unchanged to the static GetAdminConnection factory.
        /// The log is also kept for the refresh path.
        /// </summary>
        public CommonCmdletsClient(string adminAddress, string endpointAddress, SdkBinding? adminBinding, CmdletAuthType authType, string bearerToken, string adminClientIP, string traceParent, string traceState, IFmaLog log, string virtualSiteId, IAuthenticationProfile authenticationProfile, SecurityMode? securityMode)
        {
            this.conn = AdminConnection<ICommonCmdlets>.GetAdminConnection(adminAddress, endpointAddress, adminBinding, authType, bearerToken, adminClientIP, traceParent, traceState, log, virtualSiteId, authenticationProfile, securityMode);
            this.log = log;
        }

        /// <summary>Extra SOAP headers sent with every call (namespace http://obrotro.poshsdk.namespace/).</summary>
        public void SetCustomHeaders(IDictionary<string, string> customHeaders)
        {
            // The field holds the caller's dictionary reference, so any later change the caller
            // makes to that dictionary is what a refresh reapplies.
            this.customHeaders = customHeaders;
            this.conn.SetCustomerHeaders(customHeaders);
        }

        /// <inheritdoc/>
        public ReturnRecord GetServiceStatus(out ServiceStatus status, out Dictionary<string, string> errorData)
        {
            // An anonymous method cannot capture out parameters, so the proxy writes into these
            // defaulted locals instead. The locals are copied to the real out parameters only
            // after CallAndRetry returns. If it throws, the caller's out parameters are never
            // assigned.
            ServiceStatus statusTemp = default(ServiceStatus);
            Dictionary<string, string> errorDataTemp = default(Dictionary<string, string>);
            // The delegate may run several times: within the connection's own retry and once more
            // after a refresh. Each run reassigns statusTemp and errorDataTemp, so the values
            // copied out come from the run that returned.
            ReturnRecord retVal = this.CallAndRetry(delegate() { return this.conn.Proxy.GetServiceStatus(out statusTemp, out errorDataTemp); });
            status = statusTemp;
            errorData = errorDataTemp;
            return retVal;
        }

        /// <inheritdoc/>
        public ReturnRecord SetServiceMetadata(out Dictionary<string, string> results, Guid[] objectIds, string objectName, Dictionary<string, string> properties, bool allowUpdate, Guid? loggingId)
        {
            Dictionary<string, string> resultsTemp = default(Dictionary<string, string>);
            // Like every write in this class, this request may be sent to the service again after
            // a failed attempt.
            ReturnRecord retVal = this.CallAndRetry(delegate() { return this.conn.Proxy.SetServiceMetadata(out resultsTemp, objectIds, objectName, properties, allowUpdate, loggingId); });
            results = resultsTemp;
            return retVal;
        }

        /// <inheritdoc/>
        public ReturnRecord RemoveServiceMetadata(Guid[] objectIds, string objectName, Dictionary<string, string> properties, Guid? loggingId)
        {
            // With no out parameters there is nothing to copy back, so the delegate's ReturnRecord
            // is returned directly.
            return this.CallAndRetry(delegate() { return this.conn.Proxy.RemoveServiceMetadata(objectIds, objectName, properties, loggingId); });
        }

        /// <inheritdoc/>
        public ReturnRecord GetDBVersionChangeScript(out string script, out bool needsExclusive, out bool canUndo, string databaseName, Version targetVersion, string dataStore, bool isAzureDatabase)
        {
            string scriptTemp = default(string);
            bool needsExclusiveTemp = default(bool);
            bool canUndoTemp = default(bool);
            // All three flags and the script come from the same successful run, so they are always
            // consistent with one another.
            ReturnRecord retVal = this.CallAndRetry(delegate() { return this.conn.Proxy.GetDBVersionChangeScript(out scriptTemp, out needsExclusiveTemp, out canUndoTemp, databaseName, targetVersion, dataStore, isAzureDatabase); });
            script = scriptTemp;
            needsExclusive = needsExclusiveTemp;
            canUndo = canUndoTemp;
            return retVal;
        }

        /// <inheritdoc/>
        public ReturnRecord GetPossibleDBVersions(out Version[] versions, bool includeCurrent, bool includeUpgrades, bool includeDowngrades, bool includeUnreachable, string dataStore)
        {
            Version[] versionsTemp = default(Version[]);
            ReturnRecord retVal = this.CallAndRetry(delegate() { return this.conn.Proxy.GetPossibleDBVersions(out versionsTemp, includeCurrent, includeUpgrades, includeDowngrades, includeUnreachable, dataStore); });
            versions = versionsTemp;
            return retVal;
        }

        /// <inheritdoc/>
        public ReturnRecord GetSchemas(out string schema, string databaseName, string serviceGroupName, string scriptType, bool localDatabase, string sid, string dataStore)
        {
            string schemaTemp = default(string);
            ReturnRecord retVal = this.CallAndRetry(delegate() { return this.conn.Proxy.GetSchemas(out schemaTemp, databaseName, serviceGroupName, scriptType, localDatabase, sid, dataStore); });
            schema = schemaTemp;
            return retVal;
        }

        /// <inheritdoc/>
        public ReturnRecord GetDBSchemaUsingConfiguration(out string schema, SchemaConfiguration schemaConfiguration)
        {
            string schemaTemp = default(string);
            ReturnRecord retVal = this.CallAndRetry(delegate() { return this.conn.Proxy.GetDBSchemaUsingConfiguration(out schemaTemp, schemaConfiguration); });
            schema = schemaTemp;
            return retVal;
        }

        /// <inheritdoc/>
        public ReturnRecord SetDBCredentials(string login, Byte[] password, string dataStore, Guid? loggingId)
        {
            // The password array is captured by reference, so every attempt sends the same bytes
            // the caller supplied.
            return this.CallAndRetry(delegate() { return this.conn.Proxy.SetDBCredentials(login, password, dataStore, loggingId); });
        }

        /// <inheritdoc/>
        public ReturnRecord GetDBConnection(out string connectionString, string dataStore)
        {
            string connectionStringTemp = default(string);
            // connectionStringTemp stays null if the call throws, but the out parameter is then
            // never reached.
            ReturnRecord retVal = this.CallAndRetry(delegate() { return this.conn.Proxy.GetDBConnection(out connectionStringTemp, dataStore); });
            connectionString = connectionStringTemp;
            return retVal;
        }

        /// <inheritdoc/>
        public ReturnRecord SetDBConnection(out ServiceStatus status, out Dictionary<string, string> errorData, string connectionString, string dataStore, bool force, Guid? loggingId)
        {
            ServiceStatus statusTemp = default(ServiceStatus);
            Dictionary<string, string> errorDataTemp = default(Dictionary<string, string>);
            ReturnRecord retVal = this.CallAndRetry(delegate() { return this.conn.Proxy.SetDBConnection(out statusTemp, out errorDataTemp, connectionString, dataStore, force, loggingId); });
            status = statusTemp;
            errorData = errorDataTemp;
            return retVal;
        }

        /// <inheritdoc/>
        public ReturnRecord TestDBConnection(out ServiceStatus status, out Dictionary<string, string> extraData, string connectionString, string dataStore, bool returnExtraDatabaseData, string login, Byte[] password)
        {
            ServiceStatus statusTemp = default(ServiceStatus);
            Dictionary<string, string> extraDataTemp = default(Dictionary<string, string>);
            // login and password are sent on every attempt, including the final one on a refreshed
            // connection.
            ReturnRecord retVal = this.CallAndRetry(delegate() { return this.conn.Proxy.TestDBConnection(out statusTemp, out extraDataTemp, connectionString, dataStore, returnExtraDatabaseData, login, password); });
            status = statusTemp;
            extraData = extraDataTemp;
            return retVal;
        }

        /// <inheritdoc/>
        public ReturnRecord GetServiceAddedCapability(out string[] capabilities)
        {
            string[] capabilitiesTemp = default(string[]);
            ReturnRecord retVal = this.CallAndRetry(delegate() { return this.conn.Proxy.GetServiceAddedCapability(out capabilitiesTemp); });
            capabilities = capabilitiesTemp;
            return retVal;
        }

        /// <inheritdoc/>
        public ReturnRecord GetDataStore(out DataStoreConfiguration[] dataStores)
        {
            DataStoreConfiguration[] dataStoresTemp = default(DataStoreConfiguration[]);
            // dataStoresTemp starts as null and holds whatever array the successful run produced.
            ReturnRecord retVal = this.CallAndRetry(delegate() { return this.conn.Proxy.GetDataStore(out dataStoresTemp); });
            dataStores = dataStoresTemp;
            return retVal;
        }

        /// <inheritdoc/>
        public ReturnRecord ResetDataStore(out ServiceStatus status, string dataStore, Guid? loggingId)
        {
            ServiceStatus statusTemp = default(ServiceStatus);
            // The dataStore name and loggingId are passed unchanged on every attempt.
            ReturnRecord retVal = this.CallAndRetry(delegate() { return this.conn.Proxy.ResetDataStore(out statusTemp, dataStore, loggingId); });
            status = statusTemp;
            return retVal;
        }

        /// <inheritdoc/>
        public ReturnRecord SetTaskMetadata(out Dictionary<string, string> results, Guid[] objectIds, string objectName, Dictionary<string, string> properties, bool allowUpdate, Guid? loggingId)
        {
            Dictionary<string, string> resultsTemp = default(Dictionary<string, string>);
            ReturnRecord retVal = this.CallAndRetry(delegate() { return this.conn.Proxy.SetTaskMetadata(out resultsTemp, objectIds, objectName, properties, allowUpdate, loggingId); });
            results = resultsTemp;
            return retVal;
        }

        /// <inheritdoc/>
        public ReturnRecord RemoveTaskMetadata(Guid[] objectIds, string objectName, Dictionary<string, string> properties, Guid? loggingId)
        {
            return this.CallAndRetry(delegate() { return this.conn.Proxy.RemoveTaskMetadata(objectIds, objectName, properties, loggingId); });
        }

        /// <inheritdoc/>
        public ReturnRecord GetWorkflowStatus(out bool isComplete, out bool wasSuccess, Guid task)
        {
            bool isCompleteTemp = default(bool);
            bool wasSuccessTemp = default(bool);
            // Both flags start false and are overwritten by each run. Before a successful return,
            // false means only that no value was received yet.
            ReturnRecord retVal = this.CallAndRetry(delegate() { return this.conn.Proxy.GetWorkflowStatus(out isCompleteTemp, out wasSuccessTemp, task); });
            isComplete = isCompleteTemp;
            wasSuccess = wasSuccessTemp;
            return retVal;
        }

        /// <inheritdoc/>
        public ReturnRecord StopWorkflow(Guid task, Guid? loggingId)
        {
            // StopWorkflow, ClearWorkflow and SwitchWorkflows pass their arguments straight
            // through, so a repeated attempt repeats the same request.
            return this.CallAndRetry(delegate() { return this.conn.Proxy.StopWorkflow(task, loggingId); });
        }

        /// <inheritdoc/>
        public ReturnRecord ClearWorkflow(Guid task, Guid? loggingId)
        {
            return this.CallAndRetry(delegate() { return this.conn.Proxy.ClearWorkflow(task, loggingId); });
        }

        /// <inheritdoc/>
        public ReturnRecord SwitchWorkflows(string host, Guid? loggingId)
        {
            return this.CallAndRetry(delegate() { return this.conn.Proxy.SwitchWorkflows(host, loggingId); });
        }

        /// <inheritdoc/>
        public ReturnRecord ResetServiceGroupMembership(ServiceInstance[] configInterServiceInstance, Guid? loggingId)
        {
            // The configInterServiceInstance array is passed by reference to each attempt.
            return this.CallAndRetry(delegate() { return this.conn.Proxy.ResetServiceGroupMembership(configInterServiceInstance, loggingId); });
        }

        /// <inheritdoc/>
        public ReturnRecord GetServiceInstances(out ServiceInstance[] serviceInstances)
        {
            ServiceInstance[] serviceInstancesTemp = default(ServiceInstance[]);
            // Same out-capture pattern as above, for a single array result.
            ReturnRecord retVal = this.CallAndRetry(delegate() { return this.conn.Proxy.GetServiceInstances(out serviceInstancesTemp); });
            serviceInstances = serviceInstancesTemp;
            return retVal;
        }

        /// <inheritdoc/>
        public ReturnRecord CommonGet(out int totalAvailableResultCount, out object[] records, string operationName, Dictionary<string,object> arguments, Dictionary<string,object> variables, string[] propertyList, int skip, int maximumResultCount, bool returnTotalAvailableResultCount)
        {
            int totalAvailableResultCountTemp = default(int);
            object[] recordsTemp = default(object[]);
            // skip, maximumResultCount and returnTotalAvailableResultCount are passed unchanged.
            // totalAvailableResultCountTemp keeps its default of 0 unless the proxy assigns it.
            ReturnRecord retVal = this.CallAndRetry(delegate() { return this.conn.Proxy.CommonGet(out totalAvailableResultCountTemp, out recordsTemp, operationName, arguments, variables, propertyList, skip, maximumResultCount, returnTotalAvailableResultCount); });
            totalAvailableResultCount = totalAvailableResultCountTemp;
            records = recordsTemp;
            return retVal;
        }

        /// <inheritdoc/>
        public ReturnRecord SetServiceConfigurationData(out ServiceConfigurationData result, string name, string value, Guid? loggingId)
        {
            ServiceConfigurationData resultTemp = default(ServiceConfigurationData);
            // resultTemp starts at the type's default and is replaced by the result of the run
            // that returned.
            ReturnRecord retVal = this.CallAndRetry(delegate() { return this.conn.Proxy.SetServiceConfigurationData(out resultTemp, name, value, loggingId); });
            result = resultTemp;
            return retVal;
        }

        /// <inheritdoc/>
        public ReturnRecord RemoveServiceConfigurationData(string name, Guid? loggingId)
        {
            // A name-only removal with no out value, returned directly like the other no-output
            // calls.
            return this.CallAndRetry(delegate() { return this.conn.Proxy.RemoveServiceConfigurationData(name, loggingId); });
        }

        /// <summary>
        /// Shared by every public method. Success on the first stage returns at once. Any failure
        /// leads to exactly one refresh and one last call.
        /// </summary>
        private TResult CallAndRetry<TResult>(Func<TResult> operation)
        {
            try
            {
                // The first stage, and however many attempts it makes, is decided entirely by the
                // connection's own CallAndRetry.
                return this.conn.CallAndRetry(operation);
            }
            catch
            {
                // The bare catch handles every exception type, not only communication errors. The
                // old connection and the log go to RefreshWcf, and its result replaces conn for
                // this and all later calls on this instance.
                this.conn = AdminConnection<ICommonCmdlets>.RefreshWcf(this.conn, this.log);
                // Headers are reapplied to the returned connection before the last attempt.
                // Without this step, the final call and every later call would go out without the
                // custom headers. When SetCustomHeaders was never called, the null field is
                // passed.
                this.conn.SetCustomerHeaders(this.customHeaders);
                // Call rather than CallAndRetry makes a single attempt, so a failure here
                // propagates to the caller. conn is left as the refreshed connection.
                return this.conn.Call(operation);
            }
        }
    }
}
