using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Runtime.Serialization;
using System.Security;
using System.Text;

namespace PluginUtilities.Exceptions
{
    /// <summary>
    ///     Exception thrown when an exception occurs in a plugin. This is meant to be
    ///     able to safely transfer exceptions between plugins, since plugins will be
    ///     loaded into different AppDomains and that may cause issues with reconstituting
    ///     types during serialisation. This type will cause as few issues as possible when
    ///     serialising an exception.
    /// </summary>
    [Serializable]
    public sealed class WrappedPluginException : ManagedMachineException
    {
        /// <summary>
        /// Constructors are private: instances come only from FromException or deserialization.
        /// </summary>
        private WrappedPluginException()
        {
        }

        private WrappedPluginException(string message) : base(message)
        {
        }

        private WrappedPluginException(string message, Exception innerException) : base(message, innerException)
        {
        }

        /// <summary>Serialises information for remoting.</summary>
        /// <param name="info">Serialization information.</param>
        /// <param name="context">Streaming context.</param>
        private WrappedPluginException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
            if (info == null)
            {
                ExceptionType = "** Not available **";
                Details = "** Not available **";
                Properties = new Dictionary<string, string>();
            }
            else
            {
                ExceptionType = info.GetString("ExceptionType");
                Details = info.GetString("Details");
                Properties = (Dictionary<string, string>)info.GetValue("Properties", typeof(Dictionary<string, string>));
            }
        }

        /// <summary>Gets or sets the original exception type, as 'full-name'.</summary>
        public string ExceptionType { get; set; }

        /// <summary>Gets or sets the details of the exception.</summary>
        public string Details { get; set; }

        /// <summary>Gets the properties of the exception.</summary>
        public Dictionary<string, string> Properties { get; private set; }

        /// <summary>
        ///     Reconstitutes an exception from a wrapped exception, or wraps a regular
        ///     exception in a 'safer' format. ManagedMachineExceptions will be returned
        ///     as is. Other exceptions will be wrapped.
        /// </summary>
        /// <param name="rawException">The raw exception.</param>
        /// <returns>An exception representing the input.</returns>
        public static ManagedMachineException FromException(Exception rawException)
        {
            if (rawException == null)
            {
                return null;
            }

            // Any ManagedMachineException, including an already wrapped one, is returned as is, so
            // calling this twice never double-wraps.
            var ex = rawException as ManagedMachineException;
            if (ex != null)
            {
                return ex;
            }

            WrappedPluginException wexception;
            if (rawException.InnerException != null)
            {
                // Recurses down the inner chain so every level becomes a ManagedMachineException;
                // recursion depth equals the chain length.
                wexception = new WrappedPluginException(rawException.Message, FromException(rawException.InnerException));
            }
            else
            if (string.IsNullOrEmpty(rawException.Message))
            {
                wexception = new WrappedPluginException();
            }
            else
            {
                wexception = new WrappedPluginException(rawException.Message);
            }

            // The type is kept as a name string so the receiving side does not need to load the
            // original type.
            wexception.ExceptionType = rawException.GetType().ToString();
            // Details holds the full ToString text, including the stack trace, which is why
            // StackTrace is left out of Properties.
            wexception.Details = rawException.ToString();

            wexception.Properties = new Dictionary<string, string>();

            // These are already carried by Message, Details or the wrapped inner exception.
            var excludedProperties = new[] { "InnerException", "Message", "StackTrace" };

            // TargetSite is skipped before its getter runs. A getter that throws makes this whole
            // method throw.
            foreach (var property in rawException.GetType().GetProperties().Where(prop => prop.Name != "TargetSite"))
            {
                object value = null;
                value = property.GetValue(rawException, null);
                if (value == null || excludedProperties.Contains(property.Name))
                    continue;

                IEnumerable<string> kvp = null;

                // Dictionaries such as Data become "key = value" pairs joined by "; "; for {a: 1,
                // b: null} the text is "a = 1; b = <NULL>".
                if (value is IDictionary)
                {
                    IDictionary dict = (IDictionary)value;
                    kvp = dict.Keys.Cast<object>().Select((k) => k.ToString() + " = " + (dict[k] ?? "<NULL>").ToString());
                }
                else
                {
                    var enumerable = value as IEnumerable;
                    // Strings are IEnumerable of characters, so they are excluded here and kept
                    // whole.
                    if (enumerable != null && value as string == null)
                    {
                        kvp = enumerable.Cast<object>().Select((x) => (x ?? "<NULL>").ToString());
                    }
                }

                string valueDescription = kvp == null ? value.ToString() : string.Join("; ", kvp);
                // Empty collections yield an empty string and are dropped along with
                // whitespace-only values.
                if (!string.IsNullOrWhiteSpace(valueDescription))
                {
                    wexception.Properties[property.Name] = valueDescription;
                }
            }

            return wexception;
        }

        /// <summary>Serialises information for remoting.</summary>
        /// <param name="info">Serialization information.</param>
        /// <param name="context">Streaming context.</param>
        [SecurityCritical]
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            if (info == null)
            {
                throw new ArgumentNullException("info");
            }

            // Keys must match those read by the serialization constructor.
            info.AddValue("ExceptionType", ExceptionType);
            info.AddValue("Details", Details);
            info.AddValue("Properties", Properties);

            base.GetObjectData(info, context);
        }

        /// <summary>Indicates whether this instance and a specified object are equal.</summary>
        /// <param name="obj">Another object to compare.</param>
        /// <returns>true if obj and this instance are the same type and represent the same value; otherwise, false.</returns>
        public override bool Equals(object obj)
        {
            var ex = obj as WrappedPluginException;
            // Equality uses only ExceptionType and Message, the same two fields as GetHashCode;
            // Details, Properties and inner exceptions are ignored.
            return ex != null && ex.ExceptionType == this.ExceptionType && ex.Message == this.Message;
        }

        /// <summary>Returns the hash code for this instance.</summary>
        /// <returns>A 32-bit signed integer hash code.</returns>
        public override int GetHashCode()
        {
            return this.ExceptionType.GetHashCode() ^ this.Message.GetHashCode();
        }

        /// <summary>Returns a string that represents the current object.</summary>
        /// <returns>A string that represents the current object.</returns>
        public override string ToString()
        {
            var builder = new StringBuilder();
            builder.AppendLine(this.ExceptionType + ": " + this.Message);
            builder.AppendLine();
            builder.AppendLine("===== Original (plugin-side) exception details =====");
            builder.AppendLine(Details);
            builder.AppendLine();
            builder.AppendFormat(CultureInfo.InvariantCulture, "===== Original (plugin-side) exception properties (count {0}) ====={1}", Properties.Count, Environment.NewLine);
            foreach (var pair in Properties)
            {
                builder.AppendFormat(CultureInfo.InvariantCulture, "'{0}' = '{1}'{2}", pair.Key, pair.Value, Environment.NewLine);
            }

            builder.AppendLine();
            builder.AppendLine("===== WrappedPluginException (parent-side) details =====");
            builder.AppendLine(base.ToString());
            return builder.ToString();
        }
    }
}
