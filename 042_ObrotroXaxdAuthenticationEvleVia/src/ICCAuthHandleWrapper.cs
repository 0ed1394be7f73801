namespace Obrotro.Xaxd.Authentication.EvleVia
{
    using System;
    using System.Collections.Generic;
    using System.Threading;
    using System.Threading.Tasks;
    using Obrotro.CloudServices.Security.CCAuth;
    using Obrotro.CloudServices.Security.CCAuth.Net;

    /// <summary>
    /// An interface which provides method signatures to work with CCAuthHandle.
    /// </summary>
    /// <seealso cref="System.IDisposable" />
    public interface ICCAuthHandleWrapper : IDisposable
    {
        /// <summary>
        /// Checks the access.
        /// </summary>
        /// <param name="accessPolicy">The access policy.</param>
        /// <param name="context">The context.</param>
        /// <returns><c>true</c> if [presented policy] [the specified access policy] is permitted, <c>false</c> otherwise.</returns>
        bool CheckAccess(AccessPolicy accessPolicy, AccessQueryContext context);

        /// <summary>
        /// Gets the required policy.
        /// </summary>
        /// <param name="accessPolicy">The access policy.</param>
        /// <param name="customerId">The customer identifier.</param>
        /// <param name="serviceName">Name of the service.</param>
        /// <param name="serviceProfile">The service profile.</param>
        /// <returns>AccessPolicy.</returns>
        AccessPolicy GetRequiredPolicy(AccessPolicy accessPolicy, string customerId, string serviceName, string serviceProfile);

        /// <summary>
        /// Gets the required policy.
        /// </summary>
        /// <param name="accessPolicy">The access policy.</param>
        /// <param name="customerId">The customer identifier.</param>
        /// <returns>AccessPolicy.</returns>
        AccessPolicy GetRequiredPolicy(AccessPolicy accessPolicy, string customerId);

        /// <summary>
        /// Checks the access.
        /// </summary>
        /// <param name="requiredPolicies">Obrotro Cloud requires, a list of policies that are required.</param>
        /// <param name="context">The context.</param>
        /// <param name="token">The token.</param>
        /// <returns>Boolean indicating whether the given policy is met.</returns>
        Task<bool> CheckAccessAsync(IList<AccessPolicy> requiredPolicies, AccessQueryContext context, CancellationToken token = default);

        /// <summary>
        /// Checks the access.
        /// </summary>
        /// <param name="requiredPolicy">The policy that is required.</param>
        /// <param name="context">The context.</param>
        /// <param name="token">The token.</param>
        /// <returns>Boolean indicating whether the given policy is met.</returns>
        Task<bool> CheckAccessAsync(AccessPolicy requiredPolicy, AccessQueryContext context, CancellationToken token = default);

        /// <summary>
        /// Validates the identity asynchronously.
        /// </summary>
        /// <param name="authorizationHeader">The authorization header.</param>
        /// <param name="validationContext">The validation context.</param>
        /// <param name="token">The token.</param>
        /// <returns>Task[IIdentityValidationResult].</returns>
        Task<IIdentityValidationResult> ValidateIdentityAsync(string authorizationHeader, IdentityValidationContext validationContext, CancellationToken token = default);

        /// <summary>
        /// Validates the identity asynchronously.
        /// </summary>
        /// <param name="authorizationHeader">The authorization header.</param>
        /// <param name="requestMessage">The request message.</param>
        /// <param name="validationContext">The validation context.</param>
        /// <param name="token">The token.</param>
        /// <returns>Task&lt;IIdentityValidationResult&gt;.</returns>
        Task<IIdentityValidationResult> ValidateIdentityAsync(string authorizationHeader, RequestMessage requestMessage, IdentityValidationContext validationContext, CancellationToken token = default);
    }
}
