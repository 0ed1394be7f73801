/*
 * Wraps one log-deletion operation in the service's own operation logging.
 * StartLoggingAndAuthorize must come first: it asks the proxy to authorize the deletion, hands
 * back a connection string and stores the low-level operation. StopLogging then closes that
 * operation with its outcome. The high-level id starts as the caller's supplied id and is replaced
 * by the service's id after a successful start.
 */
using Obrotro.Fma.Sdk.CommonCmdlets;
using Obrotro.Fma.Sdk.Utilities.Logging;
using Obrotro.Fma.Sdk.Utilities;
using System;
using System.Collections.Generic;
using System.Globalization;
using StaticLogHelper = Obrotro.Fma.Sdk.Utilities.Logging.StaticLogHelper<Obrotro.Fma.Sdk.Utilities.StaticFmaLogBuilder>;

namespace Obrotro.ConfigurationLogging.Sdk
{
    public class DeleteOperationLogger
    {
        private readonly IConfigurationLoggingService proxy;
        /// <summary>
        /// Set only through the out argument of StartLoggingAndAuthorize, and it stays null until
        /// then or if the service returns none.
        /// </summary>
        private LowLevelOperation lowLevelOperation;

        public DeleteOperationLogger(IConfigurationLoggingService proxy, Guid? suppliedLoggingId)
        {
            this.proxy = proxy ?? throw new ArgumentNullException(nameof(proxy));
            HighLevelOperationGuid = suppliedLoggingId;
        }

        public Guid? HighLevelOperationGuid { private set; get; }

        public ReturnRecord StartLoggingAndAuthorize(DateTime? startDateRange, DateTime? endDateRange, bool includeIncomplete, string userName, out string connectionString)
        {
            StaticLogHelper.TraceMsg("LogLowLevelOperationStart() entry");
            // Dates use the invariant sortable "s" pattern (yyyy-MM-ddTHH:mm:ss) with no zone
            // conversion, and a missing date is sent as the text "null".
            var parms = new Dictionary<string, string>
            {
                { "StartDateRange", startDateRange.HasValue ? startDateRange.Value.ToString("s", CultureInfo.InvariantCulture) : "null" },
                { "EndDateRange", endDateRange.HasValue ? endDateRange.Value.ToString("s", CultureInfo.InvariantCulture) : "null"},
                { "IncludeIncomplete", includeIncomplete.ToString() },
                { "UserName", userName },
                { "Cmdlet", "Remove-LogOperation" }
            };
            var ret = proxy.StartLoggingAndAuthorizeLogDeletion(
                out connectionString,
                out lowLevelOperation,
                parms,
                HighLevelOperationGuid.HasValue ? HighLevelOperationGuid.ToString() : string.Empty
            );
            // On failure, or when no operation comes back, the supplied id is kept.
            if (ret.IsSuccess && lowLevelOperation != null)
            {
                HighLevelOperationGuid = lowLevelOperation.HighLevelOperationId;
            }
            return ret;
        }

        public void StopLogging(bool isSuccessful)
        {
            // If the start did not produce an operation, this call does nothing; calling it twice
            // calls the service twice.
            if(lowLevelOperation!=null)
            {
                proxy.StopLoggingLogDeletion(lowLevelOperation.Id.ToString(), isSuccessful);
            }
        }
    }
}
