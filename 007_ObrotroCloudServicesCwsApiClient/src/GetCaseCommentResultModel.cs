/*
 * A case comment with author, body and role. CreatedDate is typed object, not DateTime, so its
 * runtime type must be checked before use.
 */
namespace Obrotro.CloudServices.Cws.ApiClient
{
    public sealed class GetCaseCommentResultModel
    {
        public string SalesforceId { get; set; }

        public object CreatedDate { get; set; }

        public string CreatedBy { get; set; }

        public string CommentBody { get; set; }

        public string Role { get; set; }
    }
}
