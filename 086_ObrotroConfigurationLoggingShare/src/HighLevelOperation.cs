/*
 * Plain data holder for a high-level logged operation, with nullable timing and outcome, target
 * types, and free-form parameter and metadata collections.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace Obrotro.ConfigurationLogging.Shared
{
    public class HighLevelOperation
    {
        public HighLevelOperation()
        {
            // Only Parameters is created here, so MetadataMap and TargetTypes stay null until a
            // caller assigns them.
            Parameters = new Hashtable();
        }
        public Guid Id { get; set; }
        public DateTime? StartTime { get; set; }
        public DateTime? EndTime { get; set; }
        public bool? IsSuccessful { get; set; }
        public string AdminMachineIP	{ get; set; }
        public string User { get; set; }
        public string Text { get; set; }
        public string Source { get; set; }
        public OperationType OperationType { get; set; }
        public string[] TargetTypes { get; set; }
        public Hashtable Parameters { get; set; }
        public Dictionary<string, string> MetadataMap { get; set; }
    }
}
