/*
 * Holds GetAclResponse results keyed by string; the constructor creates the dictionary empty, so
 * Acls starts non-null.
 */
using System.Collections.Generic;

namespace Obrotro.Xaxd.Cloud.AclStore
{
    public sealed class GetAclsResponse
    {
        public GetAclsResponse()
        {
            Acls = new Dictionary<string, GetAclResponse>();
        }
        
        public IDictionary<string, GetAclResponse> Acls { get; set; }
    }
}
