namespace Obrotro.GroupPolicy.GpfxObjects.MultiMedia
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Runtime.Serialization;
    using Obrotro.GroupPolicy.GpfxObjects.Resources;

    /// <summary> Enables integrated Windows authentication support. </summary>
    [Description("ObrotroGpfxSetting"), DataContract]
    public sealed class WebBrowserRedirectionIwaSupport
    {
        /// <summary>Constructor</summary>
        public WebBrowserRedirectionIwaSupport() 
        {
            // The bag starts empty; State must be assigned before it is read, or the getter throws
            // KeyNotFoundException.
            _properties = new System.Collections.Generic.Dictionary<string, object>();
        }

        /// <summary> WebBrowserRedirectionIwaSupport_LocalizableDescription </summary>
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
			// This setting runs in the user phase and defaults to "false". Its related list is the
			// longest of the group and also names WebBrowserRedirectionProxyAuth.
			return new System.Collections.Generic.Dictionary<string, string>(System.StringComparer.OrdinalIgnoreCase){{ "ObrotroCategory", "ICA\\Multimedia" }, { "default", "false" }, { "sv", "P=XD,7.30,*,B;" }, { "RelatedSettings", "WebBrowserRedirection;WebBrowserRedirectionAcl;WebBrowserRedirectionProxy;WebBrowserRedirectionProxyAuth;WebBrowserRedirectionBlacklist;WebBrowserRedirectionAuthenticationSites" }, { "NamePrefix", "MultimediaPolicies" }, { "Template.Parameter.phase", "$gpfx:Phase.User" }, { "Template.Parameter.path", "MultimediaPolicies" }, { "Template.Parameter.name", "WebBrowserRedirectionIwaSupport" }, { "Template.EditUI", "Obrotro.GroupPolicy.SettingUIs.EditorViews.SimpleAllowDeny" }, { "Template.InternalName", "WebBrowserRedirectionIwaSupport" }
};
        }

		private readonly Dictionary<string, object> _properties;
    }
}
