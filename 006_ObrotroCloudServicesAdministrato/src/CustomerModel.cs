/*
 * Describes one customer linked to an administrator's token, with its service profile, access type
 * as text, geo, admin id and identity providers.
 */
using System.Collections.Generic;

namespace Obrotro.CloudServices.Administrators.Client.Models
{
   public sealed class CustomerModel
    {
        public string CustomerId { get; set; }
        public string ServiceProfile { get; set; }
        public string AccessType { get; set; }
        public string Geo { get; set; }
        public string AdminOid { get; set; }
        public IList<string> IdentityProviders { get; set; }
    }
}
