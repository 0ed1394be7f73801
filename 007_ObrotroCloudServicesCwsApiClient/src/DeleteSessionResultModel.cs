/*
 * Holds a session id, bearer and OpenID tokens, an integer lifetime and the customers attached to
 * the session.
 */
using System.Collections.Generic;
using Obrotro.CloudServices.Cws.ApiClient;

namespace Obrotro.CloudServices.Cws.ApiClient
{
    public class DeleteSessionResultModel
    {
        public string SessionId { get; set; }

        public string BearerToken { get; set; }

        public string OpenIdToken { get; set; }

        public int LifeTime { get; set; }

        public IEnumerable<SessionCustomerModel> CustomerList { get; set; }
    }
}
