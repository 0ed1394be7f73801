/*
 * Defines the SpecialFolderRedirection allow/deny setting, which stores one StateAllowed value in
 * a private dictionary under "State" and returns a new case-insensitive metadata table from
 * ReadMetadata on each call.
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
    public sealed class SpecialFolderRedirection
    {
		#region Private fields
		private Dictionary<string, object> _properties;
		#endregion

        public SpecialFolderRedirection()
		{
			_properties = new Dictionary<string, object>();
		}

        [DataMember]
		[Description("SettingParameter")]
		public StateAllowed State
		{
            get
			{
				// Reading before assignment throws KeyNotFoundException; this getter applies
				// neither the "true" default nor the "false" secureDefault below.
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
				metadata.Add("ObrotroCategory", "ICA\\FileRedirection");
			if (metadata.ContainsKey("default") == false)
				metadata.Add("default", "true");
			// Two default keys are added: "default" is "true" and "secureDefault" is "false". They
			// are separate entries, and a caller picks one by key.
			if (metadata.ContainsKey("secureDefault") == false)
				metadata.Add("secureDefault", "false");
			if (metadata.ContainsKey("ExternalName") == false)
				metadata.Add("ExternalName", "SpecialFolderRedirection");
			if (metadata.ContainsKey("sv") == false)
				metadata.Add("sv", "P=XA;P=XD,7.0,*,M;");
			// A semicolon-separated list of other settings' names, stored as plain text with no
			// check against any class.
			if (metadata.ContainsKey("RelatedSettings") == false)
				metadata.Add("RelatedSettings", "AllowFixedDrives;AutoConnectDrives");
			if (metadata.ContainsKey("NamePrefix") == false)
				metadata.Add("NamePrefix", "UXPolicies");
			if (metadata.ContainsKey("Template.Parameter.phase") == false)
				metadata.Add("Template.Parameter.phase", "$gpfx:Phase.User");
			if (metadata.ContainsKey("Template.Parameter.path") == false)
				metadata.Add("Template.Parameter.path", "UXPolicies");
			// The template name and internal name add an Allow prefix to the class name.
			if (metadata.ContainsKey("Template.Parameter.name") == false)
				metadata.Add("Template.Parameter.name", "AllowSpecialFolderRedirection");
			if (metadata.ContainsKey("Template.EditUI") == false)
				metadata.Add("Template.EditUI", "Obrotro.GroupPolicy.SettingUIs.EditorViews.SimpleAllowDeny");
			if (metadata.ContainsKey("Template.InternalName") == false)
				metadata.Add("Template.InternalName", "AllowSpecialFolderRedirection");
			return metadata;
		}
	}
}
