namespace Obrotro.GroupPolicy.GpfxObjects.SccmConnector
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Runtime.Serialization;
    using Obrotro.GroupPolicy.GpfxObjects.Resources;

    /// <summary> Force logoff message title format.
    /// 
    /// Customize the message title accordingly. </summary>
    [Description("ObrotroGpfxSetting"), DataContract]
    public sealed class ForceLogoffMessageTitle
    {
        // The name of the resource holding the default value.
        private const string Name = "ForceLogoffMessageTitle_Default";
        // This hash syntax represents a special code. It means use the resource, rather than a fixed value, when the setting is read.
        private const string Code = "#ForceLogoffMessageTitle_Default#";

        /// <summary>Constructor</summary>
        public ForceLogoffMessageTitle() 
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

        /// <summary> Force logoff message title, at most 80 characters. </summary>
        [Description("SettingParameter"), DataMember]
        public string Value
        {
            get
            {
                // A stored Code is replaced by the localized default before the lookup, so the
                // getter returns that text.
                OnGettingValue();
                if (!_properties.ContainsKey("Value"))
                {
                    // The unset case returns the raw Code, which LocalizedValue resolves later.
                    return Code;
                }

                return (string)_properties["Value"];
            }
            set
            {
                // A null value is caught by the ternary before Length is read. Whitespace-only
                // strings are rejected. The 80-character limit applies to the untrimmed length.
                if (string.IsNullOrEmpty(value == null ? null : value.Trim()) || value.Length > 80)
                {
                    throw new System.InvalidOperationException(Obrotro.GroupPolicy.GpfxObjects.Resources.SccmConnector.ForceLogoffMessageTitleInvalid_ValidationMessage);
                }

                _properties["Value"] = value;
            }
        }

        private void OnGettingValue()
        {
            // This changes the stored value in place, so Code is replaced for good after the first
            // read.
            if (_properties.ContainsKey("Value") && (string)_properties["Value"] == Code)
                _properties["Value"] = Obrotro.GroupPolicy.GpfxObjects.Resources.SccmConnector.ForceLogoffMessageTitle_Default;
        }

		///<summary> Validates the settings and values are correct. </summary>
        /// <exception cref="System.InvalidOperationException"> Condition #1 : Valid strings must be non-empty and at most 80 characters. </exception>
		public void Validate()
		{
			if (this.State == StateDefault.Enabled)
            {
                // This check applies only when State is Enabled. The value read here has already
                // been resolved from Code.
                if (string.IsNullOrEmpty((Value == null ? null : Value.Trim())) || Value.Length > 80)
                {
                    throw new System.InvalidOperationException(Obrotro.GroupPolicy.GpfxObjects.Resources.SccmConnector.ForceLogoffMessageTitleInvalid_ValidationMessage);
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
                throw new System.InvalidOperationException(Obrotro.GroupPolicy.GpfxObjects.Resources.SccmConnector.ResourceManager.GetString("ForceLogoffMessageTitleInvalid_ValidationMessage"));
            }

        }

        /// <summary>Metadata used by the policy compiler. It is used to copy properties to the compiled policy.</summary>
        /// <returns>Dictionary of property names and values</returns>
        public static System.Collections.Generic.Dictionary<string, string> ReadMetadata()
        {		
			// The "default" holds Code, the placeholder. The 80 in the ValidationExpression must
			// stay in step with the setter and both Validate methods.
			return new System.Collections.Generic.Dictionary<string, string>(System.StringComparer.OrdinalIgnoreCase){{ "ObrotroCategory", "ConfigMgr" }, { "default", Code }, { "ValueToValidate", "Value" }, { "ValidationExpression", "string.IsNullOrEmpty(#ValueToValidate#?.Trim()) || #ValueToValidate#.Length > 80" }, { "ValidationMessage", "Resources.SccmConnector.ForceLogoffMessageTitleInvalid_ValidationMessage" }, { "sv", "P=XA,6.5,6.5;P=XD,7.1,*,M;" }, { "NamePrefix", "XenAppPolicy" }, { "Template.Parameter.phase", "$gpfx:Phase.Machine" }, { "Template.Parameter.path", "ConfigMgr\\XenApp Agent" }, { "Template.Parameter.name", "ForceLogoffMessageTitle" }, { "Template.EditUI", "Obrotro.GroupPolicy.SettingUIs.EditorViews.SimpleString" }, { "Template.InternalName", "ForceLogoffMessageTitle" }
};
        }

        /// <summary>Return the raw code unless it is the special code, in which case return the localized string.</summary>
        /// <returns>The value.</returns>
        public static string LocalizedValue(string s)
        {
            // Only an exact match to Code is swapped for the resource text; every other string,
            // including null, is returned as it is.
            if (s == Code)
            {
                return Resources.SccmConnector.ResourceManager.GetString(ForceLogoffMessageTitle.Name);
            }
            return s;
        }

		private readonly Dictionary<string, object> _properties;
    }
}
