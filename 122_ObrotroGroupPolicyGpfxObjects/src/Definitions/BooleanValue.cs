/*
 * Formats and checks boolean settings. The instance's state is kept in _gpfxState and, together
 * with the definition's IsEnableDisable flag, picks one of four resource keys for the summary. The
 * static Validate and ToBoolean accept the same text forms: "1", "0", or whatever Boolean parsing
 * accepts.
 */
namespace Obrotro.GroupPolicy.GpfxObjects.Definitions
{
    using System;
    using Fx = Resources.Utilities;
    using Supports;

    internal class BooleanValue : SettingValue
    {
        /// <summary>
        /// GetSummary treats 1 as true and any other value as false.
        /// </summary>
        private readonly int _gpfxState;

        internal BooleanValue(SettingDefinition definition, int gpfxState, string value)
            : base(definition, value)
        {
            _gpfxState = gpfxState;
        }

        /// <summary>
        /// Used on the raw-data path: the base gets no bytes, and GpfxValue is filled from the
        /// state as "True" or "False".
        /// </summary>
        internal BooleanValue(SettingDefinition definition, int gpfxState)
            : base(definition, (byte[])null)
        {
            _gpfxState = gpfxState;
            GpfxValue = (gpfxState == 1).ToString();    // gpfx users are using a weirdly capitalized version (boo)
        }

        /// <summary>
        /// For example, state 1 with IsEnableDisable false selects the "Allowed" key, and the text
        /// comes from the resource manager.
        /// </summary>
        public override String GetSummary()
        {
            var isEnableDisable = Definition.IsEnableDisable;
            string id = _gpfxState == 1
                            ? isEnableDisable 
                                ? "Enabled" 
                                : "Allowed"
                            : isEnableDisable
                                ? "Disabled"
                                : "Prohibited";
            return Fx.ResourceManager.GetString(id);
        }

        /// <summary>
        /// Accepts a bool, an int of 0 or 1, or a string that is "1", "0" or parses with
        /// Boolean.TryParse. Null throws ArgumentNullException. A bad int throws with the number as
        /// its message, a non-string type throws with no message, and bad text throws with the
        /// text. The parsed result is discarded.
        /// </summary>
        internal static void Validate(object value)
        {
            if (value == null)
            {
                throw new ArgumentNullException("value");
            }

            if (value is bool)
            {
                return;
            }

            if (value is int)
            {
                if ((int)value == 1 || (int)value == 0)
                {
                    return;
                }

                throw new ValueIsNotBooleanException(value.ToString());
            }

            var valueAsString = value as string;
            if (valueAsString == null)
            {
                throw new ValueIsNotBooleanException();
            }

            bool result;
            if (valueAsString == "1" || valueAsString == "0")
            {
                result = true;
            }
            else if (Boolean.TryParse(valueAsString, out result))
            {
            }
            else
            {
                throw new ValueIsNotBooleanException(valueAsString);
            }
        }

        /// <summary>
        /// "1" gives true and "0" gives false; other text goes to Boolean.Parse, which throws
        /// FormatException on unparseable text.
        /// </summary>
        internal static Boolean ToBoolean(string value)
        {
            bool result = value == "1" || value == "0";

            return result
                       ? value == "1"
                       : Boolean.Parse(value);
        }
    }
}
