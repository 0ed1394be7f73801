/*
 * Holds one audit record of a document. The mock client fills one from the document's latest
 * write, with Data set to its values.
 */
namespace Obrotro.Xaxd.Cloud.DocumentStore
{
    public class AuditEntry
    {
        public string Key { get; set; }

        public string ETag { get; set; }

        public System.DateTimeOffset TimeStamp { get; set; }

        public string Provider { get; set; }

        public string ProcessingNode { get; set; }

        public object Data { get; set; }
    }
}
