namespace Obrotro.Xaxd.Wcf.Client.Models;

/// <summary>
/// Renders bearer tokens for trace and log text without writing the whole secret.
/// </summary>
public static class BearerTokenHelper
{
    /// <summary>
    /// "**not-set**" for a missing token; otherwise, when <paramref name="shorten"/> is set, its first and
    /// last four characters (a token of eight characters or fewer is fully masked), else only "**set**".
    /// </summary>
    public static string TraceSafeToken(string token, bool shorten)
    {
        if (string.IsNullOrEmpty(token))
        {
            return "**not-set**";
        }

        if (!shorten)
        {
            return "**set**";
        }

        return token.Length <= 8 ? "****" : token.Substring(0, 4) + "..." + token.Substring(token.Length - 4);
    }
}
