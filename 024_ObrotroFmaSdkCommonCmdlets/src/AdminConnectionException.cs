using System;
using System.Globalization;
using System.Management.Automation;

namespace Obrotro.Fma.Sdk.CommonCmdlets
{
    /// <summary>
    /// Exception used to indicate that a connection error has occurred.
    /// It includes the following properties: ErrorId, ErrorCategory, and Message.
    /// The ErrorId value indicates the specific type of error that has occurred.
    /// The ErrorCategory gives the PowerShell category of the error.
    /// The Message is built from the text of the ErrorId and the supplied arguments.
    /// </summary>
    public class AdminConnectionException : Exception
    {
        /// <summary>
        /// The message is built once, at construction, by formatting the text for errorId with args
        /// under the invariant culture, so it reads the same on every machine locale.
        /// </summary>
        public AdminConnectionException(ReturnCode errorId, ErrorCategory errorCategory, params object[] args)
            : base(
                string.Format(CultureInfo.InvariantCulture, ReturnCodes.GetString(errorId), args)
                )
        {
            // The setters are private, so the code and category stay as set here for the life of
            // the exception.
            this.ErrorId = errorId;
            this.ErrorCategory = errorCategory;
        }
        public ReturnCode ErrorId
        {
            get;
            private set;
        }
        public ErrorCategory ErrorCategory
        {
            get;
            private set;
        }
    }
}
