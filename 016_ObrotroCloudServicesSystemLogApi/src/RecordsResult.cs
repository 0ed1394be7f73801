/*
 * Describes one page of system log records: the records, their count, an estimated total and a
 * continuation token for the next page. The token is sanitized and held to a short string. Sample
 * builds a one-record page with no token.
 */
using Obrotro.CloudServices.ApiModels.Sanitize;
using Obrotro.CloudServices.ApiModels.Validation;
using System.Collections.Generic;

namespace Obrotro.CloudServices.SystemLog.ApiModels
{
    /// <summary>
    /// This object is returned from a call to GetSystemLogRecords()
    /// </summary>
    public sealed class RecordsResult
    {
        public IEnumerable<SystemLogRecord> Items { get; set; }

        public int Count { get; set; }

        public int EstimatedTotalItems { get; set; }

        [Sanitize]
        [ShortString]
        public string ContinuationToken { get; set; }

        /// <summary>
        /// Returns a new one-record example on each get, with Count and EstimatedTotalItems both 1.
        /// </summary>
        public static RecordsResult Sample
        {
            get
            {
                return new RecordsResult
                {
                    Items = new SystemLogRecord[] { SystemLogRecord.Sample },
                    Count = 1,
                    EstimatedTotalItems = 1,
                    ContinuationToken = null
                };
            }
        }
    }
}
