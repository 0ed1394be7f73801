/*
 * Holds one case with its comments as GetCaseCommentResultModel items. The dates and Severity are
 * typed object, so what they hold depends on whatever the filling code assigns.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using Obrotro.CloudServices.ApiModels.Sanitize;
using Obrotro.CloudServices.ApiModels.Validation;

namespace Obrotro.CloudServices.Cws.Api.CaseServiceModels
{
    public sealed class GetCasesResultModel
    {
        [Sanitize]
        [IntNumber]
        public string CaseNumber { get; set; }

        /// <summary>
        /// DateOpened, LastUpdated and ClosedDate are object rather than DateTime, so a null, a
        /// DateTime or any other value fits without a cast; callers must check the runtime type.
        /// </summary>
        public object DateOpened { get; set; }
        
        [Sanitize]
        [EmailAddress]
        public string Email { get; set; }
        
        [Sanitize]
        [Name]
        public string FirstName { get; set; }
        
        [Sanitize]
        [Name]
        public string LastName { get; set; }

        public object LastUpdated { get; set; }
        
        public object ClosedDate { get; set; }

        [Sanitize]
        [StringLength(32768)]
        public string Description { get; set; }

        [Sanitize]
        [ShortString]
        public string ServiceProduct { get; set; }
        
        /// <summary>
        /// Also object: the sample puts a boxed int 3 here, unlike CreateCaseModel, where Severity
        /// is a plain int.
        /// </summary>
        public object Severity { get; set; }
        
        [Sanitize]
        [ShortString]
        public string Status { get; set; }

        [Sanitize]
        [StringLength(255)]
        public string Subject { get; set; }

        [Sanitize]
        [Collection]
        public List<GetCaseCommentResultModel> CaseComments { get; set; }

        public static GetCasesResultModel Sample
        {
            get
            {
                // ClosedDate is left null; both parsed times have no offset, so the server's local
                // zone decides their UTC values.
                return new GetCasesResultModel
                {
                    CaseNumber = "72039087",
                    DateOpened = DateTimeOffset.Parse("2016-11-13 22:29:44").UtcDateTime,
                    LastUpdated = DateTimeOffset.Parse("2016-11-13 22:29:52").UtcDateTime,
                    Description = "Test demo Description4",
                    Email = "demo.test@obrotro.example",
                    FirstName = "demo",
                    LastName = "test",
                    ServiceProduct = "CWC Platform",
                    Severity = 3,
                    Status = "Open - Unassigned",
                    Subject = "Demo/Trial Request",
                    CaseComments = new List<GetCaseCommentResultModel>{ GetCaseCommentResultModel.Sample }
                };
            }
        }
    }
}
