using System;

namespace Obrotro.Fma.Sdk.Registry
{
    /// <summary>
    /// Specific RegKeyDeletedException Exception to imply that a parent of a watch registry key has been deleted (or at least we think that has happened).
    /// </summary>
    public class RegKeyDeletedException : Exception
    {
        /// <summary>
        /// Exception explaining to watching registry key that a parent of that key has been deleted (or at least we think that has happened).
        /// </summary>
        /// <param name="message">An explanatory message for the exception. Do not use it for unimportant information about the exception (use insted the debug or information logs).</param>
        public RegKeyDeletedException(string message)
            : base(message)
        {
        }
    }
}
