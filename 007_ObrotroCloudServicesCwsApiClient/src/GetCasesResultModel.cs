/*
 * A support case with opener contact details, description, product, status, subject and its
 * comments. DateOpened, LastUpdated, ClosedDate and Severity are typed object, so callers must
 * inspect their runtime type before using them.
 */
using System.Collections.Generic;

namespace Obrotro.CloudServices.Cws.ApiClient
{
    public sealed class GetCasesResultModel
    {
        public string CaseNumber { get; set; }

        public object DateOpened { get; set; }

        public string Email { get; set; }

        public string FirstName { get; set; }

        public string LastName { get; set; }

        public object LastUpdated { get; set; }

        public object ClosedDate { get; set; }

        public string Description { get; set; }

        public string ServiceProduct { get; set; }

        public object Severity { get; set; }

        public string Status { get; set; }

        public string Subject { get; set; }

        public List<GetCaseCommentResultModel> CaseComments { get; set; }
    }
}
