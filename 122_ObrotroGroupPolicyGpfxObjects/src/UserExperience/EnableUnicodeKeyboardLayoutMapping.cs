/*
 * Defines two keyboard settings in the ICA\KeyboardAndIME category.
 * EnableUnicodeKeyboardLayoutMapping holds a single StateAllowed value, and
 * ClientKeyboardLayoutSyncAndIME holds a StateDefault plus an enumeration Value. Both keep their
 * values in a private dictionary keyed by property name and expose a static ReadMetadata that
 * returns a new case-insensitive table. The second class lists the first in its RelatedSettings
 * entry, using the first class's Template.Parameter.name, and neither class adds an ExternalName
 * entry.
 */
namespace Obrotro.GroupPolicy.GpfxObjects.UserExperience
{
    using System;
    using System.Collections.Generic;
    using Obrotro.GroupPolicy.GpfxObjects.Resources;
    using System.ComponentModel;
    using System.Runtime.Serialization;

    [Description("ObrotroGpfxSetting")]
    [DataContract]
    public sealed class EnableUnicodeKeyboardLayoutMapping
    {
		#region Private fields
		private Dictionary<string, object> _properties;
		#endregion

        public EnableUnicodeKeyboardLayoutMapping()
		{
			_properties = new Dictionary<string, object>();
		}

        [DataMember]
		[Description("SettingParameter")]
		public StateAllowed State
		{
            get
			{
				// Reading before assignment throws KeyNotFoundException; the metadata default is
				// not applied.
				return (StateAllowed)_properties["State"];
			}
            set
			{
				_properties["State"] = value;
			}
		}
	
		public void Validate()
		{
		}

        public static Dictionary<string, string> ReadMetadata()
		{
			// A fresh table is built per call, so all nine entries are always added.
			Dictionary<string,string> metadata = new Dictionary<string,string>(StringComparer.OrdinalIgnoreCase);
			if (metadata.ContainsKey("ObrotroCategory") == false)
				metadata.Add("ObrotroCategory", "ICA\\KeyboardAndIME");
			if (metadata.ContainsKey("default") == false)
				metadata.Add("default", "false");
			if (metadata.ContainsKey("sv") == false)
				metadata.Add("sv", "P=XD,7.26,*,B;");
			if (metadata.ContainsKey("NamePrefix") == false)
				metadata.Add("NamePrefix", "UXPolicies");
			if (metadata.ContainsKey("Template.Parameter.phase") == false)
				metadata.Add("Template.Parameter.phase", "$gpfx:Phase.User");
			if (metadata.ContainsKey("Template.Parameter.path") == false)
				metadata.Add("Template.Parameter.path", "UXPolicies");
			if (metadata.ContainsKey("Template.Parameter.name") == false)
				metadata.Add("Template.Parameter.name", "EnableUnicodeKeyboardLayoutMapping");
			if (metadata.ContainsKey("Template.EditUI") == false)
				metadata.Add("Template.EditUI", "Obrotro.GroupPolicy.SettingUIs.EditorViews.SimpleAllowDeny");
			if (metadata.ContainsKey("Template.InternalName") == false)
				metadata.Add("Template.InternalName", "EnableUnicodeKeyboardLayoutMapping");
			return metadata;
		}
	}

    [Description("ObrotroGpfxSetting")]
    [DataContract]
    public sealed class ClientKeyboardLayoutSyncAndIME
    {
		#region Private fields
		private Dictionary<string, object> _properties;
		#endregion

        public ClientKeyboardLayoutSyncAndIME()
		{
			_properties = new Dictionary<string, object>();
		}

        /// <summary>
        /// State has no SettingParameter description here; that marker is on Value instead.
        /// </summary>
        [DataMember]
		public StateDefault State
		{
            get
			{
				// Unlike Value, State has no fallback, so it must be assigned before it is read.
				return (StateDefault)_properties["State"];
			}
            set
			{
				_properties["State"] = value;
			}
		}
	
        [DataMember]
		[Description("SettingParameter")]
		public EnumClientKeyboardLayoutSyncAndIME Value
		{
            get
			{
				// An unset Value reads as NotSupport, which matches the "default" entry in
				// ReadMetadata. The fallback is not written back, so the key stays absent until a
				// setter call.
				if (_properties.ContainsKey("Value") == false)
				{
					return EnumClientKeyboardLayoutSyncAndIME.NotSupport;
				}
				return (EnumClientKeyboardLayoutSyncAndIME)_properties["Value"];
			}
            set
			{
				// The enum value is boxed and stored as given, replacing any earlier value.
				_properties["Value"] = value;
			}
		}
	
		public void Validate()
		{
		}

        public static Dictionary<string, string> ReadMetadata()
		{
			Dictionary<string,string> metadata = new Dictionary<string,string>(StringComparer.OrdinalIgnoreCase);
			if (metadata.ContainsKey("ObrotroCategory") == false)
				metadata.Add("ObrotroCategory", "ICA\\KeyboardAndIME");
			if (metadata.ContainsKey("default") == false)
				metadata.Add("default", "NotSupport");
			if (metadata.ContainsKey("enumerationType") == false)
				metadata.Add("enumerationType", "EnumClientKeyboardLayoutSyncAndIME");
			if (metadata.ContainsKey("EditUI") == false)
				metadata.Add("EditUI", "SimpleEnumeration");
			if (metadata.ContainsKey("sv") == false)
				metadata.Add("sv", "P=XD,7.26,*,B;");
			// Semicolon-separated names; EnableUnicodeKeyboardLayoutMapping here is the
			// Template.Parameter.name of the class above.
			if (metadata.ContainsKey("RelatedSettings") == false)
				metadata.Add("RelatedSettings", "EnableUnicodeKeyboardLayoutMapping;HideKeyboardLayoutSwitchPopupMessageBox");
			if (metadata.ContainsKey("NamePrefix") == false)
				metadata.Add("NamePrefix", "UXPolicies");
			if (metadata.ContainsKey("Template.Parameter.phase") == false)
				metadata.Add("Template.Parameter.phase", "$gpfx:Phase.User");
			if (metadata.ContainsKey("Template.Parameter.path") == false)
				metadata.Add("Template.Parameter.path", "UXPolicies");
			if (metadata.ContainsKey("Template.Parameter.name") == false)
				metadata.Add("Template.Parameter.name", "ClientKeyboardLayoutSyncAndIME");
			// Template.EditUI names SimpleNumeric, while the EditUI entry above names
			// SimpleEnumeration; both are distinct keys, and both are returned.
			if (metadata.ContainsKey("Template.EditUI") == false)
				metadata.Add("Template.EditUI", "Obrotro.GroupPolicy.SettingUIs.EditorViews.SimpleNumeric");
			if (metadata.ContainsKey("Template.InternalName") == false)
				metadata.Add("Template.InternalName", "ClientKeyboardLayoutSyncAndIME");
			return metadata;
		}
	}
}
