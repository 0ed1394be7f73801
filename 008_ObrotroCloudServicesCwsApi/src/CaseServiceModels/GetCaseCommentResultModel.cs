/*
 * Holds one comment on a case. CreatedDate is typed object, so any value can sit there, and the
 * sample stores a DateTime.
 */
using System;
using System.ComponentModel.DataAnnotations;
using Obrotro.CloudServices.ApiModels.Sanitize;
using Obrotro.CloudServices.ApiModels.Validation;

namespace Obrotro.CloudServices.Cws.Api.CaseServiceModels
{
    public sealed class GetCaseCommentResultModel
    {
        [Sanitize]
        [Identifier]
        public string SalesforceId { get; set; }

        public object CreatedDate { get; set; }

        [Sanitize]
        [Name]
        public string CreatedBy { get; set; }
        
        [Sanitize]
        [StringLength(255)]
        public string CommentBody { get; set; }
        
        [Sanitize]
        [ShortString]
        public string Role { get; set; }

        public static GetCaseCommentResultModel Sample
        {
            get
            {
                // The parsed text has no offset, so DateTimeOffset.Parse applies the server's
                // local offset before UtcDateTime converts, and the stored time depends on the
                // machine's time zone.
                return new GetCaseCommentResultModel
                {
                    SalesforceId = "00ag000000",
                    CreatedDate = DateTimeOffset.Parse("2016-11-13 02:29:44").UtcDateTime,
                    CommentBody = "Waiting for deep dive",
                    CreatedBy = "Demo User",
                    Role = "Admin"
                };
            }
        }
    }
}
