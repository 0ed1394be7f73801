using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Xml.Linq;
using System.Xml.XPath;
using Obrotro.Diagnostics.Tracing;
using Obrotro.GroupPolicy.GpfxObjects.Contracts;
using Obrotro.GroupPolicy.GpfxObjects.Resources;
using Obrotro.GroupPolicy.GpfxObjects.Supports;
using Newtonsoft.Json;

namespace Obrotro.GroupPolicy.GpfxObjects.Definitions
{
    /// <summary>
    /// A Obrotro Group Policy Settings Definition Object Model Class.
    /// </summary>
    public class SettingDefinition
    {
        /// <summary>
        /// Represents the state of a policy setting when it has not been configured.
        /// </summary>
        public const int NotConfigured = 0;

        /// <summary>
        /// Implicit boolean value indicating "Enabled"
        /// </summary>
        public const int IsEnabled = 1;

        /// <summary>
        /// Represents the state of a policy setting that indicates Enabled or Prohibited (Default)
        /// </summary>
        public const int UseDefault = 2;

        /// <summary>Implicit boolean value indicating "Prohibited"
        /// Constant for prohibited is the same as default because the use case is the same, use the code default.
        /// </summary>
        public const int IsDisabled = 2;


        private readonly IEnumerable<VdaVersion> _vdaVersions;

        /// <summary>
        /// Holds the settings value types from the GpfxSetting assembly embedded resource.
        /// </summary>
        private static List<Type> _gpfxSettingTypes;

        private MethodInfo _validator;
        private Dictionary<string, string> _metadata;

        /// <summary>
        /// A list of discovered <see cref="GpfxEnums">Group Policy Settings Framework Enumerations</see>
        /// </summary>
        public static List<XElement> GpfxEnumNodes { get; private set; }


        /// <summary>
        /// Gets all the embedded Obrotro framework policy definitions
        /// </summary>
        /// <returns></returns>
        private static ReadOnlyCollection<SettingDefinition> LoadGpfxNodes()
        {
            Log.Tracer.TraceEntry(new TC(81, "LoadGpfxNodes", "C:\\tc\\work\\630a105b56634a2c\\GroupPolicy\\GpfxObjects\\Source\\Definitions\\SettingDefinition.cs"), "LoadGpfxNodes");
            var list = new List<SettingDefinition>();
            // Load all GPFX xml setting documents that came with the installation package
            var (policies, enums) = GpfxLoader.GetGpfxNodes();
            // The enum nodes are published as a side effect of the first Primary load. They stay
            // null until Primary.Value has been read.
            GpfxEnumNodes = enums;

            // Now lets process all the gpfx setting nodes to extract the one we need and step the rest
            foreach (var segment in policies)
            {
                // Segments with no supported-versions code, or with one the decoder rejects, are
                // left out of the catalogue completely. Initialize depends on this because it
                // reads the same "sv" node without a null check.
                var s = segment.XPathSelectElement("meta/string[@name='sv']")?.Value;
                if (string.IsNullOrEmpty(s)) continue;

                // Decode the sv (support versions)
                var vdaV = SvDecoder.Decode(s);
                if (vdaV == null) continue;
                // Collect all supported versions
                vdaV.Where(v => !AllVdaVersions.Contains(v)).ToList().ForEach(v => { AllVdaVersions.Add(v); });

                list.Add(new SettingDefinition(segment, vdaV));
            }

            Log.Tracer.TraceExit(new TC(102, "LoadGpfxNodes", "C:\\tc\\work\\630a105b56634a2c\\GroupPolicy\\GpfxObjects\\Source\\Definitions\\SettingDefinition.cs"), "Done");
            return list.AsReadOnly();
        }

        /// <summary>
        /// Gets support value types contained in the ADM/GPFX article/chunk data. 
        /// </summary>
        public static List<Type> GpfxSettingTypes => _gpfxSettingTypes ?? (_gpfxSettingTypes = LoadGpfxTypes());
        /// <summary>
        /// A list of discovered <see cref="GpfxEnums">Group Policy Settings Framework Enumerations</see>
        /// </summary>
        public static List<Type> GpfxEnumTypes { private set; get; }

        /// <summary>
        /// Gets support value types contained in the ADM/GPFX article/chunk data. 
        /// </summary>
        private static List<Type> LoadGpfxTypes()
        {
            Log.Tracer.TraceEntry(new TC(125, "LoadGpfxTypes", "C:\\tc\\work\\630a105b56634a2c\\GroupPolicy\\GpfxObjects\\Source\\Definitions\\SettingDefinition.cs"), "LoadGpfxTypes");
            var (types, enumTypes) = GpfxLoader.GetGpfxTypes();
            // The field is assigned here as well as by the getter's ??= pattern, so GpfxEnumTypes
            // and the setting types are always set together.
            _gpfxSettingTypes = types;
            GpfxEnumTypes = enumTypes;
            Log.Tracer.TraceExit(new TC(129, "LoadGpfxTypes", "C:\\tc\\work\\630a105b56634a2c\\GroupPolicy\\GpfxObjects\\Source\\Definitions\\SettingDefinition.cs"), "Done");
            return _gpfxSettingTypes;
        }

        /// <summary>
        /// Creates a definition using the xml nodes loaded from assembly embedded GPFX resources
        /// </summary>
        /// <param name="node">The segment node that contains the definition</param>
        /// <param name="versions">A list of un-translated VDA supported versions</param>
        internal SettingDefinition(XElement node,IEnumerable<VdaVersion> versions)
        {
            Log.Tracer.TraceEntry(new TC(145, ".ctor", "C:\\tc\\work\\630a105b56634a2c\\GroupPolicy\\GpfxObjects\\Source\\Definitions\\SettingDefinition.cs"), ".ctor");
            GpfxElement = node;
            _vdaVersions = versions;
            Initialize();
            Log.Tracer.TraceExit(new TC(149, ".ctor", "C:\\tc\\work\\630a105b56634a2c\\GroupPolicy\\GpfxObjects\\Source\\Definitions\\SettingDefinition.cs"), "Done");
        }

