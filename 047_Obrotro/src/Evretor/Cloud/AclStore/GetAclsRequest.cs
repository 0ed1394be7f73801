/*
 * Carries the identities to fetch, an ETags map and a SkipCache flag; the constructor starts both
 * collections empty instead of null.
 */
using System.Collections.Generic;

namespace Obrotro.Xaxd.Cloud.AclStore
{
    public sealed class GetAclsRequest
    {
        public GetAclsRequest()
        {
            ETags = new Dictionary<string, string>();
            Identities = new List<string>();
        }
        
        public IList<string> Identities { get; set; }
        
        public IDictionary<string, string> ETags { get; set; }
        
        public bool SkipCache { get; set; }
    }
}
