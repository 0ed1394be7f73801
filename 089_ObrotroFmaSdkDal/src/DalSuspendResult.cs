namespace Obrotro.Fma.Sdk.Dal
{
    /// <summary>
    /// Describes the outcome from suspending the DAL
    /// </summary>
    public enum DalSuspendResult
    {
        /// <summary>
        /// The DAL was successfully suspended
        /// </summary>
        OK,

        /// <summary>
        /// The DAL was not suspended as a previous suspend attempt did not complete within the timeout period.
        /// A DalDatabaseBusyException may provide the timeout period
        /// </summary>
        TimedOut,

        /// <summary>
        /// The DAL was not suspended because it is currently busy performing database related operations.
        /// A DalDatabaseBusyException may provide a suggested retry-after period
        /// </summary>
        Busy,

        /// <summary>
        /// An error occurred while attempting to suspend the DAL
        /// </summary>
        Failed
    };
}
