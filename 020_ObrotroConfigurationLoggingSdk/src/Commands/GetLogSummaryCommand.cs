/*
 * Asks the service for a summary over a date range and writes the resulting Dictionary<DateTime,
 * int> to the pipeline. The parameters are write-only and store into nullable fields, so Process
 * can tell which ones were given. It fills in defaults: a start of 1900-01-01, an end of the
 * current UTC time and an interval of 0. Both dates go through EnsureUtcIfSpecified before the
 * call. An operation type that was not given stays null and is passed through as null.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Management.Automation;
using Obrotro.Fma.Sdk.CommonCmdlets;

namespace Obrotro.ConfigurationLogging.Sdk.Commands
{
    [Cmdlet(VerbsCommon.Get, "LogSummary")]
    public class GetLogSummaryCommand : WcfCmdletBase
    {
        /// <summary>
        /// Null means the matching parameter was not set; the public properties have no getters, so
        /// these fields are the only place the values are kept.
        /// </summary>
        private DateTime? startDateRange;
        private DateTime? endDateRange;
        private OperationType? operationType;
        private long? intervalSeconds;

        [Parameter]
        public DateTime StartDateRange
        {
            set { startDateRange = value; }
        }

        [Parameter]
        public DateTime EndDateRange
        {
            set { endDateRange = value; }
        }

        /// <summary>
        /// The range check caps the value at Int32.MaxValue even though the property type is Int64,
        /// and it rejects negative intervals.
        /// </summary>
        [Parameter]
        [ValidateRange(0, Int32.MaxValue)]
        public Int64 IntervalSeconds
        {
            set { intervalSeconds = value; }
        }

        [Parameter]
        public SwitchParameter GetLowLevelOperations { get; set; }

        [Parameter]
        public SwitchParameter IncludeIncomplete { get; set; }

        [Parameter]
        public OperationType OperationType
        {
            set { operationType = value; }
        }

        protected override ReturnRecord Process()
        {
            if (!startDateRange.HasValue)
            {
                // Parsed with the invariant culture so the fixed string is read the same way
                // whatever the local date format is.
                startDateRange = Convert.ToDateTime("1900-01-01 00:00:00", CultureInfo.InvariantCulture);
            }

            if (!endDateRange.HasValue)
            {
                endDateRange = System.DateTime.UtcNow;
            }

            // Normalised only after the defaults are applied, so a default start or end also
            // passes through EnsureUtcIfSpecified.
            startDateRange = startDateRange.EnsureUtcIfSpecified();
            endDateRange = endDateRange.EnsureUtcIfSpecified();

            // An interval that was not given is sent as 0.
            if (!intervalSeconds.HasValue)
            {
                intervalSeconds = 0;
            }
            ReturnRecord returnCode;
            Dictionary<DateTime, int> logSummary;
            returnCode = Proxy.GetLogSummary(out logSummary,
                                             startDateRange.Value,
                                             endDateRange.Value,
                                             intervalSeconds.Value,
                                             operationType,
                                             GetLowLevelOperations,
                                             IncludeIncomplete);

            // On failure nothing is written, and the service's record is returned as it is.
            if (returnCode.IsSuccess)
            {
                try
                {
                    WriteObject(logSummary);
                }
                catch (ArgumentException)
                {
                    // This exception will occur if there is a daylight savings conversion in progress.
                    // What that means is that between two of our summary times, there is a local time gap
                    // that doesn't exist in reality.

                    WriteWarning(string.Format(CultureInfo.CurrentCulture, "{0}", Resources.Resources.AmbiguousTimeInTimeRange));
                }
            }

            return returnCode;
        }
    }
}
