/*
 * Pairs one Acl with the HTTP status returned for it; the constructor sets both, and both stay
 * settable.
 */
using System.Net;

namespace Obrotro.Xaxd.Cloud.AclStore
{
    public sealed class GetAclResponse
    {
        public GetAclResponse(Acl acl, HttpStatusCode status)
        {
            Acl = acl;
            HttpStatusCode = status;
        }

        public Acl Acl { get; set; }

        public HttpStatusCode HttpStatusCode { get; set; }
    }
}
