/*
 * Declares the directory service calls that DirectoryClient implements: a ping, user and object
 * queries, a paged group-membership lookup and a user status check. Dispose the client when done.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using Obrotro.CloudServices.Directory.Api.Client.Models;
using Obrotro.CloudServices.ServiceRuntime.ApiClient;

namespace Obrotro.CloudServices.Directory.Api.Client
{
    public interface IDirectoryClient : IDisposable
    {
        Task<bool> Ping();
        Task<bool> Ping(CancellationToken cancellationToken);
        /// <summary>
        /// Null arguments are replaced with defaults: query options asking for '+default'
        /// attributes, and a context sent as IdentityProvider All.
        /// </summary>
        Task<UsersModel> GetUsers(RequestQueryOptions? queryOptions = null, IDirectoryContext? directoryContext = null, bool includeGroups = false);
        Task<UsersModel> GetUsers(RequestQueryOptions queryOptions, IDirectoryContext directoryContext, bool includeGroups, CancellationToken cancellationToken);
        /// <summary>
        /// Pass the previous page's Next back to continue; take goes in the query string.
        /// </summary>
        Task<GroupUsersModel> GetUsersFromGroups(IEnumerable<GroupRequest> groups, string? next = null, int take = 100, bool dedupeResults = true, CancellationToken cancellationToken = new CancellationToken());
        Task<UsersModel> ValidateUser(UserStatusRequest userStatusRequest, CancellationToken cancellationToken = new CancellationToken());
        Task<UsersModel> GetObjects(RequestQueryOptions? queryOptions = null, IDirectoryContext? directoryContext = null, bool includeGroups = false);
        Task<UsersModel> GetObjects(RequestQueryOptions queryOptions, IDirectoryContext directoryContext, bool includeGroups, CancellationToken cancellationToken);
    }
}
