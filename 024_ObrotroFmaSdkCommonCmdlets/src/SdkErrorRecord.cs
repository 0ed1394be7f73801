namespace Obrotro.Fma.Sdk.CommonCmdlets
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Linq;
    using System.Management.Automation;
    using System.Text.RegularExpressions;

    /// <summary>
    /// Represents the error record returned by the SDK.
    /// </summary>
    public class SdkErrorRecord : ErrorRecord
    {
        private readonly Dictionary<string, string> errorData = new Dictionary<string, string>();

        /// <summary>
        /// Initializes a new instance of the <see cref="SdkErrorRecord"/> class.
        /// </summary>
        /// <param name="cause">The result of the operation.</param>
        /// <param name="returnCodeTable">Function to produce an exception message from a return code.</param>
        /// <param name="statusCodeTable">Function to produce an exception message from a return value combined with a return type.</param>
        public SdkErrorRecord(ReturnRecord cause, Func<string, string> returnCodeTable, Func<string, string, string> statusCodeTable)
            : this(cause, returnCodeTable, statusCodeTable, ErrorCategory.InvalidOperation)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="SdkErrorRecord"/> class.
        /// </summary>
        /// <param name="cause">The result of the operation.</param>
        /// <param name="returnCodeTable">Function to produce an exception message from a return code.</param>
        /// <param name="statusCodeTable">Function to produce an exception message from a return value combined with a return type.</param>
        /// <param name="category">The error category.</param>
        public SdkErrorRecord(ReturnRecord cause, Func<string, string> returnCodeTable, Func<string, string, string> statusCodeTable, ErrorCategory category)
                    : base(CreateExceptionFromCause(cause, returnCodeTable, statusCodeTable, category), $"{returnCodeTable(cause.ReturnType)}.{cause.ReturnValue}", category, null)
        {
            // Any extra data from the return record is copied so callers can read it through
            // ErrorData.
            if (cause.OtherData != null)
            {
                foreach (var key in cause.OtherData.Keys)
                {
                    this.errorData[key] = cause.OtherData[key];
                }
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="SdkErrorRecord"/> class.
        /// </summary>
        /// <param name="exception">The exception.</param>
        /// <param name="errorId">The error identifier.</param>
        /// <param name="errorCategory">The error category.</param>
        /// <param name="targetObject">The target object.</param>
        protected SdkErrorRecord(Exception exception, string errorId, ErrorCategory errorCategory, object targetObject)
            : base(exception, $"Obrotro.XDPowerShell.Status.{errorId}", errorCategory, targetObject)
        {
        }

        /// <summary>
        /// Gets the error data.
        /// </summary>
        public IDictionary<string, string> ErrorData => this.errorData;

        /// <summary>
        /// Creates an error record from an exception.
        /// The return type is assumed to be an acception of <see cref="SdkErrorRecord"/> to enable
        /// to use of this method to create new instances of derived <see cref="SdkErrorRecord"/> types.
        /// </summary>
        /// <typeparam name="T">The Type of the return code.</typeparam>
        /// <param name="exception">The exception.</param>
        /// <param name="errorId">The error identifier.</param>
        /// <param name="errorCategory">The error category.</param>
        /// <param name="targetObject">The target object.</param>
        /// <returns>An instance of the created record.</returns>
        public static ErrorRecord CreateErrorRecord<T>(Exception exception, T errorId, ErrorCategory errorCategory = ErrorCategory.NotSpecified, object targetObject = null)
        {
            // The error id ends up prefixed with Obrotro.XDPowerShell.Status.
            return new SdkErrorRecord(exception, errorId.ToString(), errorCategory, targetObject);
        }

        /// <summary>
        /// Adds an error data item to the error record.
        /// </summary>
        /// <param name="key">The data item key.</param>
        /// <param name="value">The data item value.</param>
        protected void Add(string key, string value)
        {
            this.errorData[key] = value;
        }

        private static Exception CreateExceptionFromCause(ReturnRecord cause, Func<string, string> returnCodeTable, Func<string, string, string> statusCodeTable, ErrorCategory category)
        {
            // Return types ending in .ReturnCode use the return code table; every other type is
            // looked up by value and type together.
            var format = cause.ReturnType.EndsWith(".ReturnCode", StringComparison.Ordinal)
                ? returnCodeTable(cause.ReturnValue)
                : statusCodeTable(cause.ReturnValue, cause.ReturnType);
            var items = new List<string>();
            if (cause.FormatItems != null)
            {
                items.AddRange(cause.FormatItems);
            }

            if (string.IsNullOrEmpty(format))
            {
                // When no message is found, the generic unknown text is used, with the type, value
                // and original items folded into a single item.
                format = returnCodeTable("__Unknown__");
                items = new List<string>(1)
                {
                    returnCodeTable(cause.ReturnType) + "." + cause.ReturnValue + " : " + string.Join("; ", items.ToArray())
                };
            }

            // Check format items are supplied
            var regex = new Regex(@"\{(?<index>\d+)\}", RegexOptions.Compiled | RegexOptions.IgnoreCase);
            // Every {n} placeholder in the format is collected so missing arguments can be
            // counted.
            var placeholderIndexes = regex.Matches(format).OfType<Match>().Select(x => x.Groups["index"].ToString()).Select(x => int.Parse(x, CultureInfo.InvariantCulture)).ToList();
            // Argument counts are taken from the highest index, so a format with {0} and {2} needs
            // 3 items.
            var expectedParams = placeholderIndexes.Count == 0 ? 0 : placeholderIndexes.Max() + 1;
            if (items.Count < expectedParams)
            {
                // Missing arguments are padded with "?" so that string.Format cannot throw on a
                // short list.
                items.AddRange(Enumerable.Range(0, expectedParams - items.Count).Select(x => "?"));
            }

            var errorMessage = string.Format(CultureInfo.InvariantCulture, format, items.Cast<object>().ToArray());

            // PermissionDenied maps to UnauthorizedAccessException; every other category maps to
            // InvalidOperationException.
            if (category == ErrorCategory.PermissionDenied)
            {
                return new UnauthorizedAccessException(errorMessage);
            }

            return new InvalidOperationException(errorMessage);
        }
    }
}
