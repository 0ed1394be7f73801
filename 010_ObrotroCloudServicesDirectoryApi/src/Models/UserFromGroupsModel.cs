/*
 * Holds only the object identifier of one user.
 */
namespace Obrotro.CloudServices.Directory.Api.Client.Models
{
    public sealed class UserFromGroupsModel
    {
        public string Oid { get; set; }
    }
}
