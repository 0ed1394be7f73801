/*
 * Plain holder for three result strings; any of them may stay null.
 */
namespace Obrotro.CloudServices.Cws.ApiClient
{
    public sealed class CreateCaseResultModel
    {
        public string CaseNumber { get; set; }
        public string Status { get; set; }
        public string ErrorMessage { get; set; }
    }
}
