/*
 * The body that GetUsersFromGroups posts as JSON, holding the caller's group list as given.
 */
using System.Collections.Generic;
using Obrotro.CloudServices.Directory.Api.Client.Models;

namespace Obrotro.CloudServices.Directory.Api.Client
{
    public sealed class UsersFromGroupsRequest
    {
        public IEnumerable<GroupRequest> Groups { get; set; }
    }
}
