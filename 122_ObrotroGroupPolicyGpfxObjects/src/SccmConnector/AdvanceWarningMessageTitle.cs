namespace Obrotro.GroupPolicy.GpfxObjects.SccmConnector
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Runtime.Serialization;
    using Obrotro.GroupPolicy.GpfxObjects.Resources;

    /// <summary> Advance warning message title format.
    /// 
    /// This message is displayed to user on the desktop.
    /// 
    /// Message Title can be customized.
    /// 
    /// Default message is deployed if this policy is not enabled. </summary>
    [Description("ObrotroGpfxSetting"), DataContract]
    public sealed class AdvanceWarningMessageTitle
    {
        // The name of the resource holding the default value.
        private const string Name = "AdvanceWarningMessageTitle_Default";
        // This hash syntax represents a special code. It means use the resource, rather than a fixed value, when the setting is read.
        private const string Code = "#AdvanceWarningMessageTitle_Default#";

        /// <summary>Constructor</summary>
        public AdvanceWarningMessageTitle() 
        {
            // The bag starts empty. Value falls back to Code when unset, but State has no fallback
            // and must be set before it is read.
            _properties = new System.Collections.Generic.Dictionary<string, object>();
        }

        /// <summary> Specify whether the policy is enabled or disabled. </summary>
        [DataMember]
        public StateDefault State
        {
            get { return (StateDefault)_properties["State"]; }
            set { _properties["State"] = value; }
        }

        /// <summary> Advance warning message title, at most 80 characters. </summary>
        [Description("SettingParameter"), DataMember]
        public string Value
        {
            get
            {
                // This runs before the lookup, so a stored Code is replaced by the localized
                // default string, and the getter returns that text instead of the code.
                OnGettingValue();
                if (!_properties.ContainsKey("Value"))
                {
                    // Unlike a stored Code, the unset case returns the raw Code. Callers then
                    // resolve it through LocalizedValue.
                    return Code;
                }

                return (string)_properties["Value"];
            }
            set
            {
                // The null check comes first in the ternary, so a null value never has Length
                // read. Whitespace-only strings are rejected. Length counts the untrimmed string,
                // so 81 characters fail even when most are spaces.
                if (string.IsNullOrEmpty(value == null ? null : value.Trim()) || value.Length > 80)
                {
                    throw new System.InvalidOperationException(Obrotro.GroupPolicy.GpfxObjects.Resources.SccmConnector.AdvanceWarningMessageTitleInvalid_ValidationMessage);
                }

                _properties["Value"] = value;
            }
        }

        private void OnGettingValue()
        {
            // The stored value is overwritten in place, so after the first read the bag no longer
            // holds Code, and serialization writes out the resolved text.
            if (_properties.ContainsKey("Value") && (string)_properties["Value"] == Code)
                _properties["Value"] = Obrotro.GroupPolicy.GpfxObjects.Resources.SccmConnector.AdvanceWarningMessageTitle_Default;
        }

		///<summary> Validates the settings and values are correct. </summary>
        /// <exception cref="System.InvalidOperationException"> Condition #1 : Valid strings must be non-empty and at most 80 characters. </exception>
		public void Validate()
		{
			if (this.State == StateDefault.Enabled)
            {
                // The check is made only when State is Enabled. Each Value read calls
                // OnGettingValue, so Code is resolved before it is tested against the 80-character
                // limit.
                if (string.IsNullOrEmpty((Value == null ? null : Value.Trim())) || Value.Length > 80)
                {
                    throw new System.InvalidOperationException(Obrotro.GroupPolicy.GpfxObjects.Resources.SccmConnector.AdvanceWarningMessageTitleInvalid_ValidationMessage);
                }
            }

        }

        ///<summary>Validates the value of the setting. </summary>
        /// <exception cref="System.InvalidOperationException"> Condition #1 : Valid strings must be non-empty and at most 80 characters. </exception>
        public static void Validate(string inputValue)
		{
			// A null input counts as empty and throws, and the Length check after it is skipped.
			if (string.IsNullOrEmpty((inputValue == null ? null : inputValue.Trim())) || inputValue.Length > 80)
            {
                throw new System.InvalidOperationException(Obrotro.GroupPolicy.GpfxObjects.Resources.SccmConnector.ResourceManager.GetString("AdvanceWarningMessageTitleInvalid_ValidationMessage"));
            }

        }

        /// <summary>Metadata used by the policy compiler. It is used to copy properties to the compiled policy.</summary>
        /// <returns>Dictionary of property names and values</returns>
        public static System.Collections.Generic.Dictionary<string, string> ReadMetadata()
        {		
			// The "default" is Code, not literal text, so the compiler records the placeholder and
			// the localized text is resolved later. The "sv" entry has two targets separated by a
			// semicolon.
			return new System.Collections.Generic.Dictionary<string, string>(System.StringComparer.OrdinalIgnoreCase){{ "ObrotroCategory", "ConfigMgr" }, { "default", Code }, { "ValueToValidate", "Value" }, { "ValidationExpression", "string.IsNullOrEmpty(#ValueToValidate#?.Trim()) || #ValueToValidate#.Length > 80" }, { "ValidationMessage", "Resources.SccmConnector.AdvanceWarningMessageTitleInvalid_ValidationMessage" }, { "sv", "P=XA,6.5,6.5;P=XD,7.1,*,M;" }, { "NamePrefix", "XenAppPolicy" }, { "Template.Parameter.phase", "$gpfx:Phase.Machine" }, { "Template.Parameter.path", "ConfigMgr\\XenApp Agent" }, { "Template.Parameter.name", "AdvanceWarningMessageTitle" }, { "Template.EditUI", "Obrotro.GroupPolicy.SettingUIs.EditorViews.SimpleString" }, { "Template.InternalName", "AdvanceWarningMessageTitle" }
};
        }

        /// <summary>Return the raw code unless it is the special code, in which case return the localized string.</summary>
        /// <returns>The value.</returns>
        public static string LocalizedValue(string s)
        {
            // Only an exact ordinal match to Code is swapped for the resource. Every other string,
            // including null, is returned unchanged.
            if (s == Code)
            {
                return Resources.SccmConnector.ResourceManager.GetString(AdvanceWarningMessageTitle.Name);
            }
            return s;
        }

		private readonly Dictionary<string, object> _properties;
    }
}
