/*
 * Carries a list of strings for a setting under the profile container category, plus a
 * StateDefault value, both held in a private dictionary. The list is supplied at construction and
 * read back through Values. Values has no setter, so changes go through the returned collection.
 * ReadMetadata describes the setting, including a registry-style path one level deeper than the
 * other settings in the same category.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
namespace Obrotro.GroupPolicy.GpfxObjects
{
	[System.ComponentModel.Description("ObrotroGpfxSetting")]
	[System.Runtime.Serialization.DataContract]
	public sealed class GroupsToAccessProfileContainer_Part
	{
		private readonly Dictionary<string, object> _properties;
		public GroupsToAccessProfileContainer_Part(Collection<string> initialValues)
		{
			// The key "Values" is always written here, even when initialValues is null; in that
			// case Values returns null instead of an empty collection.
			this._properties = new Dictionary<string, object>();
			// Stores the caller's collection reference itself, so later changes the caller makes
			// to initialValues show up in Values and the other way round.
			this._properties["Values"] = initialValues;
		}
		[System.Runtime.Serialization.DataMember]
		public Obrotro.GroupPolicy.GpfxObjects.StateDefault State
		{
			get
			{
				// Throws KeyNotFoundException until State is assigned, because only "Values" is
				// seeded by the constructor.
				return (Obrotro.GroupPolicy.GpfxObjects.StateDefault)this._properties["State"];
			}
			set
			{
				this._properties["State"] = value;
			}
		}
		[System.ComponentModel.Description("SettingParameter")]
		[System.Runtime.Serialization.DataMember]
		public System.Collections.ObjectModel.Collection<string> Values
		{
			get
			{
				// The fallback collection is new on each call and not stored, so items added to it
				// are not kept.
				if (!this._properties.ContainsKey("Values")) return new Collection<string>();
				return (Collection<string>)this._properties["Values"];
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
			dictionary.Add("EditUI", "ToggledMultilineString");
			dictionary.Add("DisabledValue", "");
			dictionary.Add("sv", "P=XA;P=XD;G=UPM");
			dictionary.Add("Template.Parameter.phase", "$cpt:Phase.Machine");
			// The path adds a "GroupsToAccessProfileContainer" segment under
			// "UserProfileManagerHDX", unlike the single-segment path used by the on/off settings.
			dictionary.Add("Template.Parameter.path", "UserProfileManagerHDX\\GroupsToAccessProfileContainer");
			dictionary.Add("Template.Parameter.name", "GroupsToAccessProfileContainer");
			dictionary.Add("Template.Parameter.settingName", "GroupsToAccessProfileContainer");
			dictionary.Add("Template.EditUI", "Obrotro.GroupPolicy.SettingUIs.EditorViews.SimpleMultiString");
			dictionary.Add("Template.InternalName", "GroupsToAccessProfileContainer_Part");
			return dictionary;
		}
	}
}
