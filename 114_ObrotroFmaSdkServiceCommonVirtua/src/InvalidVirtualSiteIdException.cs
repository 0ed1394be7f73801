using System;
using System.Globalization;

namespace Obrotro.Fma.Sdk.ServiceCommon.VirtualSite
{
    /// <summary>
    /// Exception object representing invalid virtual site context id.
    /// This exception is thrown when the virtual site context fails a validation.
    /// </summary>
    [Serializable]
    public class InvalidVirtualSiteIdException : Exception
    {
        /// <summary>
        /// Initializes a new instance of the InvalidVirtualSiteIdException class
        /// </summary>
        public InvalidVirtualSiteIdException()
        {
        }

        /// <summary>
        /// Initializes a new instance of the InvalidVirtualSiteIdException class
        /// </summary>
        /// <param name="message">message</param>
        public InvalidVirtualSiteIdException(string message) : base(message)
        {
        }

        /// <summary>
        /// Initializes a new instance of the InvalidVirtualSiteIdException class
        /// </summary>
        /// <param name="message">message</param>
        /// <param name="innerException">innerException</param>
        public InvalidVirtualSiteIdException(string message, Exception innerException) : base(message, innerException)
        {
        }

        /// <summary>
        /// Initializes a new instance of the InvalidVirtualSiteIdException class
        /// </summary>
        /// <param name="msg">Message format string</param>
        /// <param name="args">Message format arguments</param>
        public InvalidVirtualSiteIdException(string msg, params object[] args)
            : base(string.Format(CultureInfo.InvariantCulture, msg, args))
        {
        }
    }
}
