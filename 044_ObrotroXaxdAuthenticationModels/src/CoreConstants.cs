using System.Security.Claims;
using System.Security.Principal;

namespace Obrotro.Xaxd.Authentication.Models {
    /// <summary>
    /// Authentication constants
    /// </summary>
    public static class CoreConstants {
        /// <summary>
        /// Anonymous principal. It keeps the name "anonymous", under which the ACL store looks up
        /// anonymous callers, but has no authentication type, so it is not authenticated, and it
        /// holds no roles.
        /// </summary>
        public static readonly GenericPrincipal AnonymousUser =
            new GenericPrincipal(
                new ClaimsIdentity(new[] { new Claim(ClaimsIdentity.DefaultNameClaimType, "anonymous") }, string.Empty),
                new string[]
                {
                });
    }
}
