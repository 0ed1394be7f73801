/*
 * Holds the outcome of creating a case: case number, status text and error message. None is marked
 * Required, so each may be null.
 */
using Obrotro.CloudServices.ApiModels.Sanitize;
using System.ComponentModel.DataAnnotations;
using Obrotro.CloudServices.ApiModels.Validation;

namespace Obrotro.CloudServices.Cws.Api.CaseServiceModels
{
    public sealed class CreateCaseResultModel
    {
        [Sanitize]
        [IntNumber]
        public string CaseNumber { get; set; }

        /// <summary>
        /// Status and ErrorMessage share an 8192-character cap, and the sample leaves ErrorMessage
        /// empty.
        /// </summary>
        [Sanitize]
        [StringLength(8192)]
        public string Status { get; set; }

        [Sanitize]
        [StringLength(8192)]
        public string ErrorMessage { get; set; }
        
        internal static CreateCaseResultModel Sample
        {
            get
            {
                return new CreateCaseResultModel
                {
                    CaseNumber = "66286260",
                    Status = "Success",
                    ErrorMessage = ""
                };
            }
        }
    }
}
