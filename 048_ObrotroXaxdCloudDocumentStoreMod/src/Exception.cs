// Missing piece written from its callers (049 MockClient.GetDocumentsAsync): the service's Exception
// model, the failure a result entry carries (DocumentWithRequestAndStatusCode, ScriptResponse,
// BulkQueryParams). It sits in this namespace so those entries name it rather than System.Exception.
namespace Obrotro.Xaxd.Cloud.DocumentStore.Models
{
    public class Exception
    {
        public string Message { get; set; }

        public string Source { get; set; }

        public string StackTrace { get; set; }
    }
}
