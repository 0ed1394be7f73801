/*
 * Pairs a set of permissions with the scopes they apply to.
 */
using System.Collections.Generic;

namespace Obrotro.CloudServices.Administrators.Client.Models
{
    public sealed class Policy
    {
        public IEnumerable<string> Permissions { get; set; }

        public IEnumerable<string> Scopes { get; set; }
    }
}
