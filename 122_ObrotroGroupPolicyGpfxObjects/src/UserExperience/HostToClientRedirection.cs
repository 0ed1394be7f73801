/*
 * Defines four setting objects: HostToClientRedirection in the file redirection category, and
 * three time zone settings, SessionTimeZone, RestoreServerTime and LocalTimeEstimation. Each
 * stores its values in a private dictionary keyed by property name and exposes a static
 * ReadMetadata that returns a newly built case-insensitive table. SessionTimeZone pairs a
 * StateDefault with an option Value that has a fallback in code; the other three hold a single
 * State with no fallback. The time zone tables point at each other through RelatedSettings using
 * Template.Parameter.name values rather than class names.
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
    public sealed class HostToClientRedirection
    {
		#region Private fields
		/// <summary>
		/// Per-instance store; it starts empty and gains a "State" key on the first assignment.
		/// </summary>
		private Dictionary<string, object> _properties;
		#endregion

        public HostToClientRedirection()
		{
			_properties = new Dictionary<string, object>();
		}

        [DataMember]
		[Description("SettingParameter")]
		public State State
		{
            get
			{
				// Reading before any assignment throws KeyNotFoundException; the "false" default
				// in ReadMetadata is not applied here.
				return (State)_properties["State"];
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
				metadata.Add("default", "false");
			// UI_EnabledDisabled is added with an empty string value, so callers that check for
			// the key find it present. In this document the key appears exactly in the classes
			// whose State property has type State rather than StateAllowed.
			if (metadata.ContainsKey("UI_EnabledDisabled") == false)
				metadata.Add("UI_EnabledDisabled", String.Empty);
			if (metadata.ContainsKey("ExternalName") == false)
				metadata.Add("ExternalName", "HostToClientRedirection");
			if (metadata.ContainsKey("sv") == false)
				metadata.Add("sv", "P=XA;P=XD,7.0,*,M;");
			if (metadata.ContainsKey("NamePrefix") == false)
				metadata.Add("NamePrefix", "UXPolicies");
			if (metadata.ContainsKey("Template.Parameter.phase") == false)
				metadata.Add("Template.Parameter.phase", "$gpfx:Phase.User");
			if (metadata.ContainsKey("Template.Parameter.path") == false)
				metadata.Add("Template.Parameter.path", "UXPolicies");
			// The parameter and internal names are AllowServerFTA, spelled nothing like the class
			// name or the ExternalName, so a search by class name will not find them.
			if (metadata.ContainsKey("Template.Parameter.name") == false)
				metadata.Add("Template.Parameter.name", "AllowServerFTA");
			if (metadata.ContainsKey("Template.EditUI") == false)
				metadata.Add("Template.EditUI", "Obrotro.GroupPolicy.SettingUIs.EditorViews.SimpleAllowDeny");
			if (metadata.ContainsKey("Template.InternalName") == false)
				metadata.Add("Template.InternalName", "AllowServerFTA");
			return metadata;
		}
	}

    [Description("ObrotroGpfxSetting")]
    [DataContract]
    public sealed class SessionTimeZone
    {
		#region Private fields
		private Dictionary<string, object> _properties;
		#endregion

        public SessionTimeZone()
		{
			_properties = new Dictionary<string, object>();
		}

        /// <summary>
        /// State carries no SettingParameter description here; Value does.
        /// </summary>
        [DataMember]
		public StateDefault State
		{
            get
			{
				// Must be assigned before reading; there is no fallback for State.
				return (StateDefault)_properties["State"];
			}
            set
			{
				_properties["State"] = value;
			}
		}
	
        [DataMember]
		[Description("SettingParameter")]
		public SessionTimeZoneOption Value
		{
            get
			{
				// An unset Value reads as UseServerTimeZone without storing it, so the key stays
				// absent until a setter call replaces that fallback.
				if (_properties.ContainsKey("Value") == false)
				{
					return SessionTimeZoneOption.UseServerTimeZone;
				}
				return (SessionTimeZoneOption)_properties["Value"];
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
			// A new table is built per call, so all thirteen entries are added every time.
			Dictionary<string,string> metadata = new Dictionary<string,string>(StringComparer.OrdinalIgnoreCase);
			if (metadata.ContainsKey("ObrotroCategory") == false)
				metadata.Add("ObrotroCategory", "ICA\\TimeZoneControl");
			// The enumerationType and "default" texts are plain strings in this table and are not
			// derived from SessionTimeZoneOption, so renaming enum members leaves them unchanged.
			if (metadata.ContainsKey("enumerationType") == false)
				metadata.Add("enumerationType", "UseLocalTimeofClientEnum");
			if (metadata.ContainsKey("default") == false)
				metadata.Add("default", "useServerTimeZone");
			if (metadata.ContainsKey("EditUI") == false)
				metadata.Add("EditUI", "SimpleEnumeration");
			if (metadata.ContainsKey("ExternalName") == false)
				metadata.Add("ExternalName", "SessionTimeZone");
			if (metadata.ContainsKey("sv") == false)
				metadata.Add("sv", "P=XA;P=XD,*,*,B;");
			// RestoreServerTime and AllowLocalTimeEstimation are the Template.Parameter.name
			// values of the two classes below. Renaming either parameter name leaves this text as
			// it is unless it is edited too.
			if (metadata.ContainsKey("RelatedSettings") == false)
				metadata.Add("RelatedSettings", "RestoreServerTime;AllowLocalTimeEstimation");
			if (metadata.ContainsKey("NamePrefix") == false)
				metadata.Add("NamePrefix", "UXPolicies");
			if (metadata.ContainsKey("Template.Parameter.phase") == false)
				metadata.Add("Template.Parameter.phase", "$gpfx:Phase.User");
			if (metadata.ContainsKey("Template.Parameter.path") == false)
				metadata.Add("Template.Parameter.path", "UXPolicies");
			if (metadata.ContainsKey("Template.Parameter.name") == false)
				metadata.Add("Template.Parameter.name", "UseLocalTimeOfClient");
			if (metadata.ContainsKey("Template.EditUI") == false)
				metadata.Add("Template.EditUI", "Obrotro.GroupPolicy.SettingUIs.EditorViews.SimpleNumeric");
			if (metadata.ContainsKey("Template.InternalName") == false)
				metadata.Add("Template.InternalName", "UseLocalTimeOfClient");
			return metadata;
		}
	}

    [Description("ObrotroGpfxSetting")]
    [DataContract]
    public sealed class RestoreServerTime
    {
		#region Private fields
		private Dictionary<string, object> _properties;
		#endregion

        public RestoreServerTime()
		{
			_properties = new Dictionary<string, object>();
		}

        [DataMember]
		[Description("SettingParameter")]
		public State State
		{
            get
			{
				// Throws KeyNotFoundException until State is assigned.
				return (State)_properties["State"];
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
				metadata.Add("ObrotroCategory", "ICA\\TimeZoneControl");
			// No ExternalName entry is added for RestoreServerTime, unlike the other three classes
			// in this file.
			if (metadata.ContainsKey("default") == false)
				metadata.Add("default", "true");
			if (metadata.ContainsKey("UI_EnabledDisabled") == false)
				metadata.Add("UI_EnabledDisabled", String.Empty);
			if (metadata.ContainsKey("sv") == false)
				metadata.Add("sv", "P=XD,7.22,*,S;");
			if (metadata.ContainsKey("RelatedSettings") == false)
				metadata.Add("RelatedSettings", "UseLocalTimeOfClient");
			if (metadata.ContainsKey("NamePrefix") == false)
				metadata.Add("NamePrefix", "UXPolicies");
			if (metadata.ContainsKey("Template.Parameter.phase") == false)
				metadata.Add("Template.Parameter.phase", "$gpfx:Phase.User");
			if (metadata.ContainsKey("Template.Parameter.path") == false)
				metadata.Add("Template.Parameter.path", "UXPolicies");
			if (metadata.ContainsKey("Template.Parameter.name") == false)
				metadata.Add("Template.Parameter.name", "RestoreServerTime");
			if (metadata.ContainsKey("Template.EditUI") == false)
				metadata.Add("Template.EditUI", "Obrotro.GroupPolicy.SettingUIs.EditorViews.SimpleAllowDeny");
			if (metadata.ContainsKey("Template.InternalName") == false)
				metadata.Add("Template.InternalName", "RestoreServerTime");
			return metadata;
		}
	}

    [Description("ObrotroGpfxSetting")]
    [DataContract]
    public sealed class LocalTimeEstimation
    {
		#region Private fields
		private Dictionary<string, object> _properties;
		#endregion

        public LocalTimeEstimation()
		{
			_properties = new Dictionary<string, object>();
		}

        [DataMember]
		[Description("SettingParameter")]
		public State State
		{
            get
			{
				// Same precondition: assign State before reading it.
				return (State)_properties["State"];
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
				metadata.Add("ObrotroCategory", "ICA\\TimeZoneControl");
			if (metadata.ContainsKey("default") == false)
				metadata.Add("default", "true");
			if (metadata.ContainsKey("UI_EnabledDisabled") == false)
				metadata.Add("UI_EnabledDisabled", String.Empty);
			if (metadata.ContainsKey("ExternalName") == false)
				metadata.Add("ExternalName", "LocalTimeEstimation");
			if (metadata.ContainsKey("sv") == false)
				metadata.Add("sv", "P=XA;P=XD,7.0,*,M;");
			// Points to SessionTimeZone by its parameter name, UseLocalTimeOfClient, not by its
			// class name.
			if (metadata.ContainsKey("RelatedSettings") == false)
				metadata.Add("RelatedSettings", "UseLocalTimeOfClient");
			if (metadata.ContainsKey("NamePrefix") == false)
				metadata.Add("NamePrefix", "UXPolicies");
			if (metadata.ContainsKey("Template.Parameter.phase") == false)
				metadata.Add("Template.Parameter.phase", "$gpfx:Phase.User");
			if (metadata.ContainsKey("Template.Parameter.path") == false)
				metadata.Add("Template.Parameter.path", "UXPolicies");
			// AllowLocalTimeEstimation is the name that SessionTimeZone lists in its
			// RelatedSettings.
			if (metadata.ContainsKey("Template.Parameter.name") == false)
				metadata.Add("Template.Parameter.name", "AllowLocalTimeEstimation");
			if (metadata.ContainsKey("Template.EditUI") == false)
				metadata.Add("Template.EditUI", "Obrotro.GroupPolicy.SettingUIs.EditorViews.SimpleAllowDeny");
			if (metadata.ContainsKey("Template.InternalName") == false)
				metadata.Add("Template.InternalName", "AllowLocalTimeEstimation");
			return metadata;
		}
	}
}
