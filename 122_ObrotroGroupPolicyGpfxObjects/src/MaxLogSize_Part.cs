/*
 * Holds a bounded integer log setting and its StateDefault in a private dictionary. The Value
 * setter enforces an inclusive range and falls back to a default on read. ReadMetadata repeats the
 * same default and bounds as strings, so the literals in the accessors and in the table have to be
 * kept equal by hand.
 */
using Obrotro.GroupPolicy.GpfxObjects.Resources;
using System;
using System.Collections.Generic;
namespace Obrotro.GroupPolicy.GpfxObjects
{
	[System.ComponentModel.Description("ObrotroGpfxSetting")]
	[System.Runtime.Serialization.DataContract]
	public sealed class MaxLogSize_Part
	{
		private readonly Dictionary<string, object> _properties;
		public MaxLogSize_Part()
		{
			// Neither State nor Value is stored here; Value falls back to its default, while State
			// has none.
			this._properties = new Dictionary<string, object>();
		}
		[System.Runtime.Serialization.DataMember]
		public Obrotro.GroupPolicy.GpfxObjects.StateDefault State
		{
			get
			{
				// Throws KeyNotFoundException until State is assigned.
				return (Obrotro.GroupPolicy.GpfxObjects.StateDefault)this._properties["State"];
			}
			set
			{
				this._properties["State"] = value;
			}
		}
		[System.ComponentModel.Description("SettingParameter")]
		[System.Runtime.Serialization.DataMember]
		public int Value
		{
			get
			{
				// An unset Value reads as 10485760, which matches the "default" metadata entry.
				if (!this._properties.ContainsKey("Value")) return 10485760;
				return (int)this._properties["Value"];
			}
			set
			{
				// The range is inclusive: 131072 and 104857600 are accepted, while 131071 or
				// 104857601 throws InvalidOperationException with the resource message, and the
				// stored value stays as it was.
				if (!(value >= 131072 && value <= 104857600)) throw new System.InvalidOperationException(UpmSettings.MaxLogSize_Part_ValidationMessage);
				this._properties["Value"] = value;
			}
		}
		public void Validate()
		{
		}
		public static void Validate(int inputValue)
		{
		}
		public static System.Collections.Generic.Dictionary<string, string> ReadMetadata()
		{
			Dictionary<string, string> dictionary = new Dictionary<string, string>(System.StringComparer.OrdinalIgnoreCase);
			dictionary.Add("ObrotroCategory", "UserProfileManager\\LogSettings");
			// These three numbers repeat the getter default and the setter bounds; changing one
			// place without the other makes the editor and the property disagree.
			dictionary.Add("default", "10485760");
			dictionary.Add("ValidationMin", "131072");
			dictionary.Add("ValidationMax", "104857600");
			dictionary.Add("ValidationMessage", "Resources.UpmSettings.MaxLogSize_Part_ValidationMessage");
			dictionary.Add("sv", "P=XA;P=XD;G=UPM");
			dictionary.Add("Template.Parameter.phase", "$cpt:Phase.Machine");
			dictionary.Add("Template.Parameter.path", "UserProfileManagerHDX");
			dictionary.Add("Template.Parameter.name", "MaxLogSize");
			dictionary.Add("Template.Parameter.settingName", "MaxLogSize");
			dictionary.Add("Template.EditUI", "Obrotro.GroupPolicy.SettingUIs.EditorViews.SimpleNumeric");
			dictionary.Add("Template.InternalName", "MaxLogSize_Part");
			return dictionary;
		}
	}
}
