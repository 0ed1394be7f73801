/*
 * Carries a string setting and its StateDefault for the profile container category in a private
 * dictionary. Value reads as an empty string until set. ReadMetadata describes the setting with
 * matching default and disabled values.
 */
using System.Collections.Generic;
namespace Obrotro.GroupPolicy.GpfxObjects
{
	[System.ComponentModel.Description("ObrotroGpfxSetting")]
	[System.Runtime.Serialization.DataContract]
	public sealed class PreventLoginWhenMountFailed_Part
	{
		private readonly Dictionary<string, object> _properties;
		public PreventLoginWhenMountFailed_Part()
		{
			// Neither key is seeded, so State cannot be read yet while Value falls back to an
			// empty string.
			this._properties = new Dictionary<string, object>();
		}
		[System.Runtime.Serialization.DataMember]
		public Obrotro.GroupPolicy.GpfxObjects.StateDefault State
		{
			get
			{
				// KeyNotFoundException is thrown until State has been assigned.
				return (Obrotro.GroupPolicy.GpfxObjects.StateDefault)this._properties["State"];
			}
			set
			{
				this._properties["State"] = value;
			}
		}
		[System.ComponentModel.Description("SettingParameter")]
		[System.Runtime.Serialization.DataMember]
		public string Value
		{
			get
			{
				// The empty-string fallback matches both the "default" and "DisabledValue" entries
				// in the metadata.
				if (!this._properties.ContainsKey("Value")) return "";
				return (string)this._properties["Value"];
			}
			set
			{
				// No check is made on the value, so null can be stored and is then returned by the
				// getter in place of the empty-string fallback.
				this._properties["Value"] = value;
			}
		}
		public void Validate()
		{
		}
		public static System.Collections.Generic.Dictionary<string, string> ReadMetadata()
		{
			Dictionary<string, string> dictionary = new Dictionary<string, string>(System.StringComparer.OrdinalIgnoreCase);
			dictionary.Add("ObrotroCategory", "UserProfileManager\\ProfileContainerSettings");
			dictionary.Add("default", "");
			dictionary.Add("EditUI", "ToggledString");
			dictionary.Add("DisabledValue", "");
			dictionary.Add("sv", "P=XA;P=XD;G=UPM");
			dictionary.Add("Template.Parameter.phase", "$cpt:Phase.Machine");
			dictionary.Add("Template.Parameter.path", "UserProfileManagerHDX");
			// The parameter name "PreventLoginWhenProfileContainerMountFailed" is longer than
			// InternalName "PreventLoginWhenMountFailed_Part", so neither can be derived from the
			// other.
			dictionary.Add("Template.Parameter.name", "PreventLoginWhenProfileContainerMountFailed");
			dictionary.Add("Template.Parameter.settingName", "PreventLoginWhenProfileContainerMountFailed");
			dictionary.Add("Template.EditUI", "Obrotro.GroupPolicy.SettingUIs.EditorViews.SimpleString");
			dictionary.Add("Template.InternalName", "PreventLoginWhenMountFailed_Part");
			return dictionary;
		}
	}
}
