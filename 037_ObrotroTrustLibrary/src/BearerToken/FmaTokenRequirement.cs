using System;

namespace Obrotro.Trust.Library.BearerToken
{
    /// <summary>
    /// POCO class containing settings for the FmaTokenHandler.
    /// </summary>
    /// <remarks>
    /// Since the caller can't assume null defaults, this structure exposes a set of nullable properties to allow the caller's
    /// setup code to determine which values to use.  The FmaTokenHandler constructors accept this structure, and initializers
    /// can set the values without requiring the caller to set each item.
    /// </remarks>
    public struct FmaTokenRequirement
    {
        /// <summary>
        /// Require presence of an expiration token.
        /// </summary>
        public bool? RequireExpiration { get; set; }
        /// <summary>
        /// Whether or not tokens being read by the handler must have a signature.
        /// </summary>
        public bool? RequireSignature { get; set; }

        /// <summary>
        /// Maximum amount of time difference that the handler should accept when computing token expiration.
        /// </summary>
        public TimeSpan? MaxClockSkew { get; set; }

        /// <summary>
        /// Name of an algorithm that the handler should use when validating tokens given to it.
        /// </summary>
        public string SigningAlgorithm { get; set; }
    }
}