        /// <summary>
        /// Initializes a new instance of this setting
        /// </summary>
        private void Initialize()
        {
            Log.Tracer.TraceEntry(new TC(154, "Initialize", "C:\\tc\\work\\630a105b56634a2c\\GroupPolicy\\GpfxObjects\\Source\\Definitions\\SettingDefinition.cs"), "Initialize");
            InternalName = GpfxElement?.Attribute("name")?.Value.Trim();
            ExternalName = GpfxElement?.XPathSelectElement("meta/string[@name='ExternalName']")?.Value.Trim();
            // The external name is used in preference to the internal one whenever it is
            // non-empty. SettingName is what HasSetting compares against.
            SettingName = string.IsNullOrEmpty(ExternalName) ? InternalName : ExternalName;

            // Lets try to match the Intern/External names with the settings data types
            if (InternalName != null)
                DataType = GpfxSettingTypes.FirstOrDefault(t => t.Name == InternalName);
            // The external name is tried only when the internal name matched no type, so a type
            // named after the internal name wins.
            if (DataType == null && ExternalName != null)
                DataType = GpfxSettingTypes.FirstOrDefault(t => t.Name == ExternalName);

            // Headers
            DisplayName = new Localizer(InternalName + "_Name", ExternalName + "_Name");
            Description = new Localizer(InternalName + "_Explanation", ExternalName + "_Explanation");
            UnitsText = new Localizer(InternalName + "_Units", ExternalName + "_Units");
            AllowedText = new Localizer(InternalName + "_AllowedDescription", ExternalName + "_AllowedDescription");
            DeniedText = new Localizer(InternalName + "_ProhibitedDescription", ExternalName + "_ProhibitedDescription");
            Category = new Localizer(GpfxElement?.XPathSelectElement("meta/string[@name='ObrotroCategory']")?.Value);

            // VDA Supported Versions
            VdaVersions = _vdaVersions.ToArray();

            // Related Settings
            var seeAlso = GpfxElement?.XPathSelectElement("meta/string[@name='RelatedSettings']")?.Value;
            if (!string.IsNullOrEmpty(seeAlso))
                SeeAlso = seeAlso.Split(';').Where(s => !string.IsNullOrEmpty(s.Trim())).ToDictionary(s => s, s => new Localizer(s + "_Name"));

            // Dependencies
            DependsOn = GpfxElement?.XPathSelectElement("meta/string[@name='DependsOn']")?.Value;

            // User or machine scope
            var phase = GpfxElement?.XPathSelectElement("templateParameters/templateParameter[@name='phase']")?.Attribute("expr");
            // Any phase expression that contains "USER", in any case, marks the setting as user
            // scoped. A missing phase means machine scope.
            IsUserSetting = phase != null && phase.Value.ToUpper(CultureInfo.InvariantCulture).Contains("USER");

            // Registry location
            RegistryKey = GpfxElement?.XPathSelectElement("templateParameters/templateParameter[@name='path']")?.Attribute("value")?.Value;
            // Collapsing twice turns up to four consecutive backslashes into one. For example,
            // "A\\\\B" becomes "A\B".
            RegistryKey = RegistryKey?.Replace("\\\\", "\\").Replace("\\\\", "\\");
            RegistryName = GpfxElement?.XPathSelectElement("templateParameters/templateParameter[@name='name']")?.Attribute("value")?.Value;

            // Editor
            EditorName = GpfxElement?.XPathSelectElement("meta/string[@name='EditUI']")?.Value;
            // Reading Metadata here calls the data type's ReadMetadata. That is why DataType has
            // to be resolved before this point.
            if (string.IsNullOrEmpty(EditorName) && (Metadata.ContainsKey("EditUI") || Metadata.ContainsKey("Template.EditUI")))
            {
                EditorName = Metadata.TryGetValue("EditUI", out var editUi) ? editUi : Metadata["Template.EditUI"];
                var editorParts = EditorName.Split('.');
                // Only the segment after the last dot is kept, so "Ns.Editors.ToggledEditor"
                // becomes "ToggledEditor". That result is what IsToggled checks.
                EditorName = editorParts[editorParts.Length - 1];
            }

            // Registry settings values
            IsEnableDisable = GpfxElement?.XPathSelectElement("meta/string[@name='UI_EnabledDisabled']") != null;
            IsToggled = !string.IsNullOrWhiteSpace(EditorName) && EditorName.StartsWith("Toggled", StringComparison.InvariantCultureIgnoreCase);
            HideValueHint = GpfxElement?.XPathSelectElement("meta/string[@name='HideValueHint']") != null;
            ValueAsArray = GpfxElement?.XPathSelectElement("meta/string[@name='ValueAsArray']") != null;
            DisabledValue = GpfxElement?.XPathSelectElement("meta/string[@name='DisabledValue']")?.Value;
            // A literal "" in the XML is how an explicitly empty value is written. Every other
            // text is kept as it is.
            DisabledValue = DisabledValue == "\"\"" ? string.Empty : DisabledValue;
            InitialValue = GpfxElement?.XPathSelectElement("meta/string[@name='InitialValue']")?.Value;
            InitialValue = InitialValue == "\"\"" ? string.Empty : InitialValue;
            var regOpCode = GpfxElement?.XPathSelectElement("meta/string[@name='RegistryOperation']")?.Value;
            // Enum.Parse throws on a name that is not a RegistryOpCode member, which makes
            // construction, and so the Primary load, fail.
            RegistryOpCode = regOpCode != null ? (RegistryOpCode)Enum.Parse(typeof(RegistryOpCode), regOpCode, ignoreCase: true) : default;

            // Where should we store the configured value?
            ValueInfo = DataType?.GetProperties().FirstOrDefault(p =>
            {
                var dd = (DescriptionAttribute)p.GetCustomAttributes(typeof(DescriptionAttribute), false).FirstOrDefault();
                return dd != null && dd.Description == "SettingParameter";
            })
                // If it isn't in a property let's see if it is an enum instead?
                ?? DataType?.GetProperty("Assignments");


            // Are there any enums
            var eType = GpfxElement?.XPathSelectElements("meta/string[@name='enumerationType']").FirstOrDefault()?.Value;
            if (!string.IsNullOrEmpty( eType ) ) EnumType = new SettingEnumType(eType);
            // An explicit enumerationType in the XML takes priority over an enum-typed ValueInfo
            // property.
            if (EnumType == null && ValueInfo != null && ValueInfo.PropertyType.IsEnum) EnumType = new SettingEnumType(ValueInfo.PropertyType);


            // Validation details, including a run time validation assertion classes method
            var vm = GpfxElement?.XPathSelectElement("meta/string[@name='ValidationMessage']")?.Value.Split('.');
            if (vm != null && vm.Length > 0)
                ValidatorError = new Localizer(vm.Last());
            ValueMinimum = GpfxElement?.XPathSelectElement("meta/string[@name='ValidationMin']")?.Value;
            ValueMaximum = GpfxElement?.XPathSelectElement("meta/string[@name='ValidationMax']")?.Value;
            ValueValidator = GpfxElement?.XPathSelectElement("meta/string[@name='ValidationExpression']")?.Value;
            _validator = DataType?.GetMethod("Validate", BindingFlags.Public | BindingFlags.Static);

            // Supported registry operation & setting types
            SetSettingType();

            // Testing value-setter & Registry defaults
            var settingDefaultValue = GpfxElement?.XPathSelectElement("meta/string[@name='default']");
            DefaultGpfx = GetDefault(settingDefaultValue);
            DefaultValue = SettingValue.CreateValue(this, DefaultGpfx);
            // ValueTester is a separate instance built from the same default. ValidateValue writes
            // into it, so DefaultValue itself is never changed by validation.
            ValueTester = SettingValue.CreateValue(this, DefaultGpfx);
            SecureDefaultGpfx = GpfxElement?.XPathSelectElement("meta/string[@name='secureDefault']")?.Value;
            SecureDefaultValue = SecureDefaultGpfx == null ? null : SettingValue.CreateValue(this, SecureDefaultGpfx);

            // Store JSON handler if/when necessary
            JsonToRegistry = DataType?.GetMethod("JsonToRegistry", BindingFlags.Public | BindingFlags.Static);
            RegistryToJson = DataType?.GetMethod("RegistryToJson", BindingFlags.Public | BindingFlags.Static);
            JsonToTyped = DataType?.GetMethod("JsonToTyped", BindingFlags.Public | BindingFlags.Static);
            FormatValue = DataType?.GetMethod("FormatValue", new Type[1] { typeof(string) });
            LocalizedValue = DataType?.GetMethod("LocalizedValue", new Type[1] { typeof(string) });

            // Where is the policy supposed to be assigned? VDA versions... AD scopes... etc.
            VersionCode = GpfxElement.XPathSelectElement("meta/string[@name='sv']").Value;
            var segments = VersionCode.Split(';');
            var scopes = segments.FirstOrDefault(d => d.ToUpper(CultureInfo.InvariantCulture).StartsWith("S="));
            // The "S=" and "G=" parts are matched in any case, and the two-character prefix is cut
            // off. For "V=7;S=ConfigSlot;G=VDC", this gives GpoScope "ConfigSlot" and ProductGroup
            // "VDC".
            GpoScope = string.IsNullOrEmpty(scopes) ? string.Empty : scopes.Substring(2);
            var groups = segments.FirstOrDefault(d => d.ToUpper(CultureInfo.InvariantCulture).StartsWith("G="));
            ProductGroup = string.IsNullOrEmpty(groups) ? string.Empty : groups.Substring(2);
            Log.Tracer.TraceExit(new TC(289, "Initialize", "C:\\tc\\work\\630a105b56634a2c\\GroupPolicy\\GpfxObjects\\Source\\Definitions\\SettingDefinition.cs"), "Done");
        }

