namespace Obrotro.CloudServices.SystemLog.ApiModels
{
    /// <summary>
    /// returned from PostSystemLogRecord()
    /// </summary>
    public sealed class SystemLogRecordCreateResult
    {
        /// <summary>
        /// if an error occurs on the server, returns sessionToken
        /// that can be used to retrieve log information.
        /// </summary>
        public string SessionToken { get; set; }

        /// <summary>
        /// the correlation ID for the system log record
        /// </summary>
        public string SystemLogCorrelationId { get; set; }

        /// <summary>
        /// the SystemLogRecord that was created
        /// </summary>
        public SystemLogRecord SystemLogRecord { get; set; }
    }
}
