using System;
using System.Runtime.InteropServices;
using System.Security.Principal;

namespace Obrotro.Xaxd.Authentication.Models {
    /// <summary>
    /// Represents a Cwc instance identity
    /// </summary>
    [Serializable]
    [ComVisible(true)]
    public sealed class ObviNexIdentity : GenericIdentity {
        /// <summary>
        /// Creates a new instance of a <see cref="ObviNexIdentity"/> class.
        /// </summary>
        /// <param name="name">Name of identity.</param>
        /// <param name="instanceId">Instance id of identity.</param>
        /// <param name="isSelf">Flag indicating whether or not this identity
        /// represents the account it came from.</param>
        /// <param name="duration">Duration for caching the identity.</param>
        /// <param name="isAuthenticated">Flag to continue with CWC authentication.</param>
        public ObviNexIdentity(
            string name,
            string instanceId,
            bool isSelf,
            TimeSpan? duration,
            bool isAuthenticated)
            : base(name, "Cwc") {
            // The instance id is stored unchecked and may be null or empty. Nothing here ties it
            // to the name.
            InstanceId = instanceId;
            // The base constructor receives "Cwc", but the AuthenticationType override returns
            // "cwc". Comparisons that depend on case will see the overridden value.
            IsSelf = isSelf;
            // The duration may be null. A zero or negative TimeSpan is stored unchanged.
            Duration = duration;
            // The base class would report any non-empty name as authenticated. This flag overrides
            // that, so the caller alone decides, whatever the name holds.
            IsAuthenticated = isAuthenticated;
        }

        /// <summary>
        /// Flag indicating whether or not this instance identity is authenticated.
        /// </summary>
        public override bool IsAuthenticated { get; }

        /// <summary>
        /// Type of authentication
        /// </summary>
        public override string AuthenticationType => "cwc";

        /// <summary>
        /// The instance id.
        /// </summary>
        public string InstanceId { get; }

        /// <summary>
        /// Flag indicating whether or not this instance identity represents the account it came from.
        /// </summary>
        public bool IsSelf { get; }

        /// <summary>
        /// Duration for caching the identity.
        /// </summary>
        public TimeSpan? Duration { get; }
    }
}
