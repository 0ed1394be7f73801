/*
 * Pairs a page of user identifiers with GroupsNotFound strings; Next carries the continuation
 * token.
 */
using System.Collections.Generic;

namespace Obrotro.CloudServices.Directory.Api.Client.Models
{
    public sealed class UsersFromGroupsModel
    {
        public IEnumerable<string> GroupsNotFound { get; set; }
        public IEnumerable<UserFromGroupsModel> Items { get; set; }

        public string Next { get; set; }
    }
}
