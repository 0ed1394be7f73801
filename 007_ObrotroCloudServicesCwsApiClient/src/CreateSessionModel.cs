/*
 * Holds four strings passed together when starting a session; none carries a validation attribute.
 */
namespace Obrotro.CloudServices.Cws.ApiClient
{
    public sealed class CreateSessionModel
    {
        public string AuthorizationCode { get; set; }
        public string ClientId { get; set; }
        public string RedirectUri { get; set; }
        public string OrgId { get; set; }
    }
}
