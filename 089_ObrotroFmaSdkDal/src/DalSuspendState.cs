namespace Obrotro.Fma.Sdk.Dal
{
    /// <summary>
    /// Describes the current state of the DAL with respect to database connection usage
    /// </summary>
    public enum DalSuspendState
    {
        /// <summary>
        /// The DAL is operational. Database connections are being opened and used.
        /// </summary>
        Running,

        /// <summary>
        /// A DAL suspend has been issued. Existing database connections are being drained.
        /// </summary>
        Suspending,

        /// <summary>
        /// The DAL is not operational. All database connections have been drained.
        /// It is safe to proceed with operations requiring exclusive database access, for example running scripts
        /// </summary>
        Suspended,

        /// <summary>
        /// A DAL resume has been issued and the DAL is resuming normal operation. Database connections are being opened and used.
        /// </summary>
        Resuming
    };
}
