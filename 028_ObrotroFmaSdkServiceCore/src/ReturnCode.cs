/*
 * Lists the numeric result codes a service operation reports, running without gaps from Success at
 * zero. A ReturnRecord<ReturnCode> wraps one of these codes. Its ReturnValue is the member's name,
 * and its IsSuccess compares the code against the member it finds by parsing the name "Success".
 */
using System.ComponentModel;

namespace Obrotro.Fma.Sdk.ServiceCore
{
    [Description("thumbprint=tiNzqqofx1FMsxk3vW4oCRjNbvVRPrFvWTyWfPu2Oos=")]
    public enum ReturnCode
    {
        /// <summary>
        /// ReturnRecord&lt;T&gt; finds this member by the name "Success", so renaming it would make
        /// IsSuccess false for every code. Zero is also the value of an unassigned ReturnCode, so
        /// an unset code reads as Success.
        /// </summary>
        Success = 0,
        NoOp = 1,
        ExceptionThrown = 2,
        InvalidPortNumber = 3,
        InvalidAdminServer = 4,
        NoDatabaseUpgradeAvailable = 5,
        NoDBConnections = 6,
        DatabaseError = 7,
        DataStoreException = 8,
        DatabaseNotConfigured = 9,
        GetSchemasFailed = 10,
        InvalidDBConnectionString = 11,
        DatabaseConnectionDetailsAlreadyConfigured = 12,
        InvalidWorkflow = 13,
        InvalidWorkflowState = 14,
        NoSuitableServiceInstance = 15,
        IncompatibleServiceGroupUid = 16,
        InvalidPurgeAndAsynchronous = 17,
        JobPurgeFailed = 18,
        InvalidWorkflowHost = 19,
        OperationCanceled = 20,
        UnknownObject = 21,
        PartialData = 22,
        ActiveDirectoryAccountResolutionFailed = 23,
        CouldNotQueryDatabase = 24,
        CommunicationError = 25,
        InvalidParameterCombination = 26,
        InvalidFilter = 27,
        PermissionDenied = 28,
        AuthorizationError = 29,
        ScopeNotFound = 30,
        ConfigurationLoggingError = 31,
        DuplicateObject = 32,
        UnknownDataStore = 33,
        ObjectNotFound = 34,
        ControllerNameLookupFailed = 35,
        PartialDataDetail = 36,
        PartialDataReturned = 37,
        FeatureNotEnabled = 38,
        ServiceStatusNotRunning = 39,
        InvalidBearerToken = 40,
        IncompleteCredentials = 41,
        AuthenticationTypeLocked = 42,
        SqlCredentialsRequiredForAzure = 43,
        NotSupportedInCloudDeployments = 44,
        PasswordDataCorrupt = 45,
        PlatformNotSupported = 46,
        LargestReturnCode = 47,
    }
}
