using System.Collections.Generic;
using System.Linq;
using Obrotro.GroupPolicy.GpfxObjects.Definitions;
using Obrotro.GroupPolicy.GpfxObjects.Resources;
using Obrotro.GroupPolicy.GpfxObjects.Supports;

namespace Obrotro.GroupPolicy.GpfxObjects.Contracts
{
    /// <summary>
    /// Defines the information required by PowerShell cmdlets or websites.
    /// </summary>
    [Newtonsoft.Json.JsonObject(NamingStrategyType = typeof(Newtonsoft.Json.Serialization.CamelCaseNamingStrategy))]
    public class SettingDefinition
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="SettingDefinition"/> class.
        /// </summary>
        public SettingDefinition(Definitions.SettingDefinition setting, bool isLean)
        {
            // Fields set before the isLean check are always filled in; those set after it stay
            // null in lean mode.
            SettingName = setting.SettingName;
            DisplayName = setting.DisplayName.Localized();
            Category = setting.Category.Category();
            // The CLR type name of the property, for example "Int32", not a SettingValueType name.
            ValueType = setting.ValueInfo.PropertyType.Name;
            DefaultValue = setting.DefaultValue.GetDefault();
            // Null for settings that have no secure default.
            SecureDefaultValue = setting.SecureDefaultValue?.GetDefault();
            DefaultSnip = setting.DefaultValue.GetSummary();
            DisabledValue = setting.DisabledValue;
            InitialValue = setting.InitialValue;
            ValueMinimum = setting.ValueMinimum;
            ValueMaximum = setting.ValueMaximum; 
            ValueValidator = setting.ValueValidator;
            ValidatorError = setting.ValidatorError?.Localized();
            IsUserSetting = setting.IsUserSetting;
            IsEnableDisable = setting.IsEnableDisable;
            IsToggled = setting.IsToggled;
            HideValueHint = setting.HideValueHint;
            ValueAsArray = setting.ValueAsArray;
            // Maps each key to localized text; stays null when SeeAlso is null.
            RelatedSettings = setting.SeeAlso?.ToDictionary(s => s.Key, s => s.Value.Localized());
            DependsOn = setting.DependsOn;
            // Array settings always use the SimpleMultiString editor and ignore the editor name
            // given by the definition.
            EditorName = ValueAsArray ? "SimpleMultiString" : setting.EditorName;
            GpoScope = setting.GpoScope;
            ProductGroup = setting.ProductGroup;
            ValueUnit = setting.UnitsText?.Localized();
            AllowedText = setting.AllowedText?.Localized();
            DeniedText = setting.DeniedText?.Localized();
            VersionCode = setting.VersionCode;
            
            // Lean results leave out Explanation, VdaVersions, EnumType and VersionDetails, which
            // are the larger fields.
            if (isLean)
            {
                return;
            }

            Explanation = setting.Description?.Localized();
            // Each entry has the form "Edition,Product,Version".
            VdaVersions = setting.VdaVersions.Select(v => $"{v.Edition},{v.Product},{v.Version}").ToArray();
            if (setting.EnumType != null)
            {
                // Member display names are localized here, while the type and member names stay
                // unchanged.
                EnumType = new EnumerationType
                {
                    TypeName = setting.EnumType.OfficialName,
                    Members = setting.EnumType.Members.Select(m => new EnumerationMember {Name = m.OfficialName, Value = m.Value, DisplayName = m.DisplayName.Localized()}).ToArray(),
                };
            }
            // Each detail reads DisplayName, which can throw for releases with major version 7
            // that have no match in ReleaseInfo.
            VersionDetails = setting.VdaVersions.Select(v => new VersionDetail(v)).ToArray();
        }

        /// <summary>
        /// Gets or sets the name of the setting as a keyword form.
        /// </summary>
        /// <value>The name of the setting.</value>
        public string SettingName { get; set; }

        /// <summary>
        /// Gets or sets the PowerShell cmdlet name to create a new instance for the setting of interest.
        /// </summary>
        /// <value>The name of the editor.</value>
        public string EditorName { get; set; }

        /// <summary>
        /// Gets or sets the display name.
        /// </summary>
        /// <value>The display name.</value>
        public string DisplayName { get; set; }

        /// <summary>
        /// Gets or sets the category that the <see cref="SettingDefinition"/> belongs to.
        /// </summary>
        /// <value>The category.</value>
        public string Category { get; set; }

