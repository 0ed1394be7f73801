/*
 * Records one per-target change within an operation: the property touched, its new, previous,
 * added or removed values, and its own timing and outcome.
 */
using System;

namespace Obrotro.ConfigurationLogging.Shared
{
    public class OperationDetail
    {
        public string TargetUid { get; set; }       // may be null (ie. xs:string nillable="true")
        public string TargetName { get; set; }
        public string TargetType { get; set; }      // may be null (ie. xs:string nillable="true")
        public string Text { get; set; }
        public string PropertyName { get; set; }
        public string NewValue { get; set; }
        public string PreviousValue { get; set; }
        public string AddValue { get; set; }
        public string RemoveValue { get; set; }
        /// <summary>
        /// StartTime is not nullable and reads DateTime.MinValue if unset, while EndTime and
        /// IsSuccessful may be null.
        /// </summary>
        public DateTime StartTime { get; set; }
        public DateTime? EndTime { get; set; }
        public bool? IsSuccessful { get; set; }
    }
}
