using System;
using System.Linq;

namespace Obrotro.CloudServices.Security
{
    /// <summary>
    /// Tells which names or values must be kept out of logs.
    /// </summary>
    public static class Scrubber
    {
        private static readonly string[] SecretWords = { "password", "pwd", "secret", "key", "token", "credential", "signature" };

        /// <summary>
        /// True when the text (a property name or a value) contains one of the secret words,
        /// whatever its case, e.g. "Password", "ServiceKey" or "access_token=abc".
        /// </summary>
        public static bool IsSecret(string text)
        {
            return !string.IsNullOrEmpty(text) && SecretWords.Any(w => text.IndexOf(w, StringComparison.OrdinalIgnoreCase) >= 0);
        }
    }
}
