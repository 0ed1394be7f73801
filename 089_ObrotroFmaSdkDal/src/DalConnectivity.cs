namespace Obrotro.Fma.Sdk.Dal
{
    /// <summary>
    /// Describes the DB server connectivity status as perceived by the DAL
    /// </summary>
    public enum DalConnectivity
    {
        /// <summary>
        /// Connectivity has not yet been determined
        /// </summary>
        Unknown,

        /// <summary>
        /// The database is reachable
        /// </summary>
        OK,

        /// <summary>
        /// Connections to the database are being rejected
        /// </summary>
        Rejected,

        /// <summary>
        /// Connectivity problems have been seen and may lead to a failure
        /// </summary>
        PendingFailure,

        /// <summary>
        /// Connectivity to the database has failed
        /// </summary>
        Failed
    };
}
