/*
 * Session outcome with id, bearer token, integer lifetime, the Internal and AutoOnboardingRequired
 * flags and the customer list. It has no OpenID token, unlike the other session models.
 */
using System.Collections.Generic;

namespace Obrotro.CloudServices.Cws.ApiClient
{
    public class SessionResultModel
    {
        public string SessionId { get; set; }

        public string BearerToken { get; set; }

        public int LifeTime { get; set; }

        public bool Internal { get; set; }

        public bool AutoOnboardingRequired { get; set; }

        public IEnumerable<SessionCustomerModel> CustomerList { get; set; }
    }
}
