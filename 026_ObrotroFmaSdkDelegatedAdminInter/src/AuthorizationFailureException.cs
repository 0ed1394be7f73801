namespace Obrotro.Fma.Sdk.DelegatedAdminInterfaces
{
    /// <summary>
    /// Authorization exception class
    /// </summary>
    public class AuthorizationFailureException : System.UnauthorizedAccessException
    {
        /// <summary>
        /// Exception constructor with message, operation and inner exception 
        /// </summary>
        /// <param name="message">Error message for the exception</param>
        /// <param name="operation">Operation failed due to authorization failure</param>
        /// <param name="inner">Inner exception</param>
        public AuthorizationFailureException(string message, string operation, System.Exception inner)
            :base(message, inner)
        {
            // Operation is kept apart from the message so callers can read which operation failed
            // without parsing text; it may be null.
            this.Operation = operation;
        }

        /// <summary>
        /// Authorization exception constructor with message and operation 
        /// </summary>
        /// <param name="message">Error message for the exception</param>
        /// <param name="operation">Operation failed due to authorization failure</param>
        public AuthorizationFailureException(string message, string operation)
            : base(message)
        {
            // Same rule as the constructor above, without an inner exception; the base class
            // supplies the message.
            this.Operation = operation;
        }

        /// <summary>
        /// Operation did not have permission to perform.
        /// </summary>
        public string Operation
        {
            get;
            set;
        }
    }
}
