namespace Obrotro.Fma.Sdk.InterServiceManager
{
    using System;
    using System.Collections.Generic;
    using System.IdentityModel.Claims;
    using System.IdentityModel.Policy;
    using System.Security.Principal;
    using System.ServiceModel;
    using System.Threading;
    using System.Web;

    /// <summary>
    /// Implements a IAuthorizationPolicy.
    /// </summary>
    public sealed class ObviNexAuthorizationPolicy : IAuthorizationPolicy
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ObviNexAuthorizationPolicy"/> class.
        /// </summary>
        public ObviNexAuthorizationPolicy()
        {
            // A new GUID per instance satisfies the rule that Id is unique for each policy.
            this.Id = Guid.NewGuid().ToString();
        }

        /// <summary>
        /// Returns the entity that issued the authorization policy.
        /// </summary>
        public ClaimSet Issuer => ClaimSet.System;

        /// <summary>
        /// Gets a string identifier that uniquely identifies an authorization policy.
        /// </summary>
        public string Id { get; }

        /// <summary>
        /// Checks if authenticated identities in the evaluation context can pass the conditions stated in the authorization policy.
        /// </summary>
        /// <param name="evaluationContext">Provides a mechanism for interacting with the collection of all authorization policies for a service and authentication and authorization details provided by the Windows Identity Foundation (WIF) authorization infrastructure to all authorization policies associated with a service.</param>
        /// <param name="state">Windows Identity Foundation (WIF) authorization infrastructure-provided opaque object that is passed to successive invocations of an IAuthorizationPolicy.Evaluate(System.IdentityModel.Policy.EvaluationContext,System.Object@) implementation by the WIF authorization infrastructure-provided. This allows the policy to retain state between invocations.</param>
        /// <returns>true if the supplying policy conditions have been met; otherwise, false.</returns>
        public bool Evaluate(EvaluationContext evaluationContext, ref object state)
        {
            IPrincipal principal = null;

            // Only a message property named "Principal" is considered.
            if (OperationContext.Current.IncomingMessageProperties.ContainsKey("Principal"))
            {
                principal = OperationContext.Current.IncomingMessageProperties["Principal"] as IPrincipal;
                // A value that is not an IPrincipal is treated as absent, and the anonymous branch
                // below runs.
                if (principal != null)
                {
                    evaluationContext.Properties["Principal"] = principal;
                    evaluationContext.Properties["Identities"] = new List<IIdentity> { principal.Identity };
                    // The thread principal and, under ASP.NET, HttpContext.User are both set so
                    // that every way of reading the caller's identity agrees.
                    Thread.CurrentPrincipal = principal;
                    if (HttpContext.Current != null)
                    {
                        HttpContext.Current.User = principal;
                    }
                }
            }

            // An anonymous Windows principal is the fallback, so later code always finds a
            // "Principal" and "Identities" entry.
            if (principal == null)
            {
                principal = new WindowsPrincipal(WindowsIdentity.GetAnonymous());

                evaluationContext.Properties["Principal"] = principal;
                evaluationContext.Properties["Identities"] = new List<IIdentity> { principal.Identity };
                Thread.CurrentPrincipal = principal;
                if (HttpContext.Current != null)
                {
                    HttpContext.Current.User = principal;
                }
            }

            // This policy always returns true. It only attaches an identity and never denies a
            // call.
            return true;
        }
    }
}
