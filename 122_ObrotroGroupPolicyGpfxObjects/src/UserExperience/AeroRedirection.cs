/*
 * Defines two Group Policy setting objects, AeroRedirection and GraphicsQuality. Each keeps its
 * values in a per-instance dictionary and describes itself through a static metadata table. Every
 * instance property reads and writes its own key in that dictionary, which is the only state, and
 * nothing is shared between instances. ReadMetadata builds a new case-insensitive string table on
 * every call, with category, default, naming and template entries. In each class exactly one
 * property carries the SettingParameter description: State in AeroRedirection and Value in
 * GraphicsQuality.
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
    public sealed class AeroRedirection
    {
		#region Private fields
		/// <summary>
		/// Backing store for every property, keyed by the property name; only keys that have been
		/// assigned are present.
		/// </summary>
		private Dictionary<string, object> _properties;
		#endregion

        public AeroRedirection()
		{
			_properties = new Dictionary<string, object>();
		}

        [DataMember]
		[Description("SettingParameter")]
		public State State
		{
            get
			{
				// State must be assigned before it is read, because the dictionary indexer throws
				// KeyNotFoundException for a missing key and no fallback is supplied here.
				return (State)_properties["State"];
			}
            set
			{
				// Assigning through the indexer adds the key or replaces an earlier value, so
				// after repeated sets only the last value remains.
				_properties["State"] = value;
			}
		}
	
		public void Validate()
		{
		}

        public static Dictionary<string, string> ReadMetadata()
		{
			Dictionary<string,string> metadata = new Dictionary<string,string>(StringComparer.OrdinalIgnoreCase);
			// The dictionary was just created and is empty, so every ContainsKey guard is false
			// and each Add runs. With OrdinalIgnoreCase, keys that differ only in case count as
			// one key.
			if (metadata.ContainsKey("ObrotroCategory") == false)
				metadata.Add("ObrotroCategory", "ICA\\DesktopUI");
			if (metadata.ContainsKey("default") == false)
				metadata.Add("default", "false");
			if (metadata.ContainsKey("UI_EnabledDisabled") == false)
				metadata.Add("UI_EnabledDisabled", String.Empty);
			if (metadata.ContainsKey("ExternalName") == false)
				metadata.Add("ExternalName", "AeroRedirection");
			if (metadata.ContainsKey("sv") == false)
				metadata.Add("sv", "P=XD,5.2,7.15,S;");
			if (metadata.ContainsKey("NamePrefix") == false)
				metadata.Add("NamePrefix", "UXPolicies");
			if (metadata.ContainsKey("Template.Parameter.phase") == false)
				metadata.Add("Template.Parameter.phase", "$gpfx:Phase.User");
			if (metadata.ContainsKey("Template.Parameter.path") == false)
				metadata.Add("Template.Parameter.path", "Vd3d");
			if (metadata.ContainsKey("Template.Parameter.name") == false)
				metadata.Add("Template.Parameter.name", "Vd3dEnabled");
			if (metadata.ContainsKey("Template.EditUI") == false)
				metadata.Add("Template.EditUI", "Obrotro.GroupPolicy.SettingUIs.EditorViews.SimpleAllowDeny");
			if (metadata.ContainsKey("Template.InternalName") == false)
				metadata.Add("Template.InternalName", "AeroRedirection");
			return metadata;
		}
	}

    [Description("ObrotroGpfxSetting")]
    [DataContract]
    public sealed class GraphicsQuality
    {
		#region Private fields
		private Dictionary<string, object> _properties;
		#endregion

        public GraphicsQuality()
		{
			_properties = new Dictionary<string, object>();
		}

        [DataMember]
		public StateDefault State
		{
            get
			{
				// Same precondition as AeroRedirection.State: reading before any assignment throws
				// KeyNotFoundException.
				return (StateDefault)_properties["State"];
			}
            set
			{
				_properties["State"] = value;
			}
		}
	
        [DataMember]
		[Description("SettingParameter")]
		public GraphicsQualityEnum Value
		{
            get
			{
				// An unset Value reads as Medium, which is also the "default" entry in
				// ReadMetadata. A fresh instance therefore reports that default without storing
				// it.
				if (_properties.ContainsKey("Value") == false)
				{
					return GraphicsQualityEnum.Medium;
				}
				return (GraphicsQualityEnum)_properties["Value"];
			}
            set
			{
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
				metadata.Add("ObrotroCategory", "ICA\\DesktopUI");
			if (metadata.ContainsKey("enumerationType") == false)
				metadata.Add("enumerationType", "GraphicsQualityEnum");
			if (metadata.ContainsKey("default") == false)
				metadata.Add("default", "Medium");
			// Both an EditUI entry and a Template.EditUI entry are added; they are separate keys,
			// and neither overrides the other.
			if (metadata.ContainsKey("EditUI") == false)
				metadata.Add("EditUI", "SimpleEnumeration");
			if (metadata.ContainsKey("ExternalName") == false)
				metadata.Add("ExternalName", "GraphicsQuality");
			if (metadata.ContainsKey("sv") == false)
				metadata.Add("sv", "P=XD,5.2,7.15,S;");
			if (metadata.ContainsKey("NamePrefix") == false)
				metadata.Add("NamePrefix", "UXPolicies");
			if (metadata.ContainsKey("Template.Parameter.phase") == false)
				metadata.Add("Template.Parameter.phase", "$gpfx:Phase.User");
			if (metadata.ContainsKey("Template.Parameter.path") == false)
				metadata.Add("Template.Parameter.path", "Vd3d");
			if (metadata.ContainsKey("Template.Parameter.name") == false)
				metadata.Add("Template.Parameter.name", "GraphicsQuality");
			if (metadata.ContainsKey("Template.EditUI") == false)
				metadata.Add("Template.EditUI", "Obrotro.GroupPolicy.SettingUIs.EditorViews.SimpleNumeric");
			if (metadata.ContainsKey("Template.InternalName") == false)
				metadata.Add("Template.InternalName", "GraphicsQuality");
			return metadata;
		}
	}
}
