using System.ComponentModel.DataAnnotations;

namespace Obrotro.CloudServices.Cws.Api.ServiceView
{
    /// <summary>
    /// Request to assign a named service view to a customer.
    /// </summary>
    public class CreateServiceViewAssignmentModel
    {
        /// <summary>
        /// Default C# regex doesn't allow Unicode without some finagling. Since this is only for service users we can make it ASCII only.
        /// </summary>
        [Required]
        [RegularExpression(@"^[a-zA-Z0-9]+$")]
        public string ViewName { get; set; }

        internal static CreateServiceViewAssignmentModel Sample
        {
            get
            {
                return new CreateServiceViewAssignmentModel()
                {
                    ViewName = "default"
                };
            }
        }
    }
}
