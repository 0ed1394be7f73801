namespace Obrotro.XDInterServiceTypes
{
    /// <summary>
    /// Standard inter-service return codes.
    /// </summary>
    /// <remarks>
    /// There are a couple of caveats for the numeric values that underly this enum definition.
    /// 
    /// 1. The values are compatible with NT return codes.
    /// 
    /// This is arguably a good thing because these services run on Microsoft
    /// Windows and need to deal with some types of NT return codes defined in WinBase.h.
    /// It can be considered bad because the low range of numeric values here will commonly
    /// collided with NT return codes.
    /// 
    /// As a corrolating matter of convention, this service should continue to use low-valued numbers
    /// for the most common ones and continue to append new enumerators by increasing the values.
    /// In this fashion the numbers derived from this enum are more likely to infer that they are
    /// internal service return codes and not general NT return codes.
    /// 
    /// If the need arises then the numeric values here can be defined as some large negative number
    /// and consistently from bottom to top for each value but above the provided range we encourage
    /// this convention.
    /// </remarks>
    public enum ReturnCode
    {
        /// <summary>
        /// Success
        /// </summary>
        Success                                     = 0,

        /// <summary>
        /// Success, no operation performed
        /// </summary>
        NoOp,

        /// <summary>
        /// Unexpected exception was thrown
        /// </summary>
        ExceptionThrown,

        /// <summary>
        /// Service has not been configured with connectivity information
        /// </summary>
        ServiceNotConfigured,

        /// <summary>
        /// Service has no database connections
        /// </summary>
        NoDBConnections,

        /// <summary>
        /// Service encountered an unexpected database error
        /// </summary>
        DatabaseError,

        /// <summary>
        /// Service is in an invalid DB state, indicating an internal error.
        /// </summary>
        ServiceStatusInvalidDB,

        /// <summary>
        /// Service has not yet been configured with a database connection.
        /// </summary>
        DatabaseNotConfigured,

        /// <summary>
        /// Failed to pull data from one or more schemas.
        /// </summary>
        GetSchemasFailed,

        /// <summary>
        /// One or more of the provided database connection details was invalid
        /// </summary>
        InvalidDatabaseConnectionDetails,

        /// <summary>
        /// None of the database connection details were provided and none exist in the GPO or local registry.
        /// </summary>
        DatabaseConnectionDetailsNonePassedAndDoNotExistInGpoOrLocalRegistry,

        /// <summary>
        /// A database has been configured already and must continue to be used.
        /// </summary>
        DatabaseConnectionDetailsAlreadyConfigured,
        
        /// <summary>
        /// Invalid database state.
        /// </summary>
        DatabaseDoesNotContainSchemaVersion,

        /// <summary>
        /// Service is out of date, and must be upgraded before it can process other commands
        /// </summary>
        ServiceOutOfDate,

        /// <summary>
        /// There is no current upgrade available to the service
        /// </summary>
        NoUpgradeAvailable,

        /// <summary>
        /// State machine specified a workflow that could not be found
        /// </summary>
        InvalidWorkflow,

        /// <summary>
        /// State machine specified a next state that could not be found in the referenced workflow
        /// </summary>
        InvalidWorkflowState,

        /// <summary>
        /// Not a Configuration Service
        /// </summary>
        NotAConfigurationService,

        /// <summary>
        /// Not a supported Configuration Service Version
        /// </summary>
        NotASupportedConfigurationServiceVersion,

        /// <summary>
        /// Not an Inter-Service Interface
        /// </summary>
        NotAnInterServiceInterface,

        /// <summary>
        /// Service was unable to contact a suitable service instance
        /// </summary>
        NoSuitableServiceInstance,

        /// <summary>
        /// The database connection was closed unexpectedly
        /// </summary>
        ConnectionLost,

        /// <summary>
        /// Failed to purge jobs
        /// </summary>
        JobPurgeFailed,

        /// <summary>
        /// The service rejected the format of the data input to a workflow step
        /// </summary>
        InvalidWorkflowData,

        /// <summary>
        /// The operation was cancelled by the admin while in progress.
        /// </summary>
        OperationCanceled,

        /// <summary>
        /// An object reference in an inter-service method call could not be located
        /// </summary>
        UnknownObject,

        /// <summary>
        /// Some of the requested data was returned, some failed
        /// </summary>
        PartialData,

        /// <summary>
        /// An account lookup or resolution in an Active Directory forest failed within a service.
        /// </summary>
        ActiveDirectoryAccountResolutionFailed,

        /// <summary>
        /// The workflow ID was not found
        /// </summary>
        WorkflowNotFound,

        /// <summary>
        /// The metadata ID already exists
        /// </summary>
        WorkflowMetadataAlreadyExists,

        /// <summary>
        /// Workflow metadata does not exist.
        /// </summary>
        WorkflowMetadataDoesNotExist,

        /// <summary>
        /// A query to the database failed.
        /// </summary>
        CouldNotQueryDatabase,

        /// <summary>
        /// Hypervisor is in maintenance mode.
        /// </summary>
        HypervisorInMaintenanceMode,

        /// <summary>
        /// An error occurred while trying to communicate with a service.
        /// </summary>
        CommunicationError,

        /// <summary>
        /// Two or more parameters to a function are inconsistent.
        /// </summary>
        InvalidParameterCombination,

        /// <summary>
        /// Invalid path.
        /// </summary>
        InvalidPath,

        /// <summary>
        /// Indicated a user input filter is invalid.
        /// </summary>
        InvalidFilter,

        /// <summary>
        /// The database is missing a capability required by the service.
        /// </summary>
        DatabaseMissingCapabilities,

        /// <summary>
        /// The service is not a sufficient version.
        /// </summary>
        ServiceVersionInsufficient,

        /// <summary>
        /// The largest value in this enumeration
        /// </summary>
        LargestReturnCode,
    }
}
