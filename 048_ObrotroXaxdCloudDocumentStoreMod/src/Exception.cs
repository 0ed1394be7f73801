namespace Obrotro.Xaxd.Cloud.DocumentStore.Models
{
    /// <summary>
    /// The failure a result entry carries (DocumentWithRequestAndStatusCode, ScriptResponse,
    /// BulkQueryParams).
    /// </summary>
    public class Exception
    {
        public string Message { get; set; }

        public string Source { get; set; }

        public string StackTrace { get; set; }
    }
}
