namespace Obrotro.GroupPolicy.GpfxObjects.MultiMedia
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Runtime.Serialization;
    using Obrotro.GroupPolicy.GpfxObjects.Resources;

    /// <summary> Enable MSTeams Redirection on server </summary>
    [Description("ObrotroGpfxSetting"), DataContract]
    public sealed class MSTeamsRedirection
    {
        /// <summary>Constructor</summary>
        public MSTeamsRedirection() 
        {
            // The bag starts empty; State must be assigned before it is read, or the getter throws
            // KeyNotFoundException.
            _properties = new System.Collections.Generic.Dictionary<string, object>();
        }

        /// <summary> Enable MSTeams Redirection </summary>
        [Description("SettingParameter"), DataMember]
        public StateAllowed State
        {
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
			// The template name "TeamsRedirection" differs from the internal name
			// "MSTeamsRedirection". There is no RelatedSettings entry, and "default" is "true".
			return new System.Collections.Generic.Dictionary<string, string>(System.StringComparer.OrdinalIgnoreCase){{ "ObrotroCategory", "ICA\\Multimedia" }, { "default", "true" }, { "sv", "P=XD,7.22,*,B;" }, { "NamePrefix", "MultimediaPolicies" }, { "Template.Parameter.phase", "$gpfx:Phase.User" }, { "Template.Parameter.path", "MultimediaPolicies" }, { "Template.Parameter.name", "TeamsRedirection" }, { "Template.EditUI", "Obrotro.GroupPolicy.SettingUIs.EditorViews.SimpleAllowDeny" }, { "Template.InternalName", "MSTeamsRedirection" }
};
        }

		private readonly Dictionary<string, object> _properties;
    }
}
