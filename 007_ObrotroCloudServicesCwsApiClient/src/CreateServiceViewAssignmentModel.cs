/*
 * Carries a service view assignment: the request names only the view, and the result pairs it with
 * a customer id.
 */
using System.ComponentModel.DataAnnotations;

namespace Obrotro.CloudServices.Cws.ApiClient
{
    public sealed class CreateServiceViewAssignmentResultModel
    {
        public string CustomerId { get; set; }

        public string ViewName { get; set; }
    }

    public sealed class CreateServiceViewAssignmentModel
    {
        /// <summary>
        /// Required makes data-annotation validation reject a null, empty or whitespace ViewName.
        /// </summary>
        [Required]
        public string ViewName { get; set; }
    }
}