        /// <summary>
        /// Extracts the default value from a potentially complex piece of XML.
        /// </summary>
        /// <param name="node">The top most XML node that contains the default value.</param>
        /// <returns>A single string value containing the target default value. Can be null.</returns>
        private static string GetDefault(XElement node)
        {
            if (node == null) return null;
            if (!node.HasElements) return node.Value;
            // A default with child elements is joined using the separator attribute, or NewLine
            // when there is none. For example, <default separator=";"><v>a</v><v>b</v></default>
            // gives "a;b".
            return string.Join(node.Attribute("separator")?.Value ?? Environment.NewLine, node.Elements().Select(e => e.Value));
        }

        /// <summary>
        /// Determines the setting type and registry operation for the currently loaded setting.
        /// </summary>
        private void SetSettingType()
        {
            Log.Tracer.TraceEntry(new TC(315, "SetSettingType", "C:\\tc\\work\\630a105b56634a2c\\GroupPolicy\\GpfxObjects\\Source\\Definitions\\SettingDefinition.cs"), SettingName ?? "");
            if (ValueInfo == null)
            {
                // No value information? Try the template types
                var templateType = GpfxElement.Attributes().First(a => a.Name == "templateType").Value.Split(':')[1];
                switch (templateType)
                {
                    case "integerSettingTemplate":
                        RegistryType = RegistryType.Dword; SettingType = SettingType.SimpleInteger;
                        Log.Tracer.TraceExit(new TC(325, "SetSettingType", "C:\\tc\\work\\630a105b56634a2c\\GroupPolicy\\GpfxObjects\\Source\\Definitions\\SettingDefinition.cs"), "Value is integer");
                        return;
                    case "stringSettingTemplate":
                        RegistryType = RegistryType.String; SettingType = SettingType.SimpleString;
                        Log.Tracer.TraceExit(new TC(330, "SetSettingType", "C:\\tc\\work\\630a105b56634a2c\\GroupPolicy\\GpfxObjects\\Source\\Definitions\\SettingDefinition.cs"), "Value is string");
                        return;
                    case "enableRegistrySettingTemplate":
                        RegistryType = RegistryType.Dword; SettingType = SettingType.SimpleBoolean;
                        Log.Tracer.TraceExit(new TC(335, "SetSettingType", "C:\\tc\\work\\630a105b56634a2c\\GroupPolicy\\GpfxObjects\\Source\\Definitions\\SettingDefinition.cs"), "Value is bool");
                        return;
                    case "multistringSettingTemplate":
                        RegistryType = RegistryType.MultiString; SettingType = SettingType.StringArray;
                        Log.Tracer.TraceExit(new TC(340, "SetSettingType", "C:\\tc\\work\\630a105b56634a2c\\GroupPolicy\\GpfxObjects\\Source\\Definitions\\SettingDefinition.cs"), "Value is multi-string");
                        return;
                    default:
                        // An unknown template leaves SettingType at its default value. GetSummary
                        // then throws and CreateInstance refuses that setting type.
                        return;
                }
            }

            // Well-known property names take priority over the property's CLR type.
            switch (ValueInfo.Name)
            {
                case "State": RegistryType = RegistryType.Dword; SettingType = SettingType.SimpleBoolean;
                    Log.Tracer.TraceExit(new TC(351, "SetSettingType", "C:\\tc\\work\\630a105b56634a2c\\GroupPolicy\\GpfxObjects\\Source\\Definitions\\SettingDefinition.cs"), "Value is State");
                    return;
                case "Values": RegistryType = RegistryType.MultiString; SettingType = SettingType.StringArray;
                    Log.Tracer.TraceExit(new TC(356, "SetSettingType", "C:\\tc\\work\\630a105b56634a2c\\GroupPolicy\\GpfxObjects\\Source\\Definitions\\SettingDefinition.cs"), "Value is Values");
                    return;
                case "Assignments": RegistryType = RegistryType.None; SettingType = SettingType.SpecialType;
                    Log.Tracer.TraceExit(new TC(361, "SetSettingType", "C:\\tc\\work\\630a105b56634a2c\\GroupPolicy\\GpfxObjects\\Source\\Definitions\\SettingDefinition.cs"), "Value is Assignments");
                    return;
            }

            switch (ValueInfo.PropertyType.Name)
            {
                case "String": SettingType = SettingType.SimpleString; RegistryType = RegistryType.String;
                    break;
                case "Int32": SettingType = SettingType.SimpleInteger; RegistryType = RegistryType.Dword;
                    break;
                // Every property type other than String or Int32 is treated as an enum stored as a
                // DWORD.
                default: SettingType = SettingType.SimpleEnum; RegistryType = RegistryType.Dword;
                    break;
            }
            Log.Tracer.TraceExit(new TC(382, "SetSettingType", "C:\\tc\\work\\630a105b56634a2c\\GroupPolicy\\GpfxObjects\\Source\\Definitions\\SettingDefinition.cs"), ValueInfo.PropertyType.Name);
        }

