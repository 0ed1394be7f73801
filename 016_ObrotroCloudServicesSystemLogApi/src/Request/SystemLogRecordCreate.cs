using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace Obrotro.CloudServices.SystemLog.ApiModels.Request
{
    /// <summary>
    /// used to make a POST call to create a new record for a customer
    /// </summary>
    public class SystemLogRecordCreate
    {
        /// <summary>
        /// The time is converted to UTC when the record is built, so a local time is accepted too;
        /// its ticks complete the RecordId.
        /// </summary>
        [Required]
        public DateTime UtcTimestamp { get; set; }

        /// <summary>
        /// TransactionId forms the first part of the stored RecordId, so it should stay stable for
        /// all records of one transaction.
        /// </summary>
        [Required]
        public String TransactionId { get; set; }

        public string CustomerId { get; set; }

        [Required]
        // you can format this string to store multi-levels of hierarchy, e.g., 
        // parent.child.subchild.itemname
        // this can then be leveraged to build trees/categories/etc.
        public string EventType { get; set; }

        public string TargetId { get; set; }

        public string TargetDisplayName { get; set; }

        public string TargetEmail { get; set; }

        public string TargetUserId { get; set; }

        // your business/subscription process, e.g., "administrator", "usage", "user"
        public string TargetType { get; set; }

        public IDictionary<string, string> BeforeChanges { get; set; }

        public IDictionary<string, string> AfterChanges { get; set; }

        // the service/entitlement that generated the record, e.g., "administrator"
        public string ServiceProfileName { get; set; }

        public string ActorId { get; set; }

        public string ActorDisplayName { get; set; }

        // you can format this string to store multi-levels of hierarchy, e.g., service.role
        public string ActorType { get; set; }

        /// <summary>
        /// Defaults to NonTransactionalRequest (0) when not sent.
        /// </summary>
        public PostRecordRequestType RequestType { get; set; }

        /// <summary>
        /// This value is not copied into the record built by FromSystemLogRecordCreate.
        /// </summary>
        public string SystemLogCorrelationId { get; set; }

        public static SystemLogRecordCreate Sample
        {
            get
            {
                // good to go as is, no overridden Equals/GetHashCode
                return new SystemLogRecordCreate
                {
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
                    ServiceProfileName = null,
                    ActorId = Guid.NewGuid().ToString(),
                    ActorDisplayName = "someuser@example.com",
                    ActorType = "service",
                    TargetEmail = "targetuser@example.com",
                    TargetUserId = "userId"
                };
            }
        }
    }
}
