/*
 * Input for DeletePendingAndActiveAdministratorsAsync, naming administrators by email, user id or
 * UcoId in separate lists.
 */
using System.Collections.Generic;

namespace Obrotro.CloudServices.Administrators.Client.Models
{
    public sealed class DeleteAdministratorModel
    {
        public IEnumerable<string> Emails { get; set; }
        public IEnumerable<string> UserIds { get; set; }
        public IEnumerable<string> UcoIds { get; set; }
    }
}