        /// <summary>
        /// Gets a value indicating whether the setting will be presented
        /// to an administrator, i.e. it is not a config-slot setting.
        /// </summary>
        public bool IsVisible => GpfxElement.XPathSelectElement("meta/string[@name='sv']")?.Value.Contains("S=ConfigSlot") == false;

        /// <summary>
        /// Returns true when the supported versions of the setting do not
        /// include the VDC product group.
        /// </summary>
        public bool IsSimple => GpfxElement.XPathSelectElement("meta/string[@name='sv']")?.Value.Contains("G=VDC") == false;


        /// <summary>
        /// Given a byte array will present the supplied info in a human readable text form.
        /// </summary>
        /// <param name="value">The raw byte[] to be decoded and presented to the user.</param>
        /// <param name="culture">The culture to be targeted for this output.</param>
        /// <returns>Returns a text representation of the supplied value data. </returns>
        public string GetSummary(byte[] value, CultureInfo culture)
        {
            Log.Tracer.TraceInformation(new TC(405, "GetSummary", "C:\\tc\\work\\630a105b56634a2c\\GroupPolicy\\GpfxObjects\\Source\\Definitions\\SettingDefinition.cs"), $"{SettingName} {culture.DisplayName}");
            string data;

            // Copy up to the first four bytes of the raw data
            var dataSet = new byte[4];
            if (value != null && value.Any())
                Array.Copy(((value.Length > 4) ? value.Take(4).ToArray() : value), dataSet, ((value.Length > 4) ? 4 : value.Length));

            // Examples at https://msdn.microsoft.com/en-us/library/ms810432
            switch (SettingType)
            {
                // Try convert the value to a text the user will find easy to understand...
                case SettingType.SimpleBoolean:
                    var isExplicitEnableDisable = IsEnableDisable;
                    var boolVal = BitConverter.ToInt32(dataSet, 0);
                    // Both the number 1 and the character '1' (49) count as true, so a DWORD of 1
                    // and a UTF-16 "1" stored as string data both summarise as enabled. Any other
                    // value, including 0 and 2, reads as the negative text.
                    var bValue = boolVal == 1 || boolVal == (int)'1';
                    // IsEnableDisable only picks the wording pair: "Enabled"/"Disabled" when the
                    // definition carries UI_EnabledDisabled, otherwise "Allowed"/"Prohibited".
                    // These words are resource keys that the next line localizes.
                    data = bValue ? (isExplicitEnableDisable ? "Enabled" : "Allowed") : (isExplicitEnableDisable ? "Disabled" : "Prohibited");
                    data = Resources.Utilities.ResourceManager.GetString(data, culture);
                    break;

                // Special types format their own raw data
                case SettingType.SpecialType:
                    Log.Tracer.TraceExit(new TC(424, "GetSummary", "C:\\tc\\work\\630a105b56634a2c\\GroupPolicy\\GpfxObjects\\Source\\Definitions\\SettingDefinition.cs"), "no value info, printer assignments?");
                    // Special types handle their raw bytes themselves. If the data type has no
                    // FormatBytes, the result is null. This path never reaches the localize and
                    // format hooks below.
                    return (string)DataType.GetMethod("FormatBytes")?.Invoke(null, new object[] { value });

                // Extract the enum value from the data stream
                case SettingType.SimpleEnum:
                    // This reads the raw value directly rather than the padded copy, so for an
                    // enum any non-empty value must hold at least four bytes or BitConverter
                    // throws. Empty or null data falls back to the GPFX default name.
                    var eVal = value == null || !value.Any() ? DefaultGpfx : Enum.ToObject(ValueInfo.PropertyType, BitConverter.ToInt32(value, 0)).ToString();
                    // The match is against the enum member's official name. An unknown number
                    // gives a null summary instead of an exception.
                    data = EnumType.Members.FirstOrDefault(m => m.OfficialName == eVal)?.DisplayName.Localized(culture);
                    break;

                // Display the integer with an optional unit description wit it, i.e. "4 Seconds"
                case SettingType.SimpleInteger:
                    var int32 = BitConverter.ToInt32(dataSet, 0);
                    // The number is formatted with CurrentCulture even though a culture parameter
                    // is passed in. Only the units text uses that parameter.
                    data = int32.ToString(CultureInfo.CurrentCulture);
                    var units = UnitsText.Localized(culture);
                    if (!string.IsNullOrEmpty(units))
                        {
                            Log.Tracer.TraceExit(new TC(438, "GetSummary", "C:\\tc\\work\\630a105b56634a2c\\GroupPolicy\\GpfxObjects\\Source\\Definitions\\SettingDefinition.cs"), (string) $"{ValueInfo.Name} {data} {units}");
                            // With a units text, the method returns here as "number units", for
                            // example "4 Seconds". It then skips the LocalizedValue and
                            // FormatValue hooks below.
                            return data.Trim() + " " + units.Trim();
                        }
                    break;

                // Present the string data
                case SettingType.SimpleString:
                    // Registry strings are UTF-16LE with a trailing null. TrimEnd removes the
                    // terminator, and null data gives an empty string.
                    data = Encoding.Unicode.GetString(value ?? Array.Empty<byte>()).TrimEnd('\0');
                    break;

                case SettingType.StringArray:
                    // REG_MULTI_SZ ends with a double null. After trimming, each inner null
                    // separator becomes ';', so "a\0b\0\0" summarises as "a;b".
                    data = Encoding.Unicode.GetString(value ?? Array.Empty<byte>()).TrimEnd('\0').Replace('\0', ';');
                    break;

                // Unknown setting types are not supported
                default:
                    Log.Tracer.TraceError(new TC(450, "GetSummary", "C:\\tc\\work\\630a105b56634a2c\\GroupPolicy\\GpfxObjects\\Source\\Definitions\\SettingDefinition.cs"), (string)$"Invalid setting type {SettingType}");
                    throw new ArgumentOutOfRangeException();
            }

            // Prefer DataType Localized value if available
            var lv = DataType?.GetMethod("LocalizedValue", new[] { typeof(string), typeof(CultureInfo) });
            // The hook is the (string, CultureInfo) overload. It differs from the cached
            // LocalizedValue property, which binds the single-string overload.
            if (lv != null) data = lv.Invoke(null, new object[] { data, culture }) as string;

            // Apply the DataType formatting if available
            var mi = DataType?.GetMethod("FormatValue", new[] { typeof(string) });
            // Surrounding quotes are removed before FormatValue sees the data. Without that hook,
            // the text is returned as it is, quotes included.
            var val = mi == null ? data : mi.Invoke(null, new object[] { data?.Trim('"') }) as string;

            Log.Tracer.TraceExit(new TC(463, "GetSummary", "C:\\tc\\work\\630a105b56634a2c\\GroupPolicy\\GpfxObjects\\Source\\Definitions\\SettingDefinition.cs"), val);
            return val;
        }


