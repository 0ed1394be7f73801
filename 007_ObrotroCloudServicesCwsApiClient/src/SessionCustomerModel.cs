/*
 * A customer attached to a session: name, display name, nickname and org id.
 */
namespace Obrotro.CloudServices.Cws.ApiClient
{
    public sealed class SessionCustomerModel
    {
        public string Name { get; set; }

        public string DisplayName { get; set; }

        public string Nickname { get; set; }

        public string OrgId { get; set; }
    }
}
