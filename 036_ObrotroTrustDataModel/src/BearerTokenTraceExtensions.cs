namespace Obrotro.Xaxd.Utils.Strings
{
    /// <summary>Renders a bearer token for traces without the part that makes it usable.</summary>
    public static class BearerTokenTraceExtensions
    {
        /// <summary>
        /// A JWT keeps its header and claims, its signature is dropped when <paramref name="dropSignature"/>;
        /// any other token shows only its length.
        /// </summary>
        public static string TraceBearerToken(this string token, bool dropSignature)
        {
            if (token == null)
            {
                return "**Null**";
            }

            var parts = token.Split('.');
            return dropSignature && parts.Length == 3
                ? parts[0] + "." + parts[1] + ".<signature removed>"
                : "<token of " + token.Length + " chars>";
        }
    }
}