        /// <summary>
        /// Creates a new setting instance of the supplied content
        /// </summary>
        /// <param name="locale">The locale context where this instance will be used, typically the administrators locale.</param>
        /// <param name="value">The user supplied text is converted into the GPFX format value.</param>
        /// <returns>A <see cref="SettingInstance"/> to store the target value of this <see cref="SettingDefinition"/></returns>

        public SettingInstance CreateInstance(CultureInfo locale, string value)
        {
            Log.Tracer.TraceEntry(new TC(475, "CreateInstance", "C:\\tc\\work\\630a105b56634a2c\\GroupPolicy\\GpfxObjects\\Source\\Definitions\\SettingDefinition.cs"), SettingType.ToString());
            switch (SettingType)
            {
                case SettingType.SimpleBoolean: return new BooleanInstance(this, value);
                case SettingType.SimpleInteger: return new IntegerInstance(this, value);
                case SettingType.SimpleString: return new StringInstance(this, value);
                case SettingType.SimpleEnum: return new EnumInstance(this, value);
                case SettingType.StringArray: return new ArrayInstance(this, value);
                case SettingType.SpecialType: return new SpecialInstance(this, value);
                default: throw new InvalidOperationException($"Unsupported setting type '{SettingType}'");
            }
        }

        /// <summary>
        /// Given a user supplied value will validate the parameter in various ways if a check method is available
        /// </summary>
        /// <param name="value">The GPFX types value.</param>
        private void InvokeChecker(object value)
        {
            var pType = ValueInfo?.PropertyType ?? (SettingType == SettingType.StringArray ? typeof(Collection<string>) : typeof(string));

            // User supplied <STRING>
            if (pType.IsAssignableFrom(typeof(string)))
            {
                // Null is passed through to the validator. Only a non-null value that is not a
                // string is rejected.
                if (value != null && value is string == false) throw new ValueIsNotStringException();
                _validator?.Invoke(null, new object[] { value });
                return;
            }

            // User supplied a <NUMBER> or a string representing that numeric quantity
            if (pType.IsAssignableFrom(typeof(int)))
            {
                switch (value)
                {
                    case int _: _validator?.Invoke(null, new object[] { value });
                        return;
                    // Decimal text is tried first, then bare hex, so "10" means ten while "FF"
                    // means 255.
                    case string s1 when
                            Int32.TryParse(s1, out var n) ||
                            Int32.TryParse(s1, NumberStyles.HexNumber, CultureInfo.InvariantCulture, out n):
                            _validator?.Invoke(null, new object[] { n });
                        return;
                    // A "0x" prefix is reached only when bare hex parsing failed. Convert.ToInt64
                    // accepts up to 64 bits, so the validator receives a long here, not an int.
                    case string val when val.StartsWith("0x", StringComparison.InvariantCultureIgnoreCase):
                            _validator?.Invoke(null, new object[] { Convert.ToInt64(val, 16) });
                        return;
                    case string _: throw new ValueIsNotIntegerException(value as string);
                    default: throw new ValueIsNotIntegerException();
                }
            }

            // User gives us a full blown <COLLECTION> of <STRINGS> is the main use case for this branch
            if (typeof(ICollection<string>).IsAssignableFrom(pType))
            {
                switch (value)
                {
                    // Already decoded into the objects
                    case ICollection<string> _:
                        _validator?.Invoke(null, new object[] { value });
                        return;

                    // JSON Formatted API used to set the registry value string data
                    case string json:
                        // Without a JsonToTyped hook, the JSON has to be a plain string array such
                        // as ["a","b"]. Malformed JSON throws from the deserializer.
                        var json2 = (JsonToTyped == null)
                            ? JsonConvert.DeserializeObject<Collection<string>>(json)
                            : JsonToTyped.Invoke(null, new object[] { json });

                        // After conversion
                        _validator?.Invoke(null, new object[] { json2 });
                        return;

                    // Default to an exception for bad input data
                    default:
                        throw new ValueIsNotStringException();
                }
            }

            // Who knows what this might be, so ... 
            _validator?.Invoke(null, new object[] { value });
        }

