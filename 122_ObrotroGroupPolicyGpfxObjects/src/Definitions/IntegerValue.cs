using System;
using System.Globalization;
using System.Text.RegularExpressions;
using Obrotro.Diagnostics.Tracing;

namespace Obrotro.GroupPolicy.GpfxObjects.Definitions
{
    /// <summary>
    /// Represents an integer setting, primarily as an enforced policy setting.
    /// </summary>
    public class IntegerValue : SettingValue
    {
        private readonly int _value;

        /// <summary>
        /// Constructor creates a setting having a specific integer value.
        /// </summary>
        /// <param name="definition">Snap-in definition of the setting.</param>
        /// <param name="value">Integer value.</param>
        /// <param name="gpfxValue">Raw string value.</param>
        internal IntegerValue(SettingDefinition definition, int value, string gpfxValue)
            : base(definition, gpfxValue)
        {
            _value = value;
        }

        /// <summary>
        /// Constructor creates a Group Policy XML enforced setting instance having a specific integer value.
        /// </summary>
        /// <param name="definition">Snap-in definition of the setting.</param>
        /// <param name="blobBytes">Numeric value in an array of bytes.</param>
        internal IntegerValue(SettingDefinition definition, byte[] blobBytes)
            : base(definition, (byte[])null)
        {
            Log.Tracer.TraceEntry(new TC());
            // With no bytes, _value stays 0 and neither GpfxValue nor the data object is assigned.
            if (blobBytes == null || blobBytes.Length == 0)
            {
                Log.Tracer.TraceExit(new TC(), "no bytes");
                return;
            }

            // BitConverter.ToInt32 reads only the first four bytes in the machine's byte order and
            // throws if fewer than four are present. For example, bytes 10 00 00 00 on a
            // little-endian host give 16.
            _value = BitConverter.ToInt32(blobBytes, 0);
            GpfxValue = _value.ToString();
            // This keeps the data object in step with the parsed number, so it matches GpfxValue.
            ValueInfo.SetValue(DataObject, _value);

            Log.Tracer.TraceExit(new TC(), GpfxValue);
        }

        /// <summary>
        /// Get a string representing the setting, including its value and the Units string from the source ADMX file.
        /// </summary>
        /// <returns>Setting summary.</returns>
        public override string GetSummary()
        {
            // we don't translate here because the formatting of integers in string is different for each locale,
            // and there is no built-in way to convert the integer when formatting it.

            string displaystring = _value.ToString();
            string unitstring = Definition.UnitsText.Localized();

            if (!string.IsNullOrEmpty(unitstring))
            {
                // Both parts are trimmed so that exactly one space separates the number from its
                // units.
                return displaystring.Trim() + " " + unitstring.Trim();
            }

            return displaystring;
        }

        /// <summary>
        /// Convert a string representation of a numeric value into an integer.
        /// </summary>
        /// <param name="value">Either a string decimal value or a string hexadecimal value starting with 0(x|X).</param>
        /// <returns>Converted integer.</returns>
        public static int ToInteger(string value)
        {
            int retVal = 0;
            // The prefix check is culture-invariant, so "0x" and "0X" are both accepted.
            if (value != null && value.ToUpper(CultureInfo.InvariantCulture).StartsWith("0X"))
            {
                if (Regex.IsMatch(value, "[0-9a-fA-F]*"))
                {
                    // The "0x" prefix is stripped before parsing. On failure retVal stays 0, so
                    // "0x10" gives 16 and "0xZZ" gives 0. Eight-digit hex wraps around:
                    // "0xFFFFFFFF" gives -1.
                    int.TryParse(value.Substring(2), NumberStyles.HexNumber, null, out retVal);
                }
            }
            else
            {
                // Null, empty and non-numeric text all give 0 rather than throwing. Parsing uses
                // the current culture.
                int.TryParse(value, out retVal);
            }

            return retVal;
        }

        /// <summary>
        /// Get the default value setting for an Integer value, as defined in the snap-in.
        /// </summary>
        /// <returns>The Default value integer.</returns>
        public override string GetDefault()
        {
            // This normalises the default to decimal text, so a snap-in default of "0x1F" is
            // returned as "31".
            return ToInteger(base.GetDefault()).ToString();
        }

        /// <summary>
        /// Validate the value contains an integer.
        /// </summary>
        /// <param name="value">Value to validate.</param>
        /// <exception cref="ArgumentNullException">Thrown if the value parameter is null.</exception>
        /// <exception cref="ValueIsNotIntegerException">Thrown if value parameter cannot be converted to an integer value.</exception>
        internal static int Validate(object value)
        {
            if (null == value)
            {
                throw new ArgumentNullException("value");
            }

            if (value is int)
            {
                return (int)value;
            }
            else if (value is string s)
            {
                int number;
                // Hex input follows the same rules as ToInteger, but a parse failure throws here
                // instead of yielding 0.
                if (s.StartsWith("0X", StringComparison.InvariantCultureIgnoreCase))
                {
                    if (Regex.IsMatch(s, "[0-9a-fA-F]*") && int.TryParse(s.Substring(2), NumberStyles.HexNumber, null, out number))
                    {
                        return number;
                    }

                    throw new ValueIsNotIntegerException(s);
                }

                // Decimal text is parsed with the current culture. Values outside the int range,
                // such as "2147483648", fail and throw.
                if (!int.TryParse(s, out number))
                {
                    throw new ValueIsNotIntegerException(s);
                }

                return number;
            }
            else
            {
                // Types other than int and string are rejected, including other numeric types such
                // as long.
                throw new ValueIsNotIntegerException();
            }
        }
    }
}
