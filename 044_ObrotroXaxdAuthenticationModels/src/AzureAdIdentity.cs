using System;
using System.Runtime.InteropServices;
using System.Security.Principal;

namespace Obrotro.Xaxd.Authentication.Models {
    /// <summary>
    /// Represents an Azure AD identity
    /// </summary>
    [Serializable]
    [ComVisible(true)]
    public sealed class AzureAdIdentity : GenericIdentity {
        /// <summary>
        /// Creates a new instance of <see cref="AzureAdIdentity"/>
        /// </summary>
        /// <param name="name">Name</param>
        /// <param name="isSelf">Flag indicating if identity is self</param>
        /// <param name="duration">Duration</param>
        /// <param name="isAuthenticated">Flag to continue with AAD authentication</param>
        public AzureAdIdentity(string name, bool isSelf, TimeSpan? duration, bool isAuthenticated)
            : base(name, "AzureAd") {
            // These getter-only properties can only be set here, so each value is fixed for the
            // life of the identity.
            IsSelf = isSelf;
            // May be null. The value is stored as given, without any range check.
            Duration = duration;
            // The flag replaces GenericIdentity's own rule, which treats any non-empty name as
            // authenticated. A named identity built with false therefore reports itself
            // unauthenticated.
            IsAuthenticated = isAuthenticated;
        }

        
        /// <inheritdoc />
        public override bool IsAuthenticated { get; }

        /// <inheritdoc />
        public override string AuthenticationType => "azuread";

        /// <summary>
        /// Flag indicating whether or not this identity represents the account it came from.
        /// </summary>
        public bool IsSelf { get; }

        /// <summary>
        /// Duration for caching the identity.
        /// </summary>
        public TimeSpan? Duration { get; }
    }
}
