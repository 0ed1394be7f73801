using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.Serialization;
using Obrotro.Diagnostics.Tracing;
using Obrotro.GroupPolicy.GpfxObjects;
using Obrotro.GroupPolicy.GpfxObjects.Contracts;
using Obrotro.GroupPolicy.GpfxObjects.Resources;

namespace Obrotro.GroupPolicy.GpfxObjects.Printing
{
    /// <summary>
    /// Specify the default printer used upon session launch. 'Not configured' means the default printer is left as is.
    /// </summary>
    [Description(@"ObrotroGpfxSetting")]
    [DataContract]
    public sealed class DefaultClientPrinter
    {
        /// <summary>
        /// Holds "State" and "Value". The constructor always assigns Value, through OnInitialize.
        /// </summary>
        readonly System.Collections.Generic.Dictionary<string, object> _properties;

        /// <summary>
        /// Keys are matched case-sensitively, so "clientdefault" counts as a specific printer name
        /// here, while FormatValue and DoValidation ignore case. SpecificPrinter has no entry,
        /// because any unmatched string is read back as SpecificPrinter.
        /// </summary>
        static readonly Dictionary<string, DefaultPrinterOption> StringToOption = new Dictionary<string, DefaultPrinterOption>()
            {
                {DefaultPrinterOption.ClientDefault.ToString(), DefaultPrinterOption.ClientDefault },
                {DefaultPrinterOption.DoNotAdjust.ToString(), DefaultPrinterOption.DoNotAdjust },
                {DefaultPrinterOption.NotConfigured.ToString(), DefaultPrinterOption.NotConfigured },
                {DefaultPrinterOption.GenericUniversalPrinter.ToString(), DefaultPrinterOption.GenericUniversalPrinter },
                {DefaultPrinterOption.PDFPrinter.ToString(), DefaultPrinterOption.PDFPrinter }
            };

        /// <summary>
        /// SpecificPrinter maps to an empty string, so choosing it clears Value until a printer
        /// name is assigned. The indexer throws KeyNotFoundException for an option that is not
        /// listed.
        /// </summary>
        static readonly Dictionary<DefaultPrinterOption, string> OptionToString = new Dictionary<DefaultPrinterOption, string>()
            {
                {DefaultPrinterOption.ClientDefault, DefaultPrinterOption.ClientDefault.ToString() },
                {DefaultPrinterOption.DoNotAdjust, DefaultPrinterOption.DoNotAdjust.ToString() },
                {DefaultPrinterOption.NotConfigured, DefaultPrinterOption.NotConfigured.ToString() },
                {DefaultPrinterOption.SpecificPrinter,  string.Empty },
                {DefaultPrinterOption.GenericUniversalPrinter, DefaultPrinterOption.GenericUniversalPrinter.ToString() },
                {DefaultPrinterOption.PDFPrinter, DefaultPrinterOption.PDFPrinter.ToString() }
            };

        /// <summary>
        /// Format the string value of the setting so that the gpmc can show it.
        /// </summary>
        public static string FormatValue(string value)
        {
            // Null and empty strings go into the trace as they are.
            Log.Tracer.TraceEntry(value);
            // Null, empty and NotConfigured are returned unchanged. Recognised option names become
            // localized text, and any other string is taken to be a printer path and shown as it
            // is.
            if (string.IsNullOrEmpty(value) ||
                value.Equals(DefaultPrinterOption.NotConfigured.ToString(), System.StringComparison.OrdinalIgnoreCase))
                return value;
            else if (value.Equals(DefaultPrinterOption.ClientDefault.ToString(), System.StringComparison.OrdinalIgnoreCase))
                return Obrotro.GroupPolicy.GpfxObjects.Resources.Printing.SetDefaultPrinterToClientsMainPrinter;
            else if (value.Equals(DefaultPrinterOption.DoNotAdjust.ToString(), System.StringComparison.OrdinalIgnoreCase))
                return Obrotro.GroupPolicy.GpfxObjects.Resources.Printing.DoNotAdjustDefaultPrinter;
            else if (value.Equals(DefaultPrinterOption.GenericUniversalPrinter.ToString(), System.StringComparison.OrdinalIgnoreCase))
                return Obrotro.GroupPolicy.GpfxObjects.Resources.Printing.SetDefaultPrinterToGenericUniversalPrinter;
            else if (value.Equals(DefaultPrinterOption.PDFPrinter.ToString(), System.StringComparison.OrdinalIgnoreCase))
                return Obrotro.GroupPolicy.GpfxObjects.Resources.Printing.SetDefaultPrinterToPDFPrinter;
            //else if it is a specific printer
            return value;
        }

