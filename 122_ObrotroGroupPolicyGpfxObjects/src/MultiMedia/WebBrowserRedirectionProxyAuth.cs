namespace Obrotro.GroupPolicy.GpfxObjects.MultiMedia
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Runtime.Serialization;
    using Obrotro.GroupPolicy.GpfxObjects.Resources;

    /// <summary> Specifies whether the browser redirection should utilize proxy server authentication. </summary>
    [Description("ObrotroGpfxSetting"), DataContract]
    public sealed class WebBrowserRedirectionProxyAuth
    {
        /// <summary>Constructor</summary>
        public WebBrowserRedirectionProxyAuth() 
        {
            // The bag starts empty; State must be assigned before it is read, or the getter throws
            // KeyNotFoundException.
            _properties = new System.Collections.Generic.Dictionary<string, object>();
        }

        /// <summary> WebBrowserRedirectionProxyAuth_LocalizableDescription </summary>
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
			// Unlike the base redirection setting, this one is applied in the user phase, not the
			// machine phase. It defaults to "false", and its related list includes
			// WebBrowserRedirection itself.
			return new System.Collections.Generic.Dictionary<string, string>(System.StringComparer.OrdinalIgnoreCase){{ "ObrotroCategory", "ICA\\Multimedia" }, { "default", "false" }, { "sv", "P=XD,7.29,*,B;" }, { "RelatedSettings", "WebBrowserRedirection;WebBrowserRedirectionAcl;WebBrowserRedirectionProxy;WebBrowserRedirectionBlacklist;WebBrowserRedirectionAuthenticationSites" }, { "NamePrefix", "MultimediaPolicies" }, { "Template.Parameter.phase", "$gpfx:Phase.User" }, { "Template.Parameter.path", "MultimediaPolicies" }, { "Template.Parameter.name", "WebBrowserRedirectionProxyAuth" }, { "Template.EditUI", "Obrotro.GroupPolicy.SettingUIs.EditorViews.SimpleAllowDeny" }, { "Template.InternalName", "WebBrowserRedirectionProxyAuth" }
};
        }

		private readonly Dictionary<string, object> _properties;
    }
}
