/*
 * Defines the AllowLocationServices setting. Its single StateAllowed value lives in a private
 * dictionary under the key "State", and its static ReadMetadata returns a fresh case-insensitive
 * table of category, default, naming and template entries.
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
    public sealed class AllowLocationServices
    {
		#region Private fields
		private Dictionary<string, object> _properties;
		#endregion

        public AllowLocationServices()
		{
			_properties = new Dictionary<string, object>();
		}

        [DataMember]
		[Description("SettingParameter")]
		public StateAllowed State
		{
            get
			{
				// Throws KeyNotFoundException if read before State has been assigned; this getter
				// does not apply the default that the metadata lists.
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
			// Each call returns its own new dictionary, so a caller can change the result without
			// affecting later calls.
			Dictionary<string,string> metadata = new Dictionary<string,string>(StringComparer.OrdinalIgnoreCase);
			if (metadata.ContainsKey("ObrotroCategory") == false)
				metadata.Add("ObrotroCategory", "ICA\\ClientSensors\\Location");
			if (metadata.ContainsKey("default") == false)
				metadata.Add("default", "false");
			if (metadata.ContainsKey("ExternalName") == false)
				metadata.Add("ExternalName", "AllowLocationServices");
			if (metadata.ContainsKey("sv") == false)
				metadata.Add("sv", "P=XA,6.5;P=XD,5.6,*,B;");
			if (metadata.ContainsKey("NamePrefix") == false)
				metadata.Add("NamePrefix", "UXPolicies");
			if (metadata.ContainsKey("Template.Parameter.phase") == false)
				metadata.Add("Template.Parameter.phase", "$gpfx:Phase.User");
			// Both the template path and NamePrefix are UXPolicies here, unlike the Vd3d path used
			// by the graphics settings.
			if (metadata.ContainsKey("Template.Parameter.path") == false)
				metadata.Add("Template.Parameter.path", "UXPolicies");
			if (metadata.ContainsKey("Template.Parameter.name") == false)
				metadata.Add("Template.Parameter.name", "AllowLocationServices");
			if (metadata.ContainsKey("Template.EditUI") == false)
				metadata.Add("Template.EditUI", "Obrotro.GroupPolicy.SettingUIs.EditorViews.SimpleAllowDeny");
			if (metadata.ContainsKey("Template.InternalName") == false)
				metadata.Add("Template.InternalName", "AllowLocationServices");
			return metadata;
		}
	}
}
