using System;
using System.Collections.Generic;
using System.Security.Principal;
using System.Threading.Tasks;
using Microsoft.Extensions.Logging;

using Obrotro.Xaxd.Rest.Client.Interfaces;

namespace Obrotro.Xaxd.Cloud.AclStore
{
    /// <summary>
    /// AclStore Client Access Checker
    /// </summary>
    public sealed class AclClientAccessChecker
    {
        private readonly IClient _httpClient;
        private readonly IClient _fileClient;

        /// <summary>
        /// Initializes a new instance of the <see cref="AclClientAccessChecker"/> class.
        /// </summary>
        /// <param name="httpClient">The http client.</param>
        /// <param name="fileClient">The file client.</param>
        /// <exception cref="System.ArgumentNullException">
        /// httpClient
        /// or
        /// fileClient
        /// </exception>
        public AclClientAccessChecker(
            IClient httpClient,
            IClient fileClient)
        {
            // Both clients are required. The file client is passed through on every check
            // alongside the HTTP client.
            _httpClient = httpClient ?? throw new ArgumentNullException(nameof(httpClient));
            _fileClient = fileClient ?? throw new ArgumentNullException(nameof(fileClient));
        }

        /// <summary>
        /// Checks the access asynchronous.
        /// </summary>
        /// <param name="aclCategory">The acl category.</param>
        /// <param name="aclAltCategory">The alternative acl category.</param>
        /// <param name="resourceId">The resource identifier.</param>
        /// <param name="callerName">Name of the caller.</param>
        /// <param name="authProvider">The authentication provider.</param>
        /// <param name="permissions">The permissions.</param>
        /// <param name="logger">The logger.</param>
        /// <param name="exemptions">The exemptions.</param>
        /// <param name="correlationId">The correlation identifier.</param>
        /// <param name="parameters">The parameters.</param>
        /// <returns>Task.</returns>
        public async Task CheckAccessAsync(
            string aclCategory,
            string aclAltCategory,
            string resourceId,
            string callerName,
            string authProvider,
            string[] permissions,
            ILogger logger,
            string[] exemptions = null,
            string correlationId = null,
            IDictionary<string, string> parameters = null)
        {
            // Converts the service caller name and auth provider into a principal, then runs the
            // same check as the principal overload.
            var identity = callerName.ServiceNameToPrincipal(authProvider);
            await CheckAccessAsync(aclCategory, aclAltCategory, resourceId, identity, permissions, logger, exemptions, correlationId, parameters).ConfigureAwait(false);
        }

        /// <summary>
        /// Checks the access asynchronous.
        /// </summary>
        /// <param name="aclCategory">The acl category.</param>
        /// <param name="aclAltCategory">The alternative acl category.</param>
        /// <param name="resourceId">The resource identifier.</param>
        /// <param name="identity">The identity.</param>
        /// <param name="permissions">The permissions.</param>
        /// <param name="logger">The logger.</param>
        /// <param name="exemptions">The exemptions.</param>
        /// <param name="correlationId">The correlation identifier.</param>
        /// <param name="parameters">The parameters.</param>
        /// <returns>Task.</returns>
        public Task CheckAccessAsync(
            string aclCategory,
            string aclAltCategory,
            string resourceId,
            IPrincipal identity,
            string[] permissions,
            ILogger logger,
            string[] exemptions = null,
            string correlationId = null,
            IDictionary<string, string> parameters = null)
        {
            // Delegates to the CheckAccessAsync extension on the HTTP client. Exemptions,
            // correlation id and parameters are passed through unchanged, with null allowed for
            // each.
            return _httpClient.CheckAccessAsync(_fileClient, aclCategory, aclAltCategory, resourceId, identity, permissions, logger, exemptions, correlationId, parameters);
        }
    }
}
