using System.Security.Principal;

namespace Obrotro.Xaxd.Authentication.Models {
    /// <summary>
    /// Authentication constants
    /// </summary>
    public static class CoreConstants {
        /// <summary>
        /// Anonymous principal
        /// </summary>
        public static readonly GenericPrincipal AnonymousUser =
            new GenericPrincipal(
                new GenericIdentity("anonymous"),
                new[]
                {
            "User", "Service", "Instance"
                });
    }
}
