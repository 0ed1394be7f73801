/*
 * Collects the per-administrator failures of a batch delete, together with a separately set count.
 */
using System.Collections.Generic;

namespace Obrotro.CloudServices.Administrators.Client.Models
{
    public sealed class DeleteAdministratorsErrorResponseModel
    {
        public IEnumerable<DeleteAdministratorErrorResponseModel> Items { get; set; }
        public int Count { get; set; }
    }
}