        /// <summary>
        /// Setting Value to either a specific printer name or a string representing an option.
        /// </summary>
        public DefaultPrinterOption DefaultPrinterOption
        {
            get
            {
                // Any Value that is not an exact, case-sensitive option name is read as a specific
                // printer. That includes an empty string.
                if (!StringToOption.ContainsKey(Value))
                {
                    return DefaultPrinterOption.SpecificPrinter;
                }

                return StringToOption[Value];
            }

            set
            {
                // The option's string is written straight to Value without DoValidation. Setting
                // SpecificPrinter stores an empty string.
                Value = OptionToString[value];
            }
        }

        /// <summary>
        /// Setting Value to either a specific printer name or a string representing an option.
        /// </summary>
        public string SpecificDefaultPrinter
        {
            get
            {
                //return empty string if Value is representing an option
                if (!StringToOption.ContainsKey(Value))
                {
                    // Value is not an option name, so it is returned as the printer path. An empty
                    // Value is returned as empty.
                    return Value;
                }
                else
                {
                    return string.Empty;
                }
            }

            set
            {

                // Throws InvalidOperationException for a value that is neither an option name nor
                // a valid UNC path, so Value only changes when the check passes.
                DoValidation(value, false);
                Value = value;
            }
        }

        /// <summary>
        /// do the check part of the validation, throw an exception on fail.
        /// </summary>
        internal static bool DoValidation(string value, bool noException = false)
        {
            // noException selects the failure mode: true returns false, and false throws
            // InvalidOperationException. There is one exception to this, noted below.
            Log.Tracer.TraceEntry($"{value} {noException}");
            // Empty values and option names are accepted case-insensitively, before any URI
            // parsing.
            if (string.IsNullOrEmpty(value) ||
                value.Equals(DefaultPrinterOption.NotConfigured.ToString(), System.StringComparison.OrdinalIgnoreCase) ||
                value.Equals(DefaultPrinterOption.ClientDefault.ToString(), System.StringComparison.OrdinalIgnoreCase) ||
                value.Equals(DefaultPrinterOption.DoNotAdjust.ToString(), System.StringComparison.OrdinalIgnoreCase) ||
                value.Equals(DefaultPrinterOption.GenericUniversalPrinter.ToString(), System.StringComparison.OrdinalIgnoreCase) ||
                value.Equals(DefaultPrinterOption.PDFPrinter.ToString(), System.StringComparison.OrdinalIgnoreCase))
            {
                Log.Tracer.TraceExit("Exit");
                return true;
            }
            else if (value == @"\\")
            {
                Log.Tracer.TraceExit("Exit");
                // A bare "\\" returns false without throwing, whatever noException is.
                return false;
            }
            try
            {
                // A relative or malformed string throws UriFormatException, which is handled below
                // as a failed path.
                System.Uri uri = new System.Uri(value);
                if (!uri.IsUnc)
                {
                    if (!noException)
                    {
                        Log.Tracer.TraceError("bad uri");
                        throw new System.InvalidOperationException(Obrotro.GroupPolicy.GpfxObjects.Resources.Printing.ErrorUNCPath(value));
                    }
                    Log.Tracer.TraceExit("bad uri");
                    return false;
                }
                // Two segments means the path has exactly one part after the server. For example,
                // \\srv\printer gives "/" and "printer" and passes, while \\srv\a\b gives three
                // segments and fails.
                if (uri.Segments.Length != 2)
                {
                    if (!noException)
                    {
                        Log.Tracer.TraceError("bad uri");
                        throw new System.InvalidOperationException(Obrotro.GroupPolicy.GpfxObjects.Resources.Printing.ErrorUNCPath(value));
                    }
                    Log.Tracer.TraceExit("bad uri");
                    return false;
                }
            }
            catch (System.UriFormatException uriEx)
            {
                if (!noException)
                {
                    Log.Tracer.TraceError("bad UNC path");
                    // The original parse error is kept as the inner exception.
                    throw new System.InvalidOperationException(Obrotro.GroupPolicy.GpfxObjects.Resources.Printing.ErrorUNCPath(value), uriEx);
                }
                Log.Tracer.TraceExit(uriEx.Message);
                return false;
            }
            Log.Tracer.TraceExit("Exit");
            return true;
        }

