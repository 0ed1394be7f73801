namespace Obrotro.Fma.Sdk.Dal
{
	/// <summary>
	/// Enumeration encompassing possible DB error types.
	/// </summary>
	public enum DBErrorType
	{
        /// <summary>
        /// Error occurred during attemptput to connect to the database.
        /// </summary>
        ConnectionFailed,

        /// <summary>
        /// Database resource limit reached.
        /// </summary>
        ResourceLimitReached,

        /// <summary>
        /// Could not obtain a valid / usable DB connection from ADO .NET's
        /// connection pool within the specified timeout.
        /// </summary>
        ConnectionPoolTimeout,

        /// <summary>
        /// Authentication (login) failed.
        /// </summary>
        AuthenticationFailed,

        /// <summary>
        /// Database specified doesn't exist.
        /// </summary>
        DatabaseNotFound,

        /// <summary>
        /// Stored procedure wasn't found.
        /// </summary>
        ProcedureNotFound,

        /// <summary>
        /// Access to table / object denied.
        /// </summary>
        PermissionDenied,

        /// <summary>
        /// Primary key or other uniqueness constraint violated. For more
        /// details see: https://msdn.microsoft.com/en-us/library/cc645611.aspx#1
        /// </summary>
        DuplicateRecord,

        /// <summary>
        /// Constraint violation, exclusing uniqueness constraints. For others
        /// see: https://msdn.microsoft.com/en-us/library/cc645603.aspx
        /// </summary>
        ConstraintViolation, // https://msdn.microsoft.com/en-us/library/cc645603.aspx

        /// <summary>
        /// Some other database error occurred that doesn't fit any of the
        /// standard categories.
        /// </summary>
        GeneralDatabaseError,

        /// <summary>
        /// Exception type doesn't appear to be a DB error.
        /// </summary>
        Other
	}
}