        /// <summary>
        /// Given a setting value, tests this <see cref="SettingDefinition">DataClass</see> to
        /// determine if the function may be assigned to with the target value.
        /// </summary>
        /// <param name="value">The value that should should be tested prior to assignment.</param>
        public void ValidateValue(object value)
        {
            object val = value;

            // Lets verify the correctness of the object
            switch (SettingType)
            {
                // Only assessed with IsBool(), to True=1, False=2, there may be special considerations with the State property
                case SettingType.SimpleBoolean: BooleanValue.Validate(value);
                    return;

                // There are discrepancies with how Obrotro deals with negative numbers in some settings circumstances
                case SettingType.SimpleInteger:
                    {
                        // The validator and the trial assignment below receive the normalized
                        // value, not the raw input.
                        val = IntegerValue.Validate(value);
                        _validator?.Invoke(null, new object[] { val });
                        break;
                    }

                // The value is from a .NET enumeration type, determine the literal value name supplied
                case SettingType.SimpleEnum:
                    {
                        // With no EnumType, the value becomes null and that null is what gets
                        // validated and assigned.
                        val = EnumType?.Validate(value);
                        _validator?.Invoke(null, new object[] { val });
                        break;
                    }

                // Handles it's own checking/exceptions
                default:
                    InvokeChecker(value);
                    break;
            }

            // Test it by setting it
            if (ValueInfo != null && ValueInfo.CanWrite && ValueInfo.Name != "Assignments")
                ValueInfo.SetValue(ValueTester.DataObject, val, null);
        }

        /// <summary>
        /// Given a value parameter, determines the most appropriate value for the targeted setting.
        /// </summary>
        /// <param name="settingValue">User supplied value to the setting</param>
        /// <returns>Fully typed equivalent setting type of the value supplied</returns>
        public object NormalizeValue(string settingValue)
        {
            if (settingValue == null) return null;
            switch (SettingType)
            {
                // Note the 1/0 mapping here, while the class constants use 2 for disabled. A null
                // result from ToBoolean also maps to 1.
                case SettingType.SimpleBoolean: return BooleanValue.ToBoolean(settingValue) != false ? 1 : 0;
                case SettingType.SimpleInteger: return IntegerValue.ToInteger(settingValue);
                case SettingType.SimpleEnum: return EnumType.GetName(settingValue);
                case SettingType.SimpleString: return StringValue.Normalize(this, settingValue);
                default: return settingValue;
            }
        }

        /// <summary>
        /// Gets the xml that defined the configuration for this instance of the GPFX setting.
        /// </summary>
        public XElement GpfxElement { get; }

        /// <summary>
        /// Gets the configuration setting type for this instance.
        /// </summary>
        public SettingType SettingType { get; private set; }

        /// <summary>
        /// Gets the target name of the setting that is definined inside Obrotro Schema.
        /// </summary>
        public string InternalName { get; private set; }

        /// <summary>
        /// Gets the publicly visible name of the setting that is presented to the Active Directory.
        /// </summary>
        public string ExternalName { get; private set; }

        /// <summary>
        /// Gets the name of the setting by determing which name is available
        /// </summary>
        public string SettingName { get; private set; }

        /// <summary>
        /// Gets a localized display name for this setting
        /// </summary>
        public Localizer DisplayName { get; private set; }

        /// <summary>
        /// Gets a localized description for this setting 
        /// </summary>
        public Localizer Description { get; private set; }

        /// <summary>
        /// Gets a localized description for the units of measure that are associated with an integer value.
        /// </summary>
        public Localizer UnitsText { get; private set; }

        /// <summary>
        /// Gets a localized text that describes when access is permitted.
        /// </summary>
        // ReSharper disable once StringLiteralTypo
        public Localizer AllowedText { get; private set; }

        /// <summary>
        /// Gets a localized text that describes when access is prohibited.
        /// </summary>
        // ReSharper disable once StringLiteralTypo
        public Localizer DeniedText { get; private set; }

        /// <summary>
        /// The category of the policy setting.
        /// </summary>
        public Localizer Category { get; private set; }

        /// <summary>
        /// The object value data type that corresponds to the target setting definition. Does not include ENUM types.
        /// </summary>
        public Type DataType { get; private set; }

