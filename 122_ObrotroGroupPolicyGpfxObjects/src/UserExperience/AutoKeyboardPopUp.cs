/*
 * Defines four allow/deny setting objects: AutoKeyboardPopUp, ComboboxRemoting, MobileDesktop and
 * TabletModeToggle. They share one shape: a private dictionary holding a single StateAllowed value
 * under "State", plus a static ReadMetadata that returns a new case-insensitive table of category,
 * default, sv, naming and template entries. All four use the ICA\MobileExperience category, the
 * UXPolicies prefix and path, and the SimpleAllowDeny editor. They differ in their default and in
 * the parameter and internal names they report, and TabletModeToggle adds no ExternalName entry.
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
    public sealed class AutoKeyboardPopUp
    {
		#region Private fields
		/// <summary>
		/// Starts empty; the only key any member of this class writes is "State".
		/// </summary>
		private Dictionary<string, object> _properties;
		#endregion

        public AutoKeyboardPopUp()
		{
			_properties = new Dictionary<string, object>();
		}

        [DataMember]
		[Description("SettingParameter")]
		public StateAllowed State
		{
            get
			{
				// The dictionary indexer throws KeyNotFoundException when this is read before the
				// first assignment, so callers must set State before reading it.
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
			// A fresh dictionary per call means the ContainsKey guards never find anything, and
			// every entry is added in this order. The OrdinalIgnoreCase comparer makes later
			// lookups by callers case-insensitive, so "default" and "Default" reach the same
			// entry.
			Dictionary<string,string> metadata = new Dictionary<string,string>(StringComparer.OrdinalIgnoreCase);
			if (metadata.ContainsKey("ObrotroCategory") == false)
				metadata.Add("ObrotroCategory", "ICA\\MobileExperience");
			if (metadata.ContainsKey("default") == false)
				metadata.Add("default", "false");
			// The external name keeps the class name, while the template and internal names below
			// add an Allow prefix. A lookup therefore has to use the key whose spelling it
			// expects.
			if (metadata.ContainsKey("ExternalName") == false)
				metadata.Add("ExternalName", "AutoKeyboardPopUp");
			if (metadata.ContainsKey("sv") == false)
				metadata.Add("sv", "P=XA,6.5;P=XD,5.6,*,B;");
			if (metadata.ContainsKey("NamePrefix") == false)
				metadata.Add("NamePrefix", "UXPolicies");
			if (metadata.ContainsKey("Template.Parameter.phase") == false)
				metadata.Add("Template.Parameter.phase", "$gpfx:Phase.User");
			if (metadata.ContainsKey("Template.Parameter.path") == false)
				metadata.Add("Template.Parameter.path", "UXPolicies");
			if (metadata.ContainsKey("Template.Parameter.name") == false)
				metadata.Add("Template.Parameter.name", "AllowAutoKeyboardPopUp");
			if (metadata.ContainsKey("Template.EditUI") == false)
				metadata.Add("Template.EditUI", "Obrotro.GroupPolicy.SettingUIs.EditorViews.SimpleAllowDeny");
			if (metadata.ContainsKey("Template.InternalName") == false)
				metadata.Add("Template.InternalName", "AllowAutoKeyboardPopUp");
			return metadata;
		}
	}

    [Description("ObrotroGpfxSetting")]
    [DataContract]
    public sealed class ComboboxRemoting
    {
		#region Private fields
		private Dictionary<string, object> _properties;
		#endregion

        public ComboboxRemoting()
		{
			_properties = new Dictionary<string, object>();
		}

        [DataMember]
		[Description("SettingParameter")]
		public StateAllowed State
		{
            get
			{
				// Same precondition as AutoKeyboardPopUp.State: assign State before reading it, or
				// the indexer throws KeyNotFoundException.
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
			Dictionary<string,string> metadata = new Dictionary<string,string>(StringComparer.OrdinalIgnoreCase);
			if (metadata.ContainsKey("ObrotroCategory") == false)
				metadata.Add("ObrotroCategory", "ICA\\MobileExperience");
			if (metadata.ContainsKey("default") == false)
				metadata.Add("default", "false");
			if (metadata.ContainsKey("ExternalName") == false)
				metadata.Add("ExternalName", "ComboboxRemoting");
			if (metadata.ContainsKey("sv") == false)
				metadata.Add("sv", "P=XA,6.5;P=XD,5.6,*,B;");
			if (metadata.ContainsKey("NamePrefix") == false)
				metadata.Add("NamePrefix", "UXPolicies");
			if (metadata.ContainsKey("Template.Parameter.phase") == false)
				metadata.Add("Template.Parameter.phase", "$gpfx:Phase.User");
			if (metadata.ContainsKey("Template.Parameter.path") == false)
				metadata.Add("Template.Parameter.path", "UXPolicies");
			// The parameter and internal names read AllowComboboxRemoting, while ExternalName
			// keeps ComboboxRemoting.
			if (metadata.ContainsKey("Template.Parameter.name") == false)
				metadata.Add("Template.Parameter.name", "AllowComboboxRemoting");
			if (metadata.ContainsKey("Template.EditUI") == false)
				metadata.Add("Template.EditUI", "Obrotro.GroupPolicy.SettingUIs.EditorViews.SimpleAllowDeny");
			if (metadata.ContainsKey("Template.InternalName") == false)
				metadata.Add("Template.InternalName", "AllowComboboxRemoting");
			return metadata;
		}
	}

    [Description("ObrotroGpfxSetting")]
    [DataContract]
    public sealed class MobileDesktop
    {
		#region Private fields
		/// <summary>
		/// Per-instance store, so two MobileDesktop objects never share a State value.
		/// </summary>
		private Dictionary<string, object> _properties;
		#endregion

        public MobileDesktop()
		{
			_properties = new Dictionary<string, object>();
		}

        [DataMember]
		[Description("SettingParameter")]
		public StateAllowed State
		{
            get
			{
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
			Dictionary<string,string> metadata = new Dictionary<string,string>(StringComparer.OrdinalIgnoreCase);
			if (metadata.ContainsKey("ObrotroCategory") == false)
				metadata.Add("ObrotroCategory", "ICA\\MobileExperience");
			// Unlike AutoKeyboardPopUp and ComboboxRemoting, the listed default here is "true".
			// The State getter does not apply it, so an unset instance still throws on read.
			if (metadata.ContainsKey("default") == false)
				metadata.Add("default", "true");
			if (metadata.ContainsKey("ExternalName") == false)
				metadata.Add("ExternalName", "MobileDesktop");
			if (metadata.ContainsKey("sv") == false)
				metadata.Add("sv", "P=XA,6.5;P=XD,5.6,*,B;");
			if (metadata.ContainsKey("NamePrefix") == false)
				metadata.Add("NamePrefix", "UXPolicies");
			if (metadata.ContainsKey("Template.Parameter.phase") == false)
				metadata.Add("Template.Parameter.phase", "$gpfx:Phase.User");
			if (metadata.ContainsKey("Template.Parameter.path") == false)
				metadata.Add("Template.Parameter.path", "UXPolicies");
			// The template name and internal name both use EnableMobileDesktop rather than the
			// class name.
			if (metadata.ContainsKey("Template.Parameter.name") == false)
				metadata.Add("Template.Parameter.name", "EnableMobileDesktop");
			if (metadata.ContainsKey("Template.EditUI") == false)
				metadata.Add("Template.EditUI", "Obrotro.GroupPolicy.SettingUIs.EditorViews.SimpleAllowDeny");
			if (metadata.ContainsKey("Template.InternalName") == false)
				metadata.Add("Template.InternalName", "EnableMobileDesktop");
			return metadata;
		}
	}

    [Description("ObrotroGpfxSetting")]
    [DataContract]
    public sealed class TabletModeToggle
    {
		#region Private fields
		private Dictionary<string, object> _properties;
		#endregion

        public TabletModeToggle()
		{
			_properties = new Dictionary<string, object>();
		}

        [DataMember]
		[Description("SettingParameter")]
		public StateAllowed State
		{
            get
			{
				// Throws KeyNotFoundException until State is set.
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
			Dictionary<string,string> metadata = new Dictionary<string,string>(StringComparer.OrdinalIgnoreCase);
			if (metadata.ContainsKey("ObrotroCategory") == false)
				metadata.Add("ObrotroCategory", "ICA\\MobileExperience");
			// No ExternalName entry follows, so a caller that reads that key from this table will
			// not find it. The sv entry also differs from the other three classes in this file.
			if (metadata.ContainsKey("default") == false)
				metadata.Add("default", "true");
			if (metadata.ContainsKey("sv") == false)
				metadata.Add("sv", "P=XD,7.16,*,S;");
			if (metadata.ContainsKey("NamePrefix") == false)
				metadata.Add("NamePrefix", "UXPolicies");
			if (metadata.ContainsKey("Template.Parameter.phase") == false)
				metadata.Add("Template.Parameter.phase", "$gpfx:Phase.User");
			if (metadata.ContainsKey("Template.Parameter.path") == false)
				metadata.Add("Template.Parameter.path", "UXPolicies");
			if (metadata.ContainsKey("Template.Parameter.name") == false)
				metadata.Add("Template.Parameter.name", "TabletModeToggle");
			if (metadata.ContainsKey("Template.EditUI") == false)
				metadata.Add("Template.EditUI", "Obrotro.GroupPolicy.SettingUIs.EditorViews.SimpleAllowDeny");
			if (metadata.ContainsKey("Template.InternalName") == false)
				metadata.Add("Template.InternalName", "TabletModeToggle");
			return metadata;
		}
	}
}
