/*
 * Defines three allow/deny setting objects: DesktopWallpaper, MenuAnimation and
 * WindowContentsVisibleWhileDragging. Each stores one StateAllowed value in a private dictionary
 * under "State" and describes itself through a static ReadMetadata table. The three tables share
 * the ICA\DesktopUI category, a "true" default, the same sv entry, the UXPolicies prefix and path,
 * and the SimpleAllowDeny editor. They differ only in external, parameter and internal names. Each
 * ReadMetadata call builds a new case-insensitive dictionary, so the results are independent of
 * one another.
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
    public sealed class DesktopWallpaper
    {
		#region Private fields
		/// <summary>
		/// Holds the setting's values by property name; a new instance has no entries.
		/// </summary>
		private Dictionary<string, object> _properties;
		#endregion

        public DesktopWallpaper()
		{
			_properties = new Dictionary<string, object>();
		}

        [DataMember]
		[Description("SettingParameter")]
		public StateAllowed State
		{
            get
			{
				// Throws KeyNotFoundException if State has not been set; the "true" default from
				// ReadMetadata is not applied here.
				return (StateAllowed)_properties["State"];
			}
            set
			{
				// Indexer assignment inserts or overwrites, so the last value set wins.
				_properties["State"] = value;
			}
		}
	
		public void Validate()
		{
		}

        public static Dictionary<string, string> ReadMetadata()
		{
			// OrdinalIgnoreCase makes lookups on the returned table ignore case; for example,
			// metadata["DEFAULT"] returns "true".
			Dictionary<string,string> metadata = new Dictionary<string,string>(StringComparer.OrdinalIgnoreCase);
			if (metadata.ContainsKey("ObrotroCategory") == false)
				metadata.Add("ObrotroCategory", "ICA\\DesktopUI");
			if (metadata.ContainsKey("default") == false)
				metadata.Add("default", "true");
			if (metadata.ContainsKey("ExternalName") == false)
				metadata.Add("ExternalName", "DesktopWallpaper");
			if (metadata.ContainsKey("sv") == false)
				metadata.Add("sv", "P=XA;P=XD,*,*,B;");
			if (metadata.ContainsKey("NamePrefix") == false)
				metadata.Add("NamePrefix", "UXPolicies");
			if (metadata.ContainsKey("Template.Parameter.phase") == false)
				metadata.Add("Template.Parameter.phase", "$gpfx:Phase.User");
			if (metadata.ContainsKey("Template.Parameter.path") == false)
				metadata.Add("Template.Parameter.path", "UXPolicies");
			// Template.Parameter.name is AllowDesktopWallPaper, but Template.InternalName below is
			// AllowWallPaper, so for this class the two keys do not yield the same name.
			if (metadata.ContainsKey("Template.Parameter.name") == false)
				metadata.Add("Template.Parameter.name", "AllowDesktopWallPaper");
			if (metadata.ContainsKey("Template.EditUI") == false)
				metadata.Add("Template.EditUI", "Obrotro.GroupPolicy.SettingUIs.EditorViews.SimpleAllowDeny");
			if (metadata.ContainsKey("Template.InternalName") == false)
				metadata.Add("Template.InternalName", "AllowWallPaper");
			return metadata;
		}
	}

    [Description("ObrotroGpfxSetting")]
    [DataContract]
    public sealed class MenuAnimation
    {
		#region Private fields
		private Dictionary<string, object> _properties;
		#endregion

        public MenuAnimation()
		{
			_properties = new Dictionary<string, object>();
		}

        [DataMember]
		[Description("SettingParameter")]
		public StateAllowed State
		{
            get
			{
				// Same rule as DesktopWallpaper.State: reading before assignment throws
				// KeyNotFoundException.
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
			// Every guard sees an empty dictionary, so all ten entries are added on each call.
			Dictionary<string,string> metadata = new Dictionary<string,string>(StringComparer.OrdinalIgnoreCase);
			if (metadata.ContainsKey("ObrotroCategory") == false)
				metadata.Add("ObrotroCategory", "ICA\\DesktopUI");
			if (metadata.ContainsKey("default") == false)
				metadata.Add("default", "true");
			if (metadata.ContainsKey("ExternalName") == false)
				metadata.Add("ExternalName", "MenuAnimation");
			if (metadata.ContainsKey("sv") == false)
				metadata.Add("sv", "P=XA;P=XD,*,*,B;");
			if (metadata.ContainsKey("NamePrefix") == false)
				metadata.Add("NamePrefix", "UXPolicies");
			if (metadata.ContainsKey("Template.Parameter.phase") == false)
				metadata.Add("Template.Parameter.phase", "$gpfx:Phase.User");
			if (metadata.ContainsKey("Template.Parameter.path") == false)
				metadata.Add("Template.Parameter.path", "UXPolicies");
			if (metadata.ContainsKey("Template.Parameter.name") == false)
				metadata.Add("Template.Parameter.name", "AllowMenuAnimation");
			if (metadata.ContainsKey("Template.EditUI") == false)
				metadata.Add("Template.EditUI", "Obrotro.GroupPolicy.SettingUIs.EditorViews.SimpleAllowDeny");
			if (metadata.ContainsKey("Template.InternalName") == false)
				metadata.Add("Template.InternalName", "AllowMenuAnimation");
			return metadata;
		}
	}

    [Description("ObrotroGpfxSetting")]
    [DataContract]
    public sealed class WindowContentsVisibleWhileDragging
    {
		#region Private fields
		private Dictionary<string, object> _properties;
		#endregion

        public WindowContentsVisibleWhileDragging()
		{
			// Each instance gets its own dictionary, so separate objects keep separate State
			// values.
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
				metadata.Add("ObrotroCategory", "ICA\\DesktopUI");
			if (metadata.ContainsKey("default") == false)
				metadata.Add("default", "true");
			if (metadata.ContainsKey("ExternalName") == false)
				metadata.Add("ExternalName", "WindowContentsVisibleWhileDragging");
			if (metadata.ContainsKey("sv") == false)
				metadata.Add("sv", "P=XA;P=XD,*,*,B;");
			if (metadata.ContainsKey("NamePrefix") == false)
				metadata.Add("NamePrefix", "UXPolicies");
			if (metadata.ContainsKey("Template.Parameter.phase") == false)
				metadata.Add("Template.Parameter.phase", "$gpfx:Phase.User");
			if (metadata.ContainsKey("Template.Parameter.path") == false)
				metadata.Add("Template.Parameter.path", "UXPolicies");
			// The parameter and internal names use ViewWindowContentsWhileDragging, worded
			// differently from the ExternalName WindowContentsVisibleWhileDragging.
			if (metadata.ContainsKey("Template.Parameter.name") == false)
				metadata.Add("Template.Parameter.name", "ViewWindowContentsWhileDragging");
			if (metadata.ContainsKey("Template.EditUI") == false)
				metadata.Add("Template.EditUI", "Obrotro.GroupPolicy.SettingUIs.EditorViews.SimpleAllowDeny");
			if (metadata.ContainsKey("Template.InternalName") == false)
				metadata.Add("Template.InternalName", "ViewWindowContentsWhileDragging");
			return metadata;
		}
	}
}
