namespace Obrotro.CloudServices.Cws.Api
{
    /// <summary>
    /// The lifecycle state (past operation state) of a service entity (CloudEntity)
    /// </summary>
    public enum EntityState
    {
        /// <summary>
        /// Represents service entity with last known operation successful and indicating 'Ready' state
        /// </summary>
        Ready = 0,

        /// <summary>
        /// Represents service entity with last known operation successful and indicating 'Creating' state
        /// </summary>
        Creating,

        /// <summary>
        /// Represents service entity with last known operation successful and indicating 'Deleting' state
        /// </summary>
        Deleting,

        /// <summary>
        /// Represents service entity with last known operation successful and indicating 'Updating' state
        /// </summary>
        Updating,

        /// <summary>
        /// Represents service entity with last known operation which may have failed and indicating 'FailedCreate' service state
        /// </summary>
        FailedCreate,

        /// <summary>
        /// Represents service entity with last known operation which may have failed and indicating 'FailedDelete' service state
        /// </summary>
        FailedDelete,

        /// <summary>
        /// Represents service entity with last known operation which may have failed and indicating 'FailedUpdate' service state
        /// </summary>
        FailedUpdate,

        /// <summary>
        /// Represents service entity with last known operation successful which meant it was deleted and 'Deleted' service state
        /// </summary>
        Deleted,

        /// <summary>
        /// Represents service entity with last known operation status 'unknown'
        /// </summary>
        Unknown,

        /// <summary>
        /// Represents service entity with last known operation status 'FailedGet'
        /// </summary>
        FailedGet,

        /// <summary>
        /// Represents service entity with last known operation status 'NotFound'
        /// </summary>
        NotFound,

        /// <summary>
        /// Represents service entity with last known operation status 'FailedValidate'
        /// </summary>
        FailedValidate
    }
}
