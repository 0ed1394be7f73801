namespace Obrotro.ConfigurationLogging.Sdk
{
    using Obrotro.Fma.Sdk.CommonCmdlets;
    using Obrotro.Fma.Sdk.Utilities.Logging;
    using Obrotro.Xaxd.Authentication.Interfaces;
    using Obrotro.Xaxd.Wcf.Client.Models;
    using System;
    using System.CodeDom.Compiler;
    using System.Collections.Generic;
    using System.ServiceModel;
    using System.Runtime.Serialization;
    
    
    /// <summary>
    /// Resolvable data
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="Resolvable", Namespace="http://schemas.datacontract.org/2004/07/Obrotro.ConfigurationLogging.Definition" +
        "s")]
    public class Resolvable
    {
        
        private string AssociatedValueField;
        
        private ResolvableType TypeField;
        
        private string ValueField;
        
        /// <summary>
        /// Associated value data
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string AssociatedValue
        {
            get
            {
                return this.AssociatedValueField;
            }
            set
            {
                this.AssociatedValueField = value;
            }
        }
        
        /// <summary>
        /// Type of resolvable
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public ResolvableType Type
        {
            get
            {
                return this.TypeField;
            }
            set
            {
                this.TypeField = value;
            }
        }
        
        /// <summary>
        /// Actual value data
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Value
        {
            get
            {
                return this.ValueField;
            }
            set
            {
                this.ValueField = value;
            }
        }
    }

    /// <summary>
    /// Site Details
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="Site", Namespace="http://schemas.datacontract.org/2004/07/Obrotro.ConfigurationLogging.Definition" +
        "s")]
    public class Site
    {
        
        private int LoggingDBPurgeDurationDaysField;
        
        private string LoggingLocaleField;
        
        private string LoggingStateField;
        
        private System.Collections.Generic.Dictionary<string, string> MetadataMapField;
        
        /// <summary>
        /// Default duration to be used while purging database.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int LoggingDBPurgeDurationDays
        {
            get
            {
                return this.LoggingDBPurgeDurationDaysField;
            }
            set
            {
                this.LoggingDBPurgeDurationDaysField = value;
            }
        }
        
        /// <summary>
        /// Geographical Locale
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string LoggingLocale
        {
            get
            {
                return this.LoggingLocaleField;
            }
            set
            {
                this.LoggingLocaleField = value;
            }
        }
        
        /// <summary>
        /// The Logging status.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string LoggingState
        {
            get
            {
                return this.LoggingStateField;
            }
            set
            {
                this.LoggingStateField = value;
            }
        }
        
        /// <summary>
        /// Public metadata for Site.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.Generic.Dictionary<string, string> MetadataMap
        {
            get
            {
                return this.MetadataMapField;
            }
            set
            {
                this.MetadataMapField = value;
            }
        }
    }

    /// <summary>
    /// Provides a mechanism to make method calls with a simplified set of parameters.
    /// That is, developers don't need to maintain a large set of method parameters with simliar parameter sets, 
    /// as would be required if ConfigurationLoggingServiceClient only exposed the service methods and service types.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class ConfigurationLoggingServiceClient : IConfigurationLoggingService
    {
        private AdminConnection<IConfigurationLoggingService> conn;
        
        private IFmaLog log;
        
        private IDictionary<string, string> customHeaders;
        
        /// <summary>
        /// Sets the custom headers sent with each service call.
        /// </summary>
        /// <param name="customHeaders">custom header</param>
        public void SetCustomHeaders(IDictionary<string, string> customHeaders)
        {
            this.customHeaders = customHeaders;
            this.conn.SetCustomerHeaders(customHeaders);
        }

        /// <summary>
        /// Implementation of Obrotro.ConfigurationLogging.Sdk
        /// </summary>
        /// <param name="adminAddress">Fully qualified uniform naming convention uri used by runspace creator</param>
        /// <param name="endpointAddress">Service end point address</param>
        /// <param name="adminBinding">Type of binding used to create admin endpoint</param>
        /// <param name="authType">Authentication type for WCF channel</param>
        /// <param name="bearerToken">JWT token for WCF authentication</param>
        /// <param name="adminClientIP">Originating Machine's IP address</param>
        /// <param name="traceParent">W3C TraceParent value.</param>
        /// <param name="traceState">W3C TraceState value.</param>
        /// <param name="log">Log instance for logging</param>
        /// <param name="virtualSiteId">Virtual site identifier</param>
        /// <param name="authenticationProfile">Authentication Profile to use for Certificate based authentication</param>
        /// <param name="securityMode">Security mode to be used for admin connection</param>
        public ConfigurationLoggingServiceClient(
            string adminAddress, 
            string endpointAddress, 
            Nullable<SdkBinding> adminBinding, 
            CmdletAuthType authType, 
            string bearerToken, 
            string adminClientIP, 
            string traceParent, 
            string traceState, 
            Obrotro.Fma.Sdk.Utilities.Logging.IFmaLog log,
            string virtualSiteId,
            IAuthenticationProfile authenticationProfile,
            Nullable<SecurityMode> securityMode)
        {
            this.conn = AdminConnection<IConfigurationLoggingService>.GetAdminConnection(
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

        /// <summary>
        /// Wrapper to call a service method.
        /// </summary>
        /// <typeparam name="TResult">Return type.</typeparam>
        /// <param name="operation">Delegate of the service operation.</param>
        /// <returns>Service call result.</returns>
        private TResult CallAndRetry<TResult>(Func<TResult> operation)
        {
            try
            {
                return this.conn.CallAndRetry<TResult>(operation);
            }
            catch
            {
                this.conn = AdminConnection<IConfigurationLoggingService>.RefreshWcf(this.conn, this.log);
                this.conn.SetCustomerHeaders(this.customHeaders);
                return this.conn.Call<TResult>(operation);
            }
        }

        /// <summary>
        /// Provides a mechanism to get ConfigurationLoggingService objects.
        /// </summary>
        /// <param name="totalAvailableResultCount">Returns the total count of available items.</param>
        /// <param name="records">Returns the list of retrieved records.</param>
        /// <param name="operationName">Name of operation.</param>
        /// <param name="arguments">Hashtable containing operation arguments.</param>
        /// <param name="variables">hash table containing variables.</param>
        /// <param name="propertyList">Returns only the specified properties in the output record(s).</param>
        /// <param name="skip">Number of items to be skipped in the final result.</param>
        /// <param name="maximumResultCount">Maximum number of result items to be returned.</param>
        /// <param name="returnTotalAvailableResultCount">Return Total count of available result items matching the filter(s).</param>
        public ReturnRecord CommonGet(out int totalAvailableResultCount, out object[] records, string operationName, System.Collections.Generic.Dictionary<string, object> arguments, System.Collections.Generic.Dictionary<string, object> variables, string[] propertyList, int skip, int maximumResultCount, bool returnTotalAvailableResultCount)
        {
            int totalAvailableResultCountTemp = default(int);
            object[] recordsTemp = default(object[]);
            ReturnRecord ret = this.CallAndRetry<ReturnRecord>(() => { return conn.Proxy.CommonGet(out totalAvailableResultCountTemp, out recordsTemp, operationName, arguments, variables, propertyList, skip, maximumResultCount, returnTotalAvailableResultCount); });
            totalAvailableResultCount = totalAvailableResultCountTemp;
            records = recordsTemp;
            return ret;
        }

        /// <summary>
        /// Provides a mechanism to get ConfigurationLoggingService version change script.
        /// </summary>
        /// <param name="script">The script to upgrade database.</param>
        /// <param name="needsExclusive">Returns whether exclusive access is needed.</param>
        /// <param name="canUndo">can it be undone.</param>
        /// <param name="databaseName">name of the database.</param>
        /// <param name="targetVersion">The version of database.</param>
        /// <param name="dataStore">datastore used.</param>
        /// <param name="isAzureDatabase">true or false.</param>
        public ReturnRecord GetDBVersionChangeScript(out string script, out bool needsExclusive, out bool canUndo, string databaseName, System.Version targetVersion, string dataStore, bool isAzureDatabase)
        {
            string scriptTemp = default(string);
            bool needsExclusiveTemp = default(bool);
            bool canUndoTemp = default(bool);
            ReturnRecord ret = this.CallAndRetry<ReturnRecord>(() => { return conn.Proxy.GetDBVersionChangeScript(out scriptTemp, out needsExclusiveTemp, out canUndoTemp, databaseName, targetVersion, dataStore, isAzureDatabase); });
            script = scriptTemp;
            needsExclusive = needsExclusiveTemp;
            canUndo = canUndoTemp;
            return ret;
        }

        /// <summary>
        /// Provides a mechanism to get possible database versions available.
        /// </summary>
        /// <param name="versions">The version of database.</param>
        /// <param name="includeCurrent">current version.</param>
        /// <param name="includeUpgrades">upgrade version.</param>
        /// <param name="includeDowngrades">schema change version.</param>
        /// <param name="includeUnreachable">unreachable version.</param>
        /// <param name="dataStore">Datastore used.</param>
        public ReturnRecord GetPossibleDBVersions(out System.Version[] versions, bool includeCurrent, bool includeUpgrades, bool includeDowngrades, bool includeUnreachable, string dataStore)
        {
            System.Version[] versionsTemp = default(System.Version[]);
            ReturnRecord ret = this.CallAndRetry<ReturnRecord>(() => { return conn.Proxy.GetPossibleDBVersions(out versionsTemp, includeCurrent, includeUpgrades, includeDowngrades, includeUnreachable, dataStore); });
            versions = versionsTemp;
            return ret;
        }

        /// <summary>
        /// Provides a mechanism to generate script using database name and schema type.
        /// </summary>
        /// <param name="schema">schema scripts.</param>
        /// <param name="databaseName">The name of the db.</param>
        /// <param name="serviceGroupName">Service group name.</param>
        /// <param name="scriptType">type of script.</param>
        /// <param name="localDatabase">local database used.</param>
        /// <param name="sid">service identification number.</param>
        /// <param name="dataStore">datastore used.</param>
        public ReturnRecord GetSchemas(out string schema, string databaseName, string serviceGroupName, string scriptType, bool localDatabase, string sid, string dataStore)
        {
            string schemaTemp = default(string);
            ReturnRecord ret = this.CallAndRetry<ReturnRecord>(() => { return conn.Proxy.GetSchemas(out schemaTemp, databaseName, serviceGroupName, scriptType, localDatabase, sid, dataStore); });
            schema = schemaTemp;
            return ret;
        }

        /// <summary>
        /// Provides a mechanism to generate script using DB Configuration.
        /// </summary>
        /// <param name="schema">schema scripts.</param>
        /// <param name="schemaConfiguration">The DB Configuartion Object.</param>
        public ReturnRecord GetDBSchemaUsingConfiguration(out string schema, SchemaConfiguration schemaConfiguration)
        {
            string schemaTemp = default(string);
            ReturnRecord ret = this.CallAndRetry<ReturnRecord>(() => { return conn.Proxy.GetDBSchemaUsingConfiguration(out schemaTemp, schemaConfiguration); });
            schema = schemaTemp;
            return ret;
        }

        /// <summary>
        /// Provides a mechanism to set database credentials.
        /// </summary>
        /// <param name="login">login of database.</param>
        /// <param name="password">password of database.</param>
        /// <param name="dataStore">datastore used.</param>
        /// <param name="loggingId">id of the database.</param>
        public ReturnRecord SetDBCredentials(string login, byte[] password, string dataStore, Nullable<Guid> loggingId)
        {
            return this.CallAndRetry<ReturnRecord>(() => { return conn.Proxy.SetDBCredentials(login, password, dataStore, loggingId); });
        }

        /// <summary>
        /// Provides a mechanism to get the database connection string.
        /// </summary>
        /// <param name="connectionString">string used to connect to database.</param>
        /// <param name="dataStore">datastore used.</param>
        public ReturnRecord GetDBConnection(out string connectionString, string dataStore)
        {
            string connectionStringTemp = default(string);
            ReturnRecord ret = this.CallAndRetry<ReturnRecord>(() => { return conn.Proxy.GetDBConnection(out connectionStringTemp, dataStore); });
            connectionString = connectionStringTemp;
            return ret;
        }

        /// <summary>
        /// Provides a mechanism to set the database connection.
        /// </summary>
        /// <param name="status">status of the db.</param>
        /// <param name="errorData">the error message.</param>
        /// <param name="connectionString">used to connect to database.</param>
        /// <param name="dataStore">datastore used.</param>
        /// <param name="force">force connection to be set.</param>
        /// <param name="loggingId">id of the database.</param>
        public ReturnRecord SetDBConnection(out ServiceStatus status, out System.Collections.Generic.Dictionary<string, string> errorData, string connectionString, string dataStore, bool force, Nullable<Guid> loggingId)
        {
            ServiceStatus statusTemp = default(ServiceStatus);
            System.Collections.Generic.Dictionary<string, string> errorDataTemp = default(System.Collections.Generic.Dictionary<string, string>);
            ReturnRecord ret = this.CallAndRetry<ReturnRecord>(() => { return conn.Proxy.SetDBConnection(out statusTemp, out errorDataTemp, connectionString, dataStore, force, loggingId); });
            status = statusTemp;
            errorData = errorDataTemp;
            return ret;
        }

        /// <summary>
        /// Provides a mechanism to test the database connection.
        /// </summary>
        /// <param name="status">status of the db.</param>
        /// <param name="extraData">empty or contains the database details.</param>
        /// <param name="connectionString">used to connect to database.</param>
        /// <param name="dataStore">datastore used.</param>
        /// <param name="returnExtraDatabaseData">true or false.</param>
        /// <param name="login">login of the database.</param>
        /// <param name="password">password of the database.</param>
        public ReturnRecord TestDBConnection(out ServiceStatus status, out System.Collections.Generic.Dictionary<string, string> extraData, string connectionString, string dataStore, bool returnExtraDatabaseData, string login, byte[] password)
        {
            ServiceStatus statusTemp = default(ServiceStatus);
            System.Collections.Generic.Dictionary<string, string> extraDataTemp = default(System.Collections.Generic.Dictionary<string, string>);
            ReturnRecord ret = this.CallAndRetry<ReturnRecord>(() => { return conn.Proxy.TestDBConnection(out statusTemp, out extraDataTemp, connectionString, dataStore, returnExtraDatabaseData, login, password); });
            status = statusTemp;
            extraData = extraDataTemp;
            return ret;
        }

        /// <summary>
        /// Provides a mechanism to get all the capabilities.
        /// </summary>
        /// <param name="capabilities">the capabilities added.</param>
        public ReturnRecord GetServiceAddedCapability(out string[] capabilities)
        {
            string[] capabilitiesTemp = default(string[]);
            ReturnRecord ret = this.CallAndRetry<ReturnRecord>(() => { return conn.Proxy.GetServiceAddedCapability(out capabilitiesTemp); });
            capabilities = capabilitiesTemp;
            return ret;
        }

        /// <summary>
        /// Provides a mechanism to get the Service status.
        /// </summary>
        /// <param name="status">status of the database.</param>
        /// <param name="errorData">error message retrieved.</param>
        public ReturnRecord GetServiceStatus(out ServiceStatus status, out System.Collections.Generic.Dictionary<string, string> errorData)
        {
            ServiceStatus statusTemp = default(ServiceStatus);
            System.Collections.Generic.Dictionary<string, string> errorDataTemp = default(System.Collections.Generic.Dictionary<string, string>);
            ReturnRecord ret = this.CallAndRetry<ReturnRecord>(() => { return conn.Proxy.GetServiceStatus(out statusTemp, out errorDataTemp); });
            status = statusTemp;
            errorData = errorDataTemp;
            return ret;
        }

        /// <summary>
        /// Provides a mechanism to set the metadata.
        /// </summary>
        /// <param name="results">result returned.</param>
        /// <param name="objectIds">ids of metadata.</param>
        /// <param name="objectName">metadata name.</param>
        /// <param name="properties">the properties of metadata.</param>
        /// <param name="allowUpdate">can be updated or not.</param>
        /// <param name="loggingId">id of logging.</param>
        public ReturnRecord SetServiceMetadata(out System.Collections.Generic.Dictionary<string, string> results, System.Guid[] objectIds, string objectName, System.Collections.Generic.Dictionary<string, string> properties, bool allowUpdate, Nullable<Guid> loggingId)
        {
            System.Collections.Generic.Dictionary<string, string> resultsTemp = default(System.Collections.Generic.Dictionary<string, string>);
            ReturnRecord ret = this.CallAndRetry<ReturnRecord>(() => { return conn.Proxy.SetServiceMetadata(out resultsTemp, objectIds, objectName, properties, allowUpdate, loggingId); });
            results = resultsTemp;
            return ret;
        }

        /// <summary>
        /// Provides a mechanism to Remove the metadata.
        /// </summary>
        /// <param name="objectIds">the ids of metadata.</param>
        /// <param name="objectName">the name of metadata.</param>
        /// <param name="properties">the properties of metadata.</param>
        /// <param name="loggingId">id of logging.</param>
        public ReturnRecord RemoveServiceMetadata(System.Guid[] objectIds, string objectName, System.Collections.Generic.Dictionary<string, string> properties, Nullable<Guid> loggingId)
        {
            return this.CallAndRetry<ReturnRecord>(() => { return conn.Proxy.RemoveServiceMetadata(objectIds, objectName, properties, loggingId); });
        }

        /// <summary>
        /// Provides a mechanism to get the data store.
        /// </summary>
        /// <param name="dataStores">dataStore used.</param>
        public ReturnRecord GetDataStore(out DataStoreConfiguration[] dataStores)
        {
            DataStoreConfiguration[] dataStoresTemp = default(DataStoreConfiguration[]);
            ReturnRecord ret = this.CallAndRetry<ReturnRecord>(() => { return conn.Proxy.GetDataStore(out dataStoresTemp); });
            dataStores = dataStoresTemp;
            return ret;
        }

        /// <summary>
        /// Provides a mechanism to reset the data store.
        /// </summary>
        /// <param name="status">status of the service.</param>
        /// <param name="dataStore">datastore used.</param>
        /// <param name="loggingId">id of the dataStore.</param>
        public ReturnRecord ResetDataStore(out ServiceStatus status, string dataStore, Nullable<Guid> loggingId)
        {
            ServiceStatus statusTemp = default(ServiceStatus);
            ReturnRecord ret = this.CallAndRetry<ReturnRecord>(() => { return conn.Proxy.ResetDataStore(out statusTemp, dataStore, loggingId); });
            status = statusTemp;
            return ret;
        }

        /// <summary>
        /// Provides a mechanism to reset service group membership.
        /// </summary>
        /// <param name="configInterServiceInstance">service instances of the group.</param>
        /// <param name="loggingId">id of the logging.</param>
        public ReturnRecord ResetServiceGroupMembership(ServiceInstance[] configInterServiceInstance, Nullable<Guid> loggingId)
        {
            return this.CallAndRetry<ReturnRecord>(() => { return conn.Proxy.ResetServiceGroupMembership(configInterServiceInstance, loggingId); });
        }

        /// <summary>
        /// Provides a mechanism to get a service instance.
        /// </summary>
        /// <param name="serviceInstances">The service Instance.</param>
        public ReturnRecord GetServiceInstances(out ServiceInstance[] serviceInstances)
        {
            ServiceInstance[] serviceInstancesTemp = default(ServiceInstance[]);
            ReturnRecord ret = this.CallAndRetry<ReturnRecord>(() => { return conn.Proxy.GetServiceInstances(out serviceInstancesTemp); });
            serviceInstances = serviceInstancesTemp;
            return ret;
        }

        /// <summary>
        /// Provides a mechanism to reset enabled features.
        /// </summary>
        public ReturnRecord ResetEnabledFeatures()
        {
            return this.CallAndRetry<ReturnRecord>(() => { return conn.Proxy.ResetEnabledFeatures(); });
        }

        /// <summary>
        /// Gets Report Data for generic report generation.
        /// </summary>
        /// <param name="operations">High Level Operations.</param>
        /// <param name="batchEndId">Operation End Id.</param>
        /// <param name="startDateRange">Operation start date filter.</param>
        /// <param name="endDateRange">Operation end date filter.</param>
        /// <param name="batchSize">Filter for batch Size.</param>
        /// <param name="batchStartId">Filter for Batch Start Id.</param>
        public ReturnRecord GetReportData(out HighLevelOperation[] operations, out int batchEndId, System.DateTime startDateRange, System.DateTime endDateRange, int batchSize, int batchStartId)
        {
            HighLevelOperation[] operationsTemp = default(HighLevelOperation[]);
            int batchEndIdTemp = default(int);
            ReturnRecord ret = this.CallAndRetry<ReturnRecord>(() => { return conn.Proxy.GetReportData(out operationsTemp, out batchEndIdTemp, startDateRange, endDateRange, batchSize, batchStartId); });
            operations = operationsTemp;
            batchEndId = batchEndIdTemp;
            return ret;
        }

        /// <summary>
        /// Provides a mechanism to Get Log Summary with Operation Count for specified Intervals for high level Operations.
        /// </summary>
        /// <param name="logSummary">Log Summary with Operation Count.</param>
        /// <param name="startDateRange">Operation start date filter.</param>
        /// <param name="endDateRange">Operation end date filter.</param>
        /// <param name="intervalSeconds">Time interval for which Operation count should be fetched.</param>
        /// <param name="operationType">Filter for operation type.</param>
        /// <param name="getLowLevelOperations">Filter to include low level operations.</param>
        /// <param name="includeIncomplete">Include incomplete operations.</param>
        public ReturnRecord GetLogSummary(out System.Collections.Generic.Dictionary<System.DateTime, int> logSummary, System.DateTime startDateRange, System.DateTime endDateRange, long intervalSeconds, Nullable<OperationType> operationType, bool getLowLevelOperations, bool includeIncomplete)
        {
            System.Collections.Generic.Dictionary<System.DateTime, int> logSummaryTemp = default(System.Collections.Generic.Dictionary<System.DateTime, int>);
            ReturnRecord ret = this.CallAndRetry<ReturnRecord>(() => { return conn.Proxy.GetLogSummary(out logSummaryTemp, startDateRange, endDateRange, intervalSeconds, operationType, getLowLevelOperations, includeIncomplete); });
            logSummary = logSummaryTemp;
            return ret;
        }

        /// <summary>
        /// Provides a mechanism to get the Logging Site.
        /// </summary>
        /// <param name="site">Retrieved Logging Site</param>
        public ReturnRecord GetSite(out Site site)
        {
            Site siteTemp = default(Site);
            ReturnRecord ret = this.CallAndRetry<ReturnRecord>(() => { return conn.Proxy.GetSite(out siteTemp); });
            site = siteTemp;
            return ret;
        }

        /// <summary>
        /// Provides a mechanism to Update the Logging Site.
        /// </summary>
        /// <param name="locale">Geographical Locale</param>
        /// <param name="state">The Logging status.</param>
        /// <param name="loggingDBPurgeDurationDays">Default duration to be used while purging database.</param>
        /// <param name="highLevelOperationUid">Related high level operation id.</param>
        public ReturnRecord SetSite(string locale, string state, int loggingDBPurgeDurationDays, Nullable<Guid> highLevelOperationUid)
        {
            return this.CallAndRetry<ReturnRecord>(() => { return conn.Proxy.SetSite(locale, state, loggingDBPurgeDurationDays, highLevelOperationUid); });
        }

        /// <summary>
        /// Provides a mechanism to start Logging for Low Level Operation.
        /// </summary>
        /// <param name="connectionString">The Connection String</param>
        /// <param name="lowLevelOperation">Low Level Operation.</param>
        /// <param name="parameters">Miscellaneous Parameters.</param>
        /// <param name="loggingId">World wide unique operation identifier.</param>
        public ReturnRecord StartLoggingAndAuthorizeLogDeletion(out string connectionString, out LowLevelOperation lowLevelOperation, System.Collections.Generic.Dictionary<string, string> parameters, string loggingId)
        {
            string connectionStringTemp = default(string);
            LowLevelOperation lowLevelOperationTemp = default(LowLevelOperation);
            ReturnRecord ret = this.CallAndRetry<ReturnRecord>(() => { return conn.Proxy.StartLoggingAndAuthorizeLogDeletion(out connectionStringTemp, out lowLevelOperationTemp, parameters, loggingId); });
            connectionString = connectionStringTemp;
            lowLevelOperation = lowLevelOperationTemp;
            return ret;
        }

        /// <summary>
        /// Provides a mechanism to Stop Logging for Low Level Operation.
        /// </summary>
        /// <param name="lowLevelOperationId">Unique Low Level Operation Identifier.</param>
        /// <param name="succeeded">Determines whether the operation was successful (true) or failed (false).</param>
        public ReturnRecord StopLoggingLogDeletion(string lowLevelOperationId, bool succeeded)
        {
            return this.CallAndRetry<ReturnRecord>(() => { return conn.Proxy.StopLoggingLogDeletion(lowLevelOperationId, succeeded); });
        }

        /// <summary>
        /// Provides a mechanism to Start the High Level Operation.
        /// </summary>
        /// <param name="highLevelOperation">High Level Operation.</param>
        /// <param name="text">Full description of the High Level Operation.</param>
        /// <param name="source">What services or groups started the operation.</param>
        /// <param name="startTime">Start time of the High Level Operation.</param>
        /// <param name="parameters">Miscellaneous parameters.</param>
        /// <param name="operationType">Type of the operation.</param>
        /// <param name="targetTypes">types of targetobjects.</param>
        public ReturnRecord StartHighLevelOperation(out HighLevelOperation highLevelOperation, string text, string source, Nullable<System.DateTime> startTime, System.Collections.Generic.Dictionary<string, string> parameters, Nullable<OperationType> operationType, string[] targetTypes)
        {
            HighLevelOperation highLevelOperationTemp = default(HighLevelOperation);
            ReturnRecord ret = this.CallAndRetry<ReturnRecord>(() => { return conn.Proxy.StartHighLevelOperation(out highLevelOperationTemp, text, source, startTime, parameters, operationType, targetTypes); });
            highLevelOperation = highLevelOperationTemp;
            return ret;
        }

        /// <summary>
        /// Provides a mechanism to Stop the High Level Operation.
        /// </summary>
        /// <param name="highLevelOperationUid">Unique High Level Operation Identifier.</param>
        /// <param name="stopTime">Time operation stopped.</param>
        /// <param name="isSuccessful">Success or Failure of the High Level Operation.</param>
        public ReturnRecord StopHighLevelOperation(string highLevelOperationUid, System.DateTime stopTime, bool isSuccessful)
        {
            return this.CallAndRetry<ReturnRecord>(() => { return conn.Proxy.StopHighLevelOperation(highLevelOperationUid, stopTime, isSuccessful); });
        }

        /// <summary>
        /// Provides a mechanism to Get the Details Collection of a Low Level Operation.
        /// </summary>
        /// <param name="operationDetails">Collection Of Details.</param>
        /// <param name="lowLevelOperationUid">Low Level Operation Identifier.</param>
        public ReturnRecord GetOperationDetails(out OperationDetail[] operationDetails, string lowLevelOperationUid)
        {
            OperationDetail[] operationDetailsTemp = default(OperationDetail[]);
            ReturnRecord ret = this.CallAndRetry<ReturnRecord>(() => { return conn.Proxy.GetOperationDetails(out operationDetailsTemp, lowLevelOperationUid); });
            operationDetails = operationDetailsTemp;
            return ret;
        }

        /// <summary>
        /// Provides a mechanism to set a High Level Operation Metadata.
        /// </summary>
        /// <param name="objectIds">Array of operation ids.</param>
        /// <param name="properties">Metadata properties that need to be updated.</param>
        /// <param name="loggingId">World wide unique operation identifier.</param>
        public ReturnRecord SetHighLevelOperationMetadata(System.Guid[] objectIds, System.Collections.Generic.Dictionary<string, string> properties, Nullable<Guid> loggingId)
        {
            return this.CallAndRetry<ReturnRecord>(() => { return conn.Proxy.SetHighLevelOperationMetadata(objectIds, properties, loggingId); });
        }

        /// <summary>
        /// Provides a mechanism to Remove High Level Operation Metadata.
        /// </summary>
        /// <param name="objectIds">Array of operation ids.</param>
        /// <param name="properties">Metadata properties that need to be updated.</param>
        /// <param name="loggingId">World wide unique operation identifier.</param>
        public ReturnRecord RemoveHighLevelOperationMetadata(System.Guid[] objectIds, System.Collections.Generic.Dictionary<string, string> properties, Nullable<Guid> loggingId)
        {
            return this.CallAndRetry<ReturnRecord>(() => { return conn.Proxy.RemoveHighLevelOperationMetadata(objectIds, properties, loggingId); });
        }

        /// <summary>
        /// Provides a mechanism to set Log Site Metadata.
        /// </summary>
        /// <param name="results">Result Collection.</param>
        /// <param name="properties">Metadata properties that need to be updated.</param>
        /// <param name="allowUpdate">Allow update if already property exists.</param>
        /// <param name="loggingId">World wide unique operation identifier.</param>
        public ReturnRecord SetLogSiteMetadata(out System.Collections.Generic.Dictionary<string, string> results, System.Collections.Generic.Dictionary<string, string> properties, bool allowUpdate, Nullable<Guid> loggingId)
        {
            System.Collections.Generic.Dictionary<string, string> resultsTemp = default(System.Collections.Generic.Dictionary<string, string>);
            ReturnRecord ret = this.CallAndRetry<ReturnRecord>(() => { return conn.Proxy.SetLogSiteMetadata(out resultsTemp, properties, allowUpdate, loggingId); });
            results = resultsTemp;
            return ret;
        }

        /// <summary>
        /// Provides a mechanism to remove Log Site Metadata.
        /// </summary>
        /// <param name="properties">Metadata properties that need to be removed.</param>
        /// <param name="loggingId">World wide unique operation identifier.</param>
        public ReturnRecord RemoveLogSiteMetadata(System.Collections.Generic.Dictionary<string, string> properties, Nullable<Guid> loggingId)
        {
            return this.CallAndRetry<ReturnRecord>(() => { return conn.Proxy.RemoveLogSiteMetadata(properties, loggingId); });
        }
    }
}
