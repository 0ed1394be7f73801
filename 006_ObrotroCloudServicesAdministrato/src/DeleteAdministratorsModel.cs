/*
 * Input for DeleteAdministratorsAsync, naming administrators by user id or UcOid.
 */
using System.Collections.Generic;

namespace Obrotro.CloudServices.Administrators.Client.Models
{
    public sealed class DeleteAdministratorsModel
    {
        public IEnumerable<string> UserIds { get; set; }
        public IEnumerable<string> UcOids { get; set; }
    }
}
