using System;
using System.Runtime.InteropServices;
using System.Security.Principal;

namespace Obrotro.Xaxd.Authentication.Models {
    /// <summary>
    /// Represents a Thoth instance identity
    /// </summary>
    [Serializable]
    [ComVisible(true)]
    public sealed class ThothIdentity : GenericIdentity {
        /// <summary>
        /// Creates a new instance of a <see cref="ThothIdentity"/> class.
        /// </summary>
        /// <param name="name">Name of identity.</param>
        /// <param name="duration">Duration for caching the identity.</param>
        /// <param name="isAuthenticated">Flag to continue with Thoth authentication.</param>
        public ThothIdentity(string name, TimeSpan? duration, bool isAuthenticated)
            : base(name, "Thoth") {
            // The duration may be null and is stored without checking its range. The overridden
            // AuthenticationType returns "thoth", not the "Thoth" passed to the base constructor.
            Duration = duration;
            // This overrides the base rule that a non-empty name means authenticated. The caller's
            // flag is the only source of the result.
            IsAuthenticated = isAuthenticated;
        }

        /// <summary>
        /// Flag indicating whether or not this instance identity is authenticated.
        /// </summary>
        public override bool IsAuthenticated { get; }

        /// <summary>
        /// Type of authentication
        /// </summary>
        public override string AuthenticationType => "thoth";
        
        /// <summary>
        /// Duration for caching the identity.
        /// </summary>
        public TimeSpan? Duration { get; }
    }
}
