namespace Obrotro.GroupPolicy.GpfxObjects.MultiMedia
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Runtime.Serialization;
    using Obrotro.GroupPolicy.GpfxObjects.Resources;

    /// <summary> Enables browser content redirection. </summary>
    [Description("ObrotroGpfxSetting"), DataContract]
    public sealed class WebBrowserRedirection
    {
        /// <summary>Constructor</summary>
        public WebBrowserRedirection() 
        {
            // The bag starts empty; State must be assigned before it is read, or the getter throws
            // KeyNotFoundException.
            _properties = new System.Collections.Generic.Dictionary<string, object>();
        }

        /// <summary> Specify whether browser content redirection is allowed or prohibited. </summary>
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
			// "default" is "true", so redirection starts allowed. RelatedSettings lists the ACL,
			// proxy, blacklist and authentication-site settings, separated by semicolons, that are
			// grouped with this one.
			return new System.Collections.Generic.Dictionary<string, string>(System.StringComparer.OrdinalIgnoreCase){{ "ObrotroCategory", "ICA\\Multimedia" }, { "default", "true" }, { "sv", "P=XD,7.16,*,B;" }, { "RelatedSettings", "WebBrowserRedirectionAcl;WebBrowserRedirectionProxy;WebBrowserRedirectionBlacklist;WebBrowserRedirectionAuthenticationSites" }, { "NamePrefix", "MultimediaPolicies" }, { "Template.Parameter.phase", "$gpfx:Phase.Machine" }, { "Template.Parameter.path", "MultimediaPolicies" }, { "Template.Parameter.name", "WebBrowserRedirection" }, { "Template.EditUI", "Obrotro.GroupPolicy.SettingUIs.EditorViews.SimpleAllowDeny" }, { "Template.InternalName", "WebBrowserRedirection" }
};
        }

		private readonly Dictionary<string, object> _properties;
    }
}