        /// <summary>
        /// The configured default value property in the GPFX definition.
        /// </summary>
        public SettingValue DefaultValue { get; private set; }

        /// <summary>
        /// Internal test type with all appropriate default value information loaded.
        /// </summary>
        internal SettingValue ValueTester { get; private set; }

        /// <summary>
        /// The configured default setting value property from the GPFX definition.
        /// </summary>
        internal string DefaultGpfx { get; private set; }

        /// <summary>
        /// Gets the configured secure-defaults value or null if no secure defaults value has been configured.
        /// </summary>
        public SettingValue SecureDefaultValue { get; private set; }

        /// <summary>
        /// Gets the configured secure-defaults GPFX value or null if a secure-defaults value has not been configured.
        /// </summary>
        internal string SecureDefaultGpfx { get; private set; }

        /// <summary>
        /// Obrotro software sometimes replaces settings when the GPO is not assigned. This value sometimes changes the target of the REG_DWORD or REG_SZ value.
        /// </summary>
        public string DisabledValue { get; private set; }

        /// <summary>
        /// Gets the value data written to the registry by the initial installation of Obrotro Virtual Apps & Desktops
        /// </summary>
        public string InitialValue { get; private set; }
        
        /// <summary>
        /// Gets the list of supported un-translated VDA versions or Currently SupportedVersions
        /// </summary>
        public VdaVersion[] VdaVersions { get; private set; }

        /// <summary>
        /// Gets the collection of Localizer keyed Setting Definition to use with GPOs.
        /// </summary>
        public Dictionary<string, Localizer> SeeAlso { get; private set; }

        /// <summary>
        /// Gets an optional dependency that is identified in the GpfxDefinition.
        /// Currently Dependency features end with "." for subfeatures or "_Dependency" for settings or both.
        /// </summary>
        public string DependsOn { get; private set; }

        /// <summary>
        /// Gets a value indicating whether an administrator make be more interested in the user scoped version of this setting more than the machine scoped version by default?
        /// </summary>
        public bool IsUserSetting { get; private set; }

        /// <summary>
        /// Gets the un-scoped conventional registry key without any guarantees of having AdmPwd hive removed.
        /// </summary>
        public string RegistryKey { get; private set; }
        /// <summary>
        /// Gets the registry value name locating the HKEY_LOCAL_MACHINE value to configure
        /// </summary>
        public string RegistryName { get; private set; }
        /// <summary>
        /// Gets the <see cref="RegistryOpCode"/> that determines how to set this value. Usually CreateKeys.
        /// </summary>
        public RegistryOpCode RegistryOpCode { get; private set; }
        /// <summary>
        /// Gets the type of data expected in the registry for this setting.
        /// </summary>
        public RegistryType RegistryType { get; private set; }

        /// <summary>
        /// Gets a valid registry location for the target string with a leading backslash character.
        /// </summary>
        public string RegistryPath => RegistryKey.Trim('"', '\\') + "\\" + RegistryName.Trim('"', '\\');

        /// <summary>
        /// Gets an escaped registry key string where a single \ is transformed into a double '\' to
        /// avoid characters collisions... something like this.
        /// </summary>
        public string QuotedRegKey => RegistryKey.Replace("\\", "\\\\");

        /// <summary>
        /// Gets the name of the GPFX editor that will be used to enter this value, i.e. DWORDIPAddressEditor
        /// </summary>
        public string EditorName { get; private set; }

        /// <summary>
        /// If ENUMS are in use, stores the list of ENUMS
        /// </summary>
        public SettingEnumType EnumType { get; private set; }

        /// <summary>
        /// Gets the GpoScope value defined in the ADMX metadata store
        /// </summary>
        public string GpoScope { get; set; }

        /// <summary>
        /// Gets the product group value defined in the supported versions data.
        /// </summary>
        public string ProductGroup { get; set; }

        /// <summary>
        /// Stores the VDA version data from the ADM definition
        /// </summary>
        public string VersionCode { get; private set; }

        /// <summary>
        /// Gets a localized error message that will be presented to the administrator when input validation fails.
        /// </summary>
        public Localizer ValidatorError { get; private set; }

        /// <summary>
        /// Gets the minimum value that will be considered acceptable input for this setting.
        /// </summary>
        public string ValueMinimum { get; private set; }

        /// <summary>
        /// Gets the maximum value that will be considered acceptable input for this setting.
        /// </summary>
        public string ValueMaximum { get; private set; }

        /// <summary>
        /// Gets the value expression that will be evaluated in the future to determine the validity of the setting.
        /// </summary>
        public string ValueValidator { get; private set; }

        /// <summary>
        /// Gets the property data from the GPFX definition where the parameter can be configured.
        /// </summary>
        public PropertyInfo ValueInfo { get; private set; }

        /// <summary>
        /// Gets a value indicating whether the setting will be visualized as a EnableDisabled (Switch) or as an EnabledBlocked-Enabled/Prohibited (CheckBox).
        /// 
        /// True: Enabled, Disabled
        /// False: Allowed, Prohibited
        /// </summary>
        public bool IsEnableDisable { get; private set; }

        /// <summary>
        /// Gets a value indicating whether the editor of this setting is a toggled editor.
        /// </summary>
        public bool IsToggled { get; private set; }

        /// <summary>
        /// Gets a value indicating whether the value hint is hidden.
        /// </summary>
        public bool HideValueHint { get; private set; }

        /// <summary>
        /// Gets a value indicating whether the setting represents a REG_MULTI_STRING value.
        /// </summary>
        public bool ValueAsArray { get; private set; }

        /// <summary>
        /// Determines if the suppled setting name is an external or internal setting name.
        /// </summary>
        /// <param name="settingName">The supplied name must be an internal or external setting name to match.</param>
        /// <returns>True if the target setting is exists in the known collection of Gpfx settings, otherwise False to indicate there is no match.</returns>
        private bool SettingExists(string settingName) => string.Equals(InternalName, settingName, StringComparison.InvariantCultureIgnoreCase) ||
                                                          string.Equals(ExternalName, settingName, StringComparison.InvariantCultureIgnoreCase);

