/*
 * Stores one log setting's State in a private dictionary and exposes a static metadata table for
 * that setting. Because nothing seeds State, callers assign it before the getter is used.
 */
using System.Collections.Generic;

namespace Obrotro.GroupPolicy.GpfxObjects
{
	[System.ComponentModel.Description("ObrotroGpfxSetting")]
	[System.Runtime.Serialization.DataContract]
	public sealed class LogLevel_PolicyUserLogon
	{
		/// <summary>
		/// Backing store for State, created empty.
		/// </summary>
		private readonly Dictionary<string, object> _properties;
		public LogLevel_PolicyUserLogon()
		{
			this._properties = new Dictionary<string, object>();
		}
		[System.ComponentModel.Description("SettingParameter")]
		[System.Runtime.Serialization.DataMember]
		public Obrotro.GroupPolicy.GpfxObjects.State State
		{
			get
			{
				// Throws KeyNotFoundException if State has not been written.
				return (Obrotro.GroupPolicy.GpfxObjects.State)this._properties["State"];
			}
			set
			{
				this._properties["State"] = value;
			}
		}
		public void Validate()
		{
		}
		public static System.Collections.Generic.Dictionary<string, string> ReadMetadata()
		{
			// Case-insensitive keys; adding a key already present in any casing makes Add throw
			// ArgumentException.
			Dictionary<string, string> dictionary = new Dictionary<string, string>(System.StringComparer.OrdinalIgnoreCase);
			dictionary.Add("ObrotroCategory", "UserProfileManager\\LogSettings");
			dictionary.Add("UI_EnabledDisabled", string.Empty);
			dictionary.Add("default", "false");
			dictionary.Add("sv", "P=XA;P=XD;G=UPM");
			dictionary.Add("Template.Parameter.phase", "$cpt:Phase.Machine");
			dictionary.Add("Template.Parameter.path", "UserProfileManagerHDX");
			// "LogLevelPolicyUserLogon" in name and settingName, against
			// "LogLevel_PolicyUserLogon" in InternalName.
			dictionary.Add("Template.Parameter.name", "LogLevelPolicyUserLogon");
			dictionary.Add("Template.Parameter.settingName", "LogLevelPolicyUserLogon");
			dictionary.Add("Template.EditUI", "Obrotro.GroupPolicy.SettingUIs.EditorViews.SimpleAllowDeny");
			dictionary.Add("Template.InternalName", "LogLevel_PolicyUserLogon");
			return dictionary;
		}
	}
}
