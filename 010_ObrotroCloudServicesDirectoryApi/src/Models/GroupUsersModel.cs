/*
 * A page of GetUsersFromGroups results; pass Next back to fetch the following page.
 */
using System.Collections.Generic;

namespace Obrotro.CloudServices.Directory.Api.Client.Models
{
    public sealed class GroupUsersModel
    {
        public IEnumerable<GroupUserModel> Items { get; set; }

        public string Next { get; set; }
    }
}
