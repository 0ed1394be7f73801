/*
 * Holds the user claims nested in the token claims model: a customer list, Oid, Sid, Upn and
 * email.
 */
using System.Collections.Generic;

namespace Obrotro.CloudServices.Administrators.Client.Models
{
    public sealed class UserClaims
    {
        public IEnumerable<string> Customers { get; set; }
        public string Oid { get; set; }
        public string Sid { get; set; }
        public string Upn { get; set; }
        public string Email { get; set; }
    }
}
