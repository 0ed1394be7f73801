/*
 * Models a stored system log record and converts a create request into one.
 * FromSystemLogRecordCreate copies the request's target, actor and change fields and builds a
 * record id from the transaction id and the timestamp's UTC ticks. It fills AgentId,
 * ServiceProfileName and Message from its own arguments rather than from the request. Sample
 * builds a fully populated example record with messages keyed by culture name.
 */
using Obrotro.CloudServices.SystemLog.ApiModels.Request;
using System;
using System.Collections.Generic;

namespace Obrotro.CloudServices.SystemLog.ApiModels
{
    /// <summary>
    /// The API model SystemLogRecord.
    /// </summary>
    public sealed class SystemLogRecord
    {
        /// <summary>
        /// Set by FromSystemLogRecordCreate as "{TransactionId}-{UTC ticks}"; for example,
        /// transaction "tx1" one second past DateTime.MinValue (UTC) gives "tx1-10000000".
        /// </summary>
        public string RecordId { get; set; }
        /// <summary>
        /// Holds the request's timestamp as given; only the record id uses its ToUniversalTime
        /// ticks.
        /// </summary>
        public DateTime UtcTimestamp { get; set; }
        public string CustomerId { get; set; }
        public string EventType { get; set; }

        public string TargetId { get; set; }
        public string TargetDisplayName { get; set; }
        public string TargetEmail { get; set; }
        public string TargetUserId { get; set; }
        public string TargetType { get; set; }
        public IDictionary<string, string> BeforeChanges { get; set; }
        public IDictionary<string, string> AfterChanges { get; set; }

        /// <summary>
        /// Filled from the caller service name passed to FromSystemLogRecordCreate, not from the
        /// request.
        /// </summary>
        public string AgentId { get; set; }
        public string ServiceProfileName { get; set; }

        public string ActorId { get; set; }
        public string ActorDisplayName { get; set; }
        public string ActorType { get; set; }

        /// <summary>
        /// Maps culture names to message text, as in Sample; supplied as an argument when
        /// converting a request.
        /// </summary>
        public IDictionary<string, string> Message { get; set; }

        /// <summary>
        /// Builds a new example on each get, with fresh GUIDs for RecordId, TargetId and ActorId
        /// and the current UTC time.
        /// </summary>
        public static SystemLogRecord Sample
        {
            get
            {
                // good to go as is, no overridden Equals/GetHashCode
                return new SystemLogRecord
                {
                    RecordId = Guid.NewGuid().ToString(),
                    UtcTimestamp = DateTime.Now.ToUniversalTime(),
                    CustomerId = "root",
                    EventType = "identity:ad/user-rename",
                    TargetId = Guid.NewGuid().ToString(),
                    TargetDisplayName = "someotheruser@example.com",
                    TargetType = "administrator",
                    BeforeChanges = new Dictionary<string, string>
                    {
                        { "name", "John Doe" }
                    },
                    AfterChanges = new Dictionary<string, string>
                    {
                        { "name", "Edgar Poe" }
                    },
                    AgentId = "identity",
                    ServiceProfileName = null,
                    ActorId = Guid.NewGuid().ToString(),
                    ActorDisplayName = "someuser@example.com",
                    ActorType = "service",
                    Message = new Dictionary<string, string>
                    {
                        {"EN-us", "User renamed."},
                        {"es-es", "Usuario renombrado."},
                        {"fr-fr", "Utilisateur renommé."}
                    }
                };
            }
        }

        /// <summary>
        /// returns SystemLogRecord from SystemLogRecordCreate
        /// </summary>
        /// <param name="systemLogRecordCreate"></param>
        /// <param name="callerServiceName"></param>
        /// <param name="serviceProfileName"></param>
        /// <param name="message"></param>
        /// <returns></returns>
        public static SystemLogRecord FromSystemLogRecordCreate(SystemLogRecordCreate systemLogRecordCreate, string callerServiceName, string serviceProfileName, IDictionary<string, string> message)
        {
            // The Key part of the row is the original timestamp. This allows for sorting of the data in the DB.
            // The Key must be unique for rows in the same second - this constructs a key from the TransactionId plus ticks resolution
            var utcTimestamp = systemLogRecordCreate.UtcTimestamp.ToUniversalTime();
            // ToUniversalTime treats an Unspecified Kind as local time, so the same clock value
            // can give different ticks under different time zones. Ticks count 100-nanosecond
            // steps, so two records from one transaction share an id only when their timestamps
            // are identical.
            string recordId = String.Format("{0}-{1}", systemLogRecordCreate.TransactionId, utcTimestamp.Ticks);

            // BeforeChanges and AfterChanges are assigned, not copied, so both objects share the
            // same dictionaries. TransactionId survives only inside RecordId, and RequestType and
            // SystemLogCorrelationId are not carried over. ServiceProfileName comes from the
            // argument, not the request.
            return new SystemLogRecord
            {
                RecordId = recordId,
                UtcTimestamp = systemLogRecordCreate.UtcTimestamp,
                CustomerId = systemLogRecordCreate.CustomerId,
                EventType = systemLogRecordCreate.EventType,
                TargetId = systemLogRecordCreate.TargetId,
                TargetDisplayName = systemLogRecordCreate.TargetDisplayName,
                TargetType = systemLogRecordCreate.TargetType,
                BeforeChanges = systemLogRecordCreate.BeforeChanges,
                AfterChanges = systemLogRecordCreate.AfterChanges,
                AgentId = callerServiceName,
                ServiceProfileName = serviceProfileName,
                ActorId = systemLogRecordCreate.ActorId,
                ActorDisplayName = systemLogRecordCreate.ActorDisplayName,
                ActorType = systemLogRecordCreate.ActorType,
                Message = message,
                TargetEmail = systemLogRecordCreate.TargetEmail,
                TargetUserId = systemLogRecordCreate.TargetUserId
            };
        }

    }
}