        /// <summary>
        /// Gets or sets the 'help text' that explains what a setting means and what the value of the setting does.
        /// </summary>
        /// <value>The description of the setting.</value>
        public string Explanation { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this is a user setting, or a machine setting.
        /// </summary>
        /// <value><c>true</c> if it is a user setting; otherwise, <c>false</c>.</value>
        public bool IsUserSetting { get; set; }

        /// <summary>
        /// Gets or sets the value type.
        /// </summary>
        /// <value>The value type.</value>
        public string ValueType { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this <see cref="SettingDefinition"/> is state.
        /// </summary>
        /// <value>If the value is <c>true</c> the setting can be enabled or dsiabled.</value>
        public bool IsEnableDisable { get; set; }

        /// <summary>
        /// Gets a value indicating whether this <see cref="SettingDefinition"/> is a enable disable option.
        /// </summary>
        /// <value><c>true</c> if is state setting; otherwise, <c>false</c>.</value>
        public bool IsToggled { get; private set; }

        /// <summary>
        /// Gets a value indicating whether hint text for value is hidden. For example: if setting is a boolean with hint text,
        /// it will be hidden (since setting internally is a toggled or an enable disable option.
        /// </summary>
        /// <value>The  true if hiding value hint.</value>
        public bool HideValueHint { get; private set; }

        /// <summary>
        /// Gets a value indicating whether value of this <see cref="SettingDefinition"/> is an array.
        /// </summary>
        /// <value>The  true if value is array.</value>
        public bool ValueAsArray { get; private set; }

        /// <summary>
        /// Gets or sets the default value of the setting.
        /// </summary>
        /// <value>The default value.</value>
        public string DefaultValue { get; set; }

        /// <summary>
        /// Gets or sets the default value for secure settings, it will be null for simple settings
        /// </summary>
        /// <value>The secure default value.</value>
        public string SecureDefaultValue { get; set; }

        /// <summary>
        /// A short summary of the default value, taken from GetSummary.
        /// </summary>
        public string DefaultSnip { get; set; }

        /// <summary>
        /// Gets or sets value to use when a <see cref="SettingDefinition"/> is disabled.
        /// </summary>
        /// <value>The disabled value.</value>
        public string DisabledValue { get; set; }

        /// <summary>
        /// Gets or sets the initial value for element UI, when value is empty or invalid
        /// </summary>
        /// <value>The initial value.</value>
        public string InitialValue { get; set; }

        /// <summary>
        /// Gets or sets the minimum value of a setting.
        /// </summary>
        /// <value>The minimum value.</value>
        public string ValueMinimum { get; set; }

        /// <summary>
        /// Gets or sets the maximum value of a setting.
        /// </summary>
        /// <value>The maximum value.</value>
        public string ValueMaximum { get; set; }

        /// <summary>
        /// Gets or sets the validator to be applied onto the setting.
        /// </summary>
        /// <value>The validator.</value>
        public string ValueValidator { get; set; }

        /// <summary>
        /// Gets or sets the message to be displayed when setting validation (if any) fails.
        /// </summary>
        /// <value>The validation error message.</value>
        public string ValidatorError { get; set; }

        /// <summary>
        /// Gets or sets related Settings
        /// </summary>
        public Dictionary<string, string> RelatedSettings { get; set; }

        /// <summary>
        /// Passed on unchanged from the definition.
        /// </summary>
        public string DependsOn { get; set; }

        /// <summary>
        /// Gets or sets the measuring unit associated to expected value of a setting.
        /// </summary>
        /// <value>The measuring unit.</value>
        public string ValueUnit { get; set; }

        /// <summary>
        /// Gets or sets the text displayed when value of enableDisable setting is allowed.
        /// </summary>
        /// <value>The allowed text.</value>
        public string AllowedText { get; set; }

        /// <summary>
        /// Gets or sets the text displayed when value of enableDisable setting is denied.
        /// </summary>
        /// <value>The denied text.</value>
        public string DeniedText { get; set; }

        /// <summary>
        /// Gets or sets the enum type of the simple enum setting.
        /// </summary>
        public EnumerationType EnumType { get; set; }

        /// <summary>
        /// Gets or sets the release details of the VDA versions where the setting exists.
        /// </summary>
        public VersionDetail[] VersionDetails { get; set; }

        /// <summary>
        /// Gets or sets a unique code as reference of the setting.
        /// </summary>
        public string VersionCode { get; set; }

        /// <summary>
        /// List of versions where setting exists
        /// </summary>
        public string[] VdaVersions { get; set; }

        /// <summary>
        /// Scope of setting - computer, user, or both.
        /// </summary>
        /// <value>The GPO scope of this <see cref="SettingDefinition" />'.</value>
        public string GpoScope { get; set; }

        /// <summary>
        /// Passed on unchanged from the definition.
        /// </summary>
        public string ProductGroup { get; set; }
    }
}
