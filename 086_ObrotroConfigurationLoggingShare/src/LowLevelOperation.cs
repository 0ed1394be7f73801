/*
 * Plain data holder for a low-level logged operation, linked to its high-level operation through
 * HighLevelOperationId and carrying per-target OperationDetail records.
 */
using System;
using System.Collections;

namespace Obrotro.ConfigurationLogging.Shared
{
    public class LowLevelOperation
    {
        public LowLevelOperation()
        {
            // Only Parameters is created here, so Details and TargetTypes stay null until set.
            Parameters = new Hashtable();
        }
        public Guid Id { get; set; }
        public Guid HighLevelOperationId	{ get; set; }
        /// <summary>
        /// Unlike EndTime, StartTime is not nullable, so it reads DateTime.MinValue if never
        /// assigned.
        /// </summary>
        public DateTime	StartTime	{ get; set; }
        public DateTime? EndTime	{ get; set; }
        public bool? IsSuccessful { get; set; }
        public string User { get; set; }
        public string AdminMachineIP	{ get; set; }
        public string Text	{ get; set; }
        public string Source { get; set; }
        public string SourceSdk { get; set; }
        public OperationType OperationType { get; set; }
        public string[] TargetTypes { get; set; }
        public OperationDetail[] Details { get; set; }
        public Hashtable Parameters { get; set; }
    }
}
