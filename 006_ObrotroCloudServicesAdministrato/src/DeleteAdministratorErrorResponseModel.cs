/*
 * Records one administrator that a batch delete could not remove, with its status code and
 * message.
 */
namespace Obrotro.CloudServices.Administrators.Client.Models
{
    public sealed class DeleteAdministratorErrorResponseModel
    {
        public string AdministratorId { get; set; }
        public int StatusCode { get; set; }
        public string ErrorMessage { get; set; }
    }
}
