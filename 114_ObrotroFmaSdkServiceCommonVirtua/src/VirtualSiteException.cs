using System;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;

namespace Obrotro.Fma.Sdk.ServiceCommon.VirtualSite
{
    /// <summary>
    /// Represents a virtual site exception
    /// </summary>
    [ExcludeFromCodeCoverage]
    [Serializable]
    public abstract class VirtualSiteException : Exception
    {
        /// <summary>
        /// Initializes a new instance of the VirtualSiteException class
        /// </summary>
        protected VirtualSiteException()
        {
        }

        /// <summary>
        /// Initializes a new instance of the VirtualSiteException class
        /// </summary>
        /// <param name="message">message</param>
        protected VirtualSiteException(string message) : base(message)
        {
        }

        /// <summary>
        /// Initializes a new instance of the VirtualSiteException class
        /// </summary>
        /// <param name="message">message</param>
        /// <param name="innerException">innerException</param>
        protected VirtualSiteException(string message, Exception innerException) : base(message, innerException)
        {
        }

        /// <summary>
        /// Initializes a new instance of the VirtualSiteException class
        /// </summary>
        /// <param name="msg">Message format string</param>
        /// <param name="args">Message format arguments</param>
        protected VirtualSiteException(string msg, params object[] args)
            : base(string.Format(CultureInfo.InvariantCulture, msg, args))
        {
        }
    }
}
