/*
 * Holds a comment to add to a case: every property is required and carries Sanitize, with length
 * caps and format attributes on the contact fields and the case number.
 */
using System.ComponentModel.DataAnnotations;
using Obrotro.CloudServices.ApiModels.Sanitize;
using Obrotro.CloudServices.ApiModels.Validation;

namespace Obrotro.CloudServices.Cws.Api.CaseServiceModels
{
    public class CreateCaseCommentModel
    {
        /// <summary>
        /// Kept as a string; the IntNumber attribute, not the type, governs whether it holds a
        /// number.
        /// </summary>
        [Required]
        [Sanitize]
        [IntNumber]
        public string CaseNumber { get; set; }

        /// <summary>
        /// StringLength caps the body at 3500 characters; Required already rejects an empty or
        /// whitespace-only body.
        /// </summary>
        [Required]
        [Sanitize]
        [StringLength(3500)]
        public string CommentBody { get; set; }

        [Required]
        [Name]
        [Sanitize]
        public string CreatedBy { get; set; }

        /// <summary>
        /// StringLength(80) and EmailAddress both apply, so an address must pass the format check
        /// and stay within 80 characters.
        /// </summary>
        [Required]
        [Sanitize]
        [StringLength(80)]
        [EmailAddress]
        public string Email { get; set; }

        [Required]
        [Name]
        [StringLength(40)]
        [Sanitize]
        public string FirstName { get; set; }

        [Required]
        [Name]
        [StringLength(80)]
        [Sanitize]
        public string LastName { get; set; }

        [Required]
        [OrgId]
        [Sanitize]
        public string OrgId { get; set; }

        internal static CreateCaseCommentModel Sample
        {
            get
            {
                return new CreateCaseCommentModel
                {
                    CaseNumber = "111",
                    CommentBody = "Test the body of the comment",
                    CreatedBy = "",
                    Email = "test.sample@obrotro.example",
                    FirstName = "test",
                    LastName = "sample",
                    OrgId = "012345"
                };
            }
        }
    }
}
