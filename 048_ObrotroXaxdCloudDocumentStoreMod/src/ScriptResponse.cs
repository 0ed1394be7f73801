namespace Obrotro.Xaxd.Cloud.DocumentStore.Models
{
    using System;
    using System.Collections.Generic;
    using Newtonsoft.Json;
    using Newtonsoft.Json.Linq;

    /// <summary>
    /// Result of running a script, with its output, timing and messages.
    /// </summary>
    public sealed class ScriptResponse
    {
        public ScriptResponse()
        {
            // Both lists start empty, so callers can add to them without null checks.
            LogMessages = new List<string>();
            ErrorMessages = new List<string>();
        }

        /// <summary>
        /// CorrelationId of the script execution request.
        /// </summary>
        public string CorrelationId { get; set; }

        /// <summary>
        /// Response returned by the script execution.
        /// </summary>
        public JToken Response { get; set; }

        /// <summary>
        /// Exception type if any that occurred during script execution.
        /// </summary>
        public Exception Exception { get; set; }

        /// <summary>
        /// Time taken by the script execution module in milliseconds.
        /// </summary>
        public long ExecutionTimeInMilliSeconds { get; set; }

        /// <summary>
        /// List of log messages generated as part of the script execution.
        /// </summary>
        public IList<string> LogMessages { get; set; }

        /// <summary>
        /// List of error messages if any generated during script execution.
        /// </summary>
        public IList<string> ErrorMessages { get; set; }        
    }
}
