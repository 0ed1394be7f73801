/*
 * Abstract base for these data-access exceptions, carrying a settable error identifier of any
 * type.
 */
using System;
using System.Globalization;

namespace Obrotro.Fma.Sdk.Dal
{
    public abstract class DalException : Exception
    {
        public object ErrorUniqueId { get; set; }

        protected DalException(string message) : base(message)
        {
        }

        protected DalException(string message, Exception ex) : base(message, ex)
        {
        }

        /// <summary>
        /// Formats the message with the invariant culture, so its text doesn't vary with the
        /// current thread's culture.
        /// </summary>
        protected DalException(Exception inner, string format, params object[] args)
            : base(string.Format(CultureInfo.InvariantCulture, format, args), inner)
        {

        }
    }
}
