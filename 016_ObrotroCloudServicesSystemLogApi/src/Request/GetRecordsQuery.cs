using Obrotro.CloudServices.ApiModels.Sanitize;
using System;

namespace Obrotro.CloudServices.SystemLog.ApiModels.Request
{
    /// <summary>
    /// used to make a GET call for a records for a customer in a specific time range
    /// </summary>
    public sealed class GetRecordsQuery
    {
        /// <summary>
        /// default constructor that defaults time range initial values
        /// </summary>
        public GetRecordsQuery()
        {
            // With StartDateTime at DateTime.MinValue, a default query covers all records up to
            // its creation time.
            StartDateTime = DateTime.MinValue;
            // EndDateTime defaults to local time, not UTC, and is fixed when the query is built,
            // not when it runs.
            EndDateTime = DateTime.Now;
            // Without a set Limit, at most 50 records come back per page; use ContinuationToken
            // for the next page.
            Limit = 50;
        }

        /// <summary>
        /// The starting datetime of the query. Defaults to DateTime.MinValue
        /// </summary>
        public DateTime StartDateTime { get; set; }

        /// <summary>
        /// The ending datetime of the query. Defaults to DateTime.Now
        /// </summary>
        public DateTime EndDateTime { get; set; }

        /// <summary>
        /// Maximum number of records to be returned. Defaults to 50
        /// </summary>
        public int Limit { get; set; }

        /// <summary>
        /// The ContinuationToken to be used for multipart GET next request
        /// </summary>
        [Sanitize]
        public string ContinuationToken { get; set; }
    }
}