        /// <summary>
        /// Validate the value, no exception will be thrown, if invalid, return false. Normally this function is used when user types inputs
        /// </summary>
        /// <param name="value">the string to be validated</param>
        /// <returns>value is valid or not</returns>
        public bool ValidatePrinter(string value)
        {
            // The non-throwing form, for checking input while it is being edited. It never throws
            // from validation failures.
            return DoValidation(value, noException: true);
        }

        /// <summary>
        /// ValidatePrinter the value, an exception will be thrown, if invalid. Normally this function is used before writing to the file.
        /// </summary>
        public static void Validate(string inputValue)
        {
            Log.Tracer.TraceEntry(inputValue);
            // The bool result is ignored. Invalid input throws instead, except for "\\", which
            // returns false.
            DoValidation(inputValue);
        }

        /// <summary>
        /// The constructor put default initialization value to the properties.
        /// </summary>
        public DefaultClientPrinter() 
        {
            _properties = new System.Collections.Generic.Dictionary<string, object>();
            // Must run after the dictionary exists, because the property setters write into it.
            OnInitialize();
        }

        private void OnInitialize()
        {
            // An empty string passes DoValidation, so this never throws.
            SpecificDefaultPrinter = string.Empty;
            // Order matters: this runs last, so Value starts as "ClientDefault".
            DefaultPrinterOption = DefaultPrinterOption.ClientDefault;
        }
        /// <summary>
        /// Specify the default printer used upon session launch. 'Not configured' means the default printer is left as is.
        /// </summary>
        [DataMember]
        public StateDefault State
        {
            // Throws KeyNotFoundException until State has been assigned. OnInitialize does not set
            // it.
            get { return (StateDefault)_properties["State"]; }
            set { _properties["State"] = value; }
        }
        /// <summary>
        /// Specify the default printer used upon session launch. 'Not configured' means the default printer is left as is.
        /// </summary>
        [Description(@"SettingParameter")]
        [DataMember]
        public string Value
        {
            // The fallback is unreachable once the constructor has run, because OnInitialize
            // always stores Value.
            get { if(!_properties.ContainsKey("Value")) return @"ClientDefault"; return (string)_properties["Value"]; }
            set 
            { 
                // Stored without any check. Call Validate() to check the value before writing it
                // out.
                _properties["Value"] = value; 
            }
        }
        /// <summary>
        /// This method is used to validate whether individual property values stored
        /// in this setting are valid.
        /// </summary>
        public void Validate()
        {
            OnValidate();
        }
        private void OnValidate()
        {
            // Checks Value whatever State holds, and throws for an invalid path.
            DoValidation(Value);
        }

        /// <summary>
        /// This method is used to dynamically get the metadata dictionary for this setting.
        /// </summary>
        public static System.Collections.Generic.Dictionary<string, string> ReadMetadata()
        {
            // This setting runs in the user phase, while the other settings shown run in the
            // machine phase.
            return new System.Collections.Generic.Dictionary<string, string>(System.StringComparer.OrdinalIgnoreCase) { {@"ObrotroCategory", @"ICA\Printing"}
            , {@"default", @"ClientDefault"}
            , {@"EditUI", @"DefaultClientPrinter"}
            , {@"sv", @"P=XD,7.24,*,B;"}
            , {@"NamePrefix", @"PrintingPolicies"}
            , {@"Template.Parameter.phase", @"$cpt:Phase.User"}
            , {@"Template.Parameter.path", @"PrintingPolicies"}
            , {@"Template.Parameter.name", @"DefaultClientPrinter"}
            , {@"Template.EditUI", @"Obrotro.GroupPolicy.SettingUIs.EditorViews.SimpleString"}
            , {@"Template.InternalName", @"DefaultClientPrinter"} };
        }
    }
}
