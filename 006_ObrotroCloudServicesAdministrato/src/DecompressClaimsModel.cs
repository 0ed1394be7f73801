/*
 * Carries raw claim name and value pairs sent to DecompressGroupClaimsAsync.
 */
using System.Collections.Generic;

namespace Obrotro.CloudServices.Administrators.Client.Models
{
    public class DecompressClaimsModel
    {
        public IEnumerable<KeyValuePair<string, string>> Claims { get; set; }
    }
}
