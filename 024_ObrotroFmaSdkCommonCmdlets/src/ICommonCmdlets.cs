namespace Obrotro.Fma.Sdk.CommonCmdlets {
    using System.Runtime.Serialization;

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [DataContract(Name = "ReturnCode", Namespace = "http://schemas.datacontract.org/2004/07/Obrotro.Fma.Sdk.ServiceCor" +
        "e")]
    public enum ReturnCode {
        
        /// <remarks/>
        [EnumMember]
        Success,
        
        /// <remarks/>
        [EnumMember]
        NoOp,
        
        /// <remarks/>
        [EnumMember]
        ExceptionThrown,
        
        /// <remarks/>
        [EnumMember]
        InvalidPortNumber,
        
        /// <remarks/>
        [EnumMember]
        InvalidAdminServer,
        
        /// <remarks/>
        [EnumMember]
        NoDatabaseUpgradeAvailable,
        
        /// <remarks/>
        [EnumMember]
        NoDBConnections,
        
        /// <remarks/>
        [EnumMember]
        DatabaseError,
        
        /// <remarks/>
        [EnumMember]
        DataStoreException,
        
        /// <remarks/>
        [EnumMember]
        DatabaseNotConfigured,
        
        /// <remarks/>
        [EnumMember]
        GetSchemasFailed,
        
        /// <remarks/>
        [EnumMember]
        InvalidDBConnectionString,
        
        /// <remarks/>
        [EnumMember]
        DatabaseConnectionDetailsAlreadyConfigured,
        
        /// <remarks/>
        [EnumMember]
        InvalidWorkflow,
        
        /// <remarks/>
        [EnumMember]
        InvalidWorkflowState,
        
        /// <remarks/>
        [EnumMember]
        NoSuitableServiceInstance,
        
        /// <remarks/>
        [EnumMember]
        IncompatibleServiceGroupUid,
        
        /// <remarks/>
        [EnumMember]
        InvalidPurgeAndAsynchronous,
        
        /// <remarks/>
        [EnumMember]
        JobPurgeFailed,
        
        /// <remarks/>
        [EnumMember]
        InvalidWorkflowHost,
        
        /// <remarks/>
        [EnumMember]
        OperationCanceled,
        
        /// <remarks/>
        [EnumMember]
        UnknownObject,
        
        /// <remarks/>
        [EnumMember]
        PartialData,
        
        /// <remarks/>
        [EnumMember]
        ActiveDirectoryAccountResolutionFailed,
        
        /// <remarks/>
        [EnumMember]
        CouldNotQueryDatabase,
        
        /// <remarks/>
        [EnumMember]
        CommunicationError,
        
        /// <remarks/>
        [EnumMember]
        InvalidParameterCombination,
        
        /// <remarks/>
        [EnumMember]
        InvalidFilter,
        
        /// <remarks/>
        [EnumMember]
        PermissionDenied,
        
        /// <remarks/>
        [EnumMember]
        AuthorizationError,
        
        /// <remarks/>
        [EnumMember]
        ScopeNotFound,
        
        /// <remarks/>
        [EnumMember]
        ConfigurationLoggingError,
        
        /// <remarks/>
        [EnumMember]
        DuplicateObject,
        
        /// <remarks/>
        [EnumMember]
        UnknownDataStore,
        
        /// <remarks/>
        [EnumMember]
        ObjectNotFound,
        
        /// <remarks/>
        [EnumMember]
        ControllerNameLookupFailed,
        
        /// <remarks/>
        [EnumMember]
        PartialDataDetail,
        
        /// <remarks/>
        [EnumMember]
        PartialDataReturned,
        
        /// <remarks/>
        [EnumMember]
        FeatureNotEnabled,
        
        /// <remarks/>
        [EnumMember]
        ServiceStatusNotRunning,
        
        /// <remarks/>
        [EnumMember]
        InvalidBearerToken,
        
        /// <remarks/>
        [EnumMember]
        IncompleteCredentials,
        
        /// <remarks/>
        [EnumMember]
        AuthenticationTypeLocked,
        
        /// <remarks/>
        [EnumMember]
        SqlCredentialsRequiredForAzure,
        
        /// <remarks/>
        [EnumMember]
        NotSupportedInCloudDeployments,
        
        /// <remarks/>
        [EnumMember]
        PasswordDataCorrupt,
        
        /// <remarks/>
        [EnumMember]
        PlatformNotSupported,
        
        /// <remarks/>
        [EnumMember]
        LargestReturnCode,

        // Codes raised by the snap-ins on the client side; they follow LargestReturnCode so the
        // values shared with the service keep their numbers.

        /// <remarks/>
        [EnumMember]
        ArgumentBadValue,

        /// <remarks/>
        [EnumMember]
        AnalyticsInvalidConnection,

        /// <remarks/>
        [EnumMember]
        AuthenticationFailed,

        /// <remarks/>
        [EnumMember]
        BadParameterValue,

        /// <remarks/>
        [EnumMember]
        CmdletNotSupported,

        /// <remarks/>
        [EnumMember]
        CmdletProxyFailed,

        /// <remarks/>
        [EnumMember]
        COM_CMagError_COMMUNICATION_ERROR,

        /// <remarks/>
        [EnumMember]
        COM_CMagError_OPERATION_FAILED,

        /// <remarks/>
        [EnumMember]
        CommunicationException,

        /// <remarks/>
        [EnumMember]
        CommunicationFailure,

        /// <remarks/>
        [EnumMember]
        ComputeRsmIgnoredConnectionCreateErrorInService,

        /// <remarks/>
        [EnumMember]
        ComputeRsmIgnoredConnectionCreateErrorInServiceCodeMissing,

        /// <remarks/>
        [EnumMember]
        ConfigurationSynchronizationFailure,

        /// <remarks/>
        [EnumMember]
        ConnectionError,

        /// <remarks/>
        [EnumMember]
        ConnectionToSdkWasInterrupted,

        /// <remarks/>
        [EnumMember]
        CouldBeMoreObjectsAvailable,

        /// <remarks/>
        [EnumMember]
        DataformatInvalid,

        /// <remarks/>
        [EnumMember]
        DataStructureConversionFailed,

        /// <remarks/>
        [EnumMember]
        DefaultError,

        /// <remarks/>
        [EnumMember]
        ErrorCreatingAdminConnection,

        /// <remarks/>
        [EnumMember]
        ErrorCreatingAdminConnectionNoConnection,

        /// <remarks/>
        [EnumMember]
        Exception,

        /// <remarks/>
        [EnumMember]
        ExceptionOccurred,

        /// <remarks/>
        [EnumMember]
        Failed,

        /// <remarks/>
        [EnumMember]
        FailedToConnectToService,

        /// <remarks/>
        [EnumMember]
        FailedToInvokeTask,

        /// <remarks/>
        [EnumMember]
        Failure,

        /// <remarks/>
        [EnumMember]
        FatalError,

        /// <remarks/>
        [EnumMember]
        Forbidden,

        /// <remarks/>
        [EnumMember]
        HttpNotFound,

        /// <remarks/>
        [EnumMember]
        IACArgumentCannotBeParsed,

        /// <remarks/>
        [EnumMember]
        IdentityPoolInUse,

        /// <remarks/>
        [EnumMember]
        InvalidAdminAddress,

        /// <remarks/>
        [EnumMember]
        InvalidArgument,

        /// <remarks/>
        [EnumMember]
        InvalidArguments,

        /// <remarks/>
        [EnumMember]
        InvalidInputParameter,

        /// <remarks/>
        [EnumMember]
        InvalidParameter,

        /// <remarks/>
        [EnumMember]
        InvalidProperty,

        /// <remarks/>
        [EnumMember]
        MaxRecordCountRetrieved,

        /// <remarks/>
        [EnumMember]
        MethodFailed,

        /// <remarks/>
        [EnumMember]
        MissingUid,

        /// <remarks/>
        [EnumMember]
        MoreRecords,

        /// <remarks/>
        [EnumMember]
        NetworkError,

        /// <remarks/>
        [EnumMember]
        NoAccess,

        /// <remarks/>
        [EnumMember]
        NotFound,

        /// <remarks/>
        [EnumMember]
        NotificationRuleGroupDoesNotExist,

        /// <remarks/>
        [EnumMember]
        ObjectDoesNotExist,

        /// <remarks/>
        [EnumMember]
        ObjectMetadataInvalidParameters,

        /// <remarks/>
        [EnumMember]
        OperationFailed,

        /// <remarks/>
        [EnumMember]
        PagingApplied,

        /// <remarks/>
        [EnumMember]
        ParameterError,

        /// <remarks/>
        [EnumMember]
        ProtocolError,

        /// <remarks/>
        [EnumMember]
        RemoteServerError,

        /// <remarks/>
        [EnumMember]
        RemoteServerUnavailable,

        /// <remarks/>
        [EnumMember]
        RESOURCE_NOT_FOUND,

        /// <remarks/>
        [EnumMember]
        ServiceConnectionError,

        /// <remarks/>
        [EnumMember]
        ServiceNotAvailable,

        /// <remarks/>
        [EnumMember]
        TaskCouldNotBePurged,

        /// <remarks/>
        [EnumMember]
        TaskPurgeOnSuccessNotCompatible,

        /// <remarks/>
        [EnumMember]
        Unauthorized,

        /// <remarks/>
        [EnumMember]
        UnexpectedError,

        /// <remarks/>
        [EnumMember]
        UnexpectedException,

        /// <remarks/>
        [EnumMember]
        UnexpectedSdkException,

        /// <remarks/>
        [EnumMember]
        UnhandledException,

        /// <remarks/>
        [EnumMember]
        UnknownError,

        /// <remarks/>
        [EnumMember]
        UnknownException,

        /// <remarks/>
        [EnumMember]
        Unexpected,

        /// <remarks/>
        [EnumMember]
        WcfCommunicationFailure,

        /// <remarks/>
        [EnumMember]
        WCFConnectionFailed,

        /// <remarks/>
        [EnumMember]
        WCFNetworkFailed,

        /// <remarks/>
        [EnumMember]
        WcfServiceNotAvailable,

        /// <remarks/>
        [EnumMember]
        WebServiceCallFailed,
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [DataContract(Name = "ScriptTypes", Namespace = "http://schemas.datacontract.org/2004/07/Obrotro.Fma.Sdk.ServiceCor" +
        "e")]
    public enum ScriptTypes {
        
        /// <remarks/>
        [EnumMember]
        Database = 1,

        /// <remarks/>
        [EnumMember]
        FullDatabase = 1,

        /// <remarks/>
        [EnumMember]
        Instance = 2,

        /// <remarks/>
        [EnumMember]
        Login = 4,

        /// <remarks/>
        [EnumMember]
        Evict = 8,
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [DataContract(Name = "ServiceState", Namespace = "http://schemas.datacontract.org/2004/07/Obrotro.Fma.Sdk.ServiceCor" +
        "e")]
    public enum ServiceState
    {

        /// <remarks/>
        [EnumMember]
        Failed = -1,

        /// <remarks/>
        [EnumMember]
        Off = 0,

        /// <remarks/>
        [EnumMember]
        On = 1,

        /// <remarks/>
        [EnumMember]
        Active = 2,
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [DataContract(Name = "ServiceStatus", Namespace = "http://schemas.datacontract.org/2004/07/Obrotro.Fma.Sdk.Utilities.Service")]
    public enum ServiceStatus {
        
        /// <remarks/>
        [EnumMember]
        Stopped,
        
        /// <remarks/>
        [EnumMember]
        DBUnconfigured,
        
        /// <remarks/>
        [EnumMember]
        DBRejectedConnection,
        
        /// <remarks/>
        [EnumMember]
        InvalidDBConfigured,
        
        /// <remarks/>
        [EnumMember]
        DBNotFound,
        
        /// <remarks/>
        [EnumMember]
        DBMissingOptionalFeature,
        
        /// <remarks/>
        [EnumMember]
        DBMissingMandatoryFeature,
        
        /// <remarks/>
        [EnumMember]
        DBNewerVersionThanService,
        
        /// <remarks/>
        [EnumMember]
        DBOlderVersionThanService,
        
        /// <remarks/>
        [EnumMember]
        DBVersionChangeInProgress,
        
        /// <remarks/>
        [EnumMember]
        OK,
        
        /// <remarks/>
        [EnumMember]
        PendingFailure,
        
        /// <remarks/>
        [EnumMember]
        Failed,
        
        /// <remarks/>
        [EnumMember]
        Unknown,
        
        /// <remarks/>
        [EnumMember]
        ServiceNotInSiteDB,
        
        /// <remarks/>
        [EnumMember]
        InvalidDBConnectionString,
        
        /// <remarks/>
        [EnumMember]
        PendingServiceDiscovery,
        
        /// <remarks/>
        [EnumMember]
        PendingServiceRegistration,
        
        /// <remarks/>
        [EnumMember]
        PendingConfiguration,
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [DataContract(Name = "WorkflowStatus", Namespace = "http://schemas.datacontract.org/2004/07/System.Workflow.Runtime")]
    public enum WorkflowStatus {
        
        /// <remarks/>
        [EnumMember]
        Running,
        
        /// <remarks/>
        [EnumMember]
        Completed,
        
        /// <remarks/>
        [EnumMember]
        Suspended,
        
        /// <remarks/>
        [EnumMember]
        Terminated,
        
        /// <remarks/>
        [EnumMember]
        Created,
    }
}
