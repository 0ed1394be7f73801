/*
 * Holds the fields for opening a case: contact details, subject, severity, description and service
 * product. Every string field is required and capped by StringLength.
 */
using Obrotro.CloudServices.ApiModels.Sanitize;
using System.ComponentModel.DataAnnotations;
using Obrotro.CloudServices.ApiModels.Validation;

namespace Obrotro.CloudServices.Cws.Api.CaseServiceModels
{
    public sealed class CreateCaseModel
    {
        [Required]
        [Sanitize]
        [StringLength(80)]
        [EmailAddress]
        public string Email { get; set; }

        [Required]
        [Sanitize]
        [StringLength(40)]
        [Name]
        public string FirstName { get; set; }

        [Required]
        [Sanitize]
        [StringLength(80)]
        [Name]
        public string LastName { get; set; }

        [Required]
        [Sanitize]
        [OrgId]
        public string OrgId { get; set; }

        [Required]
        [Sanitize]
        [StringLength(255)]
        public string Subject { get; set; }

        /// <summary>
        /// Carries no attributes, so any int passes, and an instance that never sets it holds 0.
        /// </summary>
        public int Severity { get; set; }

        /// <summary>
        /// Up to 32768 characters, the largest cap in this model.
        /// </summary>
        [Required]
        [Sanitize]
        [StringLength(32768)]
        public string Description { get; set; }

        /// <summary>
        /// AllowEmptyStrings = true lets an empty string through, as the sample uses, while null is
        /// still rejected; the other required strings here reject empty text.
        /// </summary>
        [Required(AllowEmptyStrings = true)]
        [Sanitize]
        [StringLength(8192)]
        public string ServiceProduct { get; set; }

        internal static CreateCaseModel Sample
        {
            get
            {
                return new CreateCaseModel
                {
                    Email = "test@gmail.com",
                    FirstName = "testfirst",
                    LastName = "testlast",
                    OrgId = "50160922",
                    Subject = "Demo Trial Request",
                    Severity = 2,
                    Description = "Test demo Description4",
                    ServiceProduct = ""
                };
            }
        }
    }
}