        /// <summary>
        /// Given a setting name will return true if the named setting exists in the collection of known settings or false if it does not.
        /// </summary>
        /// <param name="settingName">Setting name to be found.</param>
        /// <returns>True if the setting was found otherwise false.</returns>
        public static bool HasSetting(string settingName) => Primary.Value.Any(s => string.Equals(s.SettingName, settingName, StringComparison.InvariantCultureIgnoreCase));

        /// <summary>
        /// Finds the setting whose external or internal name matches the parameter
        /// </summary>
        /// <param name="settingName">The setting name you wish to find</param>
        /// <returns>Null if the name cannot be found, of a definition matching the description you asked for</returns>
        public static SettingDefinition GetSetting(string settingName) => Primary.Value.FirstOrDefault(s => s.SettingExists(settingName));

        /// <summary>
        /// Determines if the registry paths are equal ignoring empty '\' sections of the path string.
        /// </summary>
        /// <param name="p1">Least significant part of the registry to test</param>
        /// <param name="p2">Most significant part of the registry to test</param>
        /// <returns>True if the paths are both valid & identical in registry scope and content, otherwise False</returns>
        private static bool RegPathEqual(string p1, string p2)
        {
            // An empty path never matches, not even another empty path.
            if (string.IsNullOrEmpty(p1) || string.IsNullOrEmpty(p2)) return false;
            var x1 = p1.Split('\\').Where(s => !string.IsNullOrEmpty(s)).ToArray();
            var x2 = p2.Split('\\').Where(s => !string.IsNullOrEmpty(s)).ToArray();
            // Empty segments are dropped, so "A\\B\" equals "\a\b". Segments are compared ignoring
            // case and must match position by position.
            return x1.Length == x2.Length && !x1.Where((t, i) => !string.Equals(t, x2[i], StringComparison.InvariantCultureIgnoreCase)).Any();
        }

        /// <summary>
        /// Finds the definition object for the supplied path alias name, i.e. LocalMachine\SOFTWARE\Folder\Name
        /// </summary>
        /// <param name="regPath">The fully qualifier key path and References using LocalMachine as an alias</param>
        /// <returns>Null if nothing is found, otherwise <see cref="SettingDefinition"/></returns>
        public static SettingDefinition FindSetting(string regPath) => Primary.Value.FirstOrDefault(d => RegPathEqual(d.RegistryPath, regPath));

        /// <summary>
        /// For every setting definition will return an array of metadata name/value pairs
        /// where the JSON store with metadata is also known to this class.
        /// </summary>
        /// <returns>Returns a collection of known name-value pairs parsed from the CAG metadata store</returns>
        private Dictionary<string, string> ReadMetadata()
        {
            Log.Tracer.TraceEntry(new TC(868, "ReadMetadata", "C:\\tc\\work\\630a105b56634a2c\\GroupPolicy\\GpfxObjects\\Source\\Definitions\\SettingDefinition.cs"), "ReadMetadata");
            // A missing ReadMetadata method gives an empty case-insensitive dictionary. A returned
            // dictionary keeps whatever comparer the data type used.
            var metadata = (Dictionary<string, string>)DataType?.GetMethod("ReadMetadata", BindingFlags.Static | BindingFlags.Public)?.Invoke(null, null) ??
                   new Dictionary<string, string>(StringComparer.InvariantCultureIgnoreCase);
            Log.Tracer.TraceExit(new TC(872, "ReadMetadata", "C:\\tc\\work\\630a105b56634a2c\\GroupPolicy\\GpfxObjects\\Source\\Definitions\\SettingDefinition.cs"), "Done");
            return metadata;
        }

        /// <summary>
        /// Gets a read only collection of metadata name value pairs parsed from the GPFX document for this setting
        /// </summary>
        public Dictionary<string, string> Metadata => _metadata ?? (_metadata = ReadMetadata());


        /// <summary>
        /// Gets the method used to convert a JSON string array into the target registry string
        /// </summary>
        public MethodInfo JsonToRegistry { get; private set; }
        /// <summary>
        /// Gets the method used to convert registry strings to JSON string arrays
        /// </summary>
        public MethodInfo RegistryToJson { get; private set; }
        /// <summary>
        /// Gets the conversion method that will take a JSON block and convert it into a Gpfx typed value block
        /// </summary>
        public MethodInfo JsonToTyped { get; private set; }
        /// <summary>
        /// Formats the supplied value for minimal user consumption
        /// </summary>
        public MethodInfo FormatValue { get; private set; }
        /// <summary>
        /// Formats the supplied value for minimal user consumption and in-land culture
        /// </summary>
        public MethodInfo LocalizedValue { get; private set; }

        /// <summary>
        /// A list of all known Supported VDA versions defined in all policy definitions
        /// </summary>
        private static readonly List<VdaVersion> AllVdaVersions = new List<VdaVersion>();

        /// <summary>
        /// Loads and provides an <see cref="Lazy{T}"/> primary setting collection.
        /// </summary>
        public static readonly Lazy<ReadOnlyCollection<SettingDefinition>> Primary = new Lazy<ReadOnlyCollection<SettingDefinition>>(LoadGpfxNodes, true);

        /// <summary>
        /// Rturns all settings that are available to be assigned or all primary settings that are visible.
        /// </summary>
        public static readonly Lazy<ReadOnlyCollection<SettingDefinition>> Visible = new Lazy<ReadOnlyCollection<SettingDefinition>>(() => new ReadOnlyCollection<SettingDefinition>(Primary.Value.Where(s => s.IsVisible).ToList()));

        /// <summary>
        /// All settings that are not visible on normal corporate slot enviromnent such as internal or config-slot only settings.
        /// </summary>
        public static readonly Lazy<ReadOnlyCollection<SettingDefinition>> Hidden = new Lazy<ReadOnlyCollection<SettingDefinition>>(() => new ReadOnlyCollection<SettingDefinition>(Primary.Value.Where(s => !s.IsVisible).ToList()));
    }
}
