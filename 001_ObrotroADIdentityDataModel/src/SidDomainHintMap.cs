/*
 * Plain record linking an account SID and name to a domain controller name and a creation time.
 * ToString shows the SID and the controller, writing empty text for nulls.
 */
using System;

namespace Obrotro.ADIdentity.DataModel
{
    public class SidDomainHintMap
    {
        public string DomainControllerName { get; set; }

        public string AccountSid { get; set; }

        public string AccountName { get; set; }

        public DateTime TimeCreated { get; set; }

        public override string ToString()
        {
            return base.ToString() + " : Name " + (AccountSid ?? string.Empty) + " (" + (DomainControllerName ?? string.Empty) + ")";
        }
    }
}
