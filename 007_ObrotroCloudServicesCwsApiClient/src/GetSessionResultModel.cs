/*
 * Session details: id, bearer and OpenID tokens, integer lifetime, locale, attached customers, and
 * external provider claims as a string-keyed dictionary of untyped values. Compared with
 * DeleteSessionResultModel, it adds the locale and the claims.
 */
using System.Collections.Generic;
using Obrotro.CloudServices.Cws.ApiClient;

namespace Obrotro.CloudServices.Cws.ApiClient
{
    public sealed class GetSessionResultModel
    {
        public string SessionId { get; set; }

        public string BearerToken { get; set; }

        public string OpenIdToken { get; set; }

        public int LifeTime { get; set; }

        public string Locale { get; set; }

        public IEnumerable<SessionCustomerModel> CustomerList { get; set; }

        public IDictionary<string, object> ExternalProviderClaims { get; set; }
    }
}
