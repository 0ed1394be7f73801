/*
 * Request and result shapes for creating a service view; the request has only service names, and
 * the result requires both name and services.
 */
using System.ComponentModel.DataAnnotations;

namespace Obrotro.CloudServices.Cws.ApiClient
{
    public sealed class CreateServiceViewModel
    {
        public string[] ServiceNames { get; set; }
    }

    public sealed class CreateServiceViewResultModel
    {
        [Required]
        public string ViewName { get; set; }

        [Required]
        public string[] ServiceNames { get; set; }
    }
}
