namespace Obrotro.GroupPolicy.GpfxObjects.MultiMedia
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Runtime.Serialization;
    using Obrotro.GroupPolicy.GpfxObjects.Resources;

    /// <summary> Enable HTML5 Video redirection on server </summary>
    [Description("ObrotroGpfxSetting"), DataContract]
    public sealed class HTML5VideoRedirection
    {
        /// <summary>Constructor</summary>
        public HTML5VideoRedirection() 
        {
            // The bag starts empty, so State has no value until it is assigned; reading it first
            // throws KeyNotFoundException rather than returning a default.
            _properties = new System.Collections.Generic.Dictionary<string, object>();
        }

        /// <summary> Enable HTML5 Video Redirection </summary>
        [Description("SettingParameter"), DataMember]
        public StateAllowed State
        {
            // The cast unboxes whatever was stored under "State"; only the setter writes this key,
            // so it always holds a StateAllowed.
            get { return (StateAllowed)_properties["State"]; }
            set { _properties["State"] = value; }
        }

		/// <summary>Empty Validate method, is auto-generated for settings that don't have validators specified in the xml</summary>
		public void Validate()
		{
		}

        /// <summary>Metadata used by the policy compiler. It is used to copy properties to the compiled policy.</summary>
        /// <returns>Dictionary of property names and values</returns>
        public static System.Collections.Generic.Dictionary<string, string> ReadMetadata()
        {		
			// The comparer makes metadata keys case-insensitive, so "Default" and "default" find
			// the same entry. Here "default" is "false", so the setting starts prohibited, and it
			// runs in the machine phase.
			return new System.Collections.Generic.Dictionary<string, string>(System.StringComparer.OrdinalIgnoreCase){{ "ObrotroCategory", "ICA\\Multimedia" }, { "default", "false" }, { "sv", "P=XD,7.12,*,B;" }, { "RelatedSettings", "EnableRAVE" }, { "NamePrefix", "MultimediaPolicies" }, { "Template.Parameter.phase", "$gpfx:Phase.Machine" }, { "Template.Parameter.path", "MultimediaPolicies" }, { "Template.Parameter.name", "HTML5VideoRedirection" }, { "Template.EditUI", "Obrotro.GroupPolicy.SettingUIs.EditorViews.SimpleAllowDeny" }, { "Template.InternalName", "HTML5VideoRedirection" }
};
        }

		private readonly Dictionary<string, object> _properties;
    }
}
