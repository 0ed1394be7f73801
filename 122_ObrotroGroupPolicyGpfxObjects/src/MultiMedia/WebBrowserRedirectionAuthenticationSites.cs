namespace Obrotro.GroupPolicy.GpfxObjects.MultiMedia
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.ComponentModel;
    using System.Runtime.Serialization;
    using Obrotro.GroupPolicy.GpfxObjects.Resources;

    /// <summary> Sites used for authentication during browser redirection. </summary>
    [Description("ObrotroGpfxSetting"), DataContract]
    public sealed class WebBrowserRedirectionAuthenticationSites
    {
        /// <summary>Constructor</summary>
        public WebBrowserRedirectionAuthenticationSites(System.Collections.ObjectModel.Collection<string> initialValues) 
        {
            // The constructor argument is stored as it is. Passing null makes Values return null
            // instead of an empty list.
            _properties = new System.Collections.Generic.Dictionary<string, object>();
            _properties["Values"] = initialValues;
        }

        /// <summary> Specify whether the policy is enabled or disabled. </summary>
        [DataMember]
        public StateDefault State
        {
            get { return (StateDefault)_properties["State"]; }
            set { _properties["State"] = value; }
        }

        /// <summary> The authentication sites for browser redirection. </summary>
        [Description("SettingParameter"), DataMember]
        public System.Collections.ObjectModel.Collection<string> Values
        {
            get
            {
                if (!_properties.ContainsKey("Values"))
                {
                    // This empty fallback is reached only if "Values" is missing, which the
                    // constructor prevents. It matches the "" default in the metadata.
                    return new System.Collections.ObjectModel.Collection<string>();
                }

                // The stored collection is returned by reference, so changes callers make to it
                // change the setting.
                return (System.Collections.ObjectModel.Collection<string>)_properties["Values"];
            }
        }

		/// <summary>Empty Validate method, is auto-generated for settings that don't have validators specified in the xml</summary>
		public void Validate()
		{
		}

        /// <summary>Metadata used by the policy compiler. It is used to copy properties to the compiled policy.</summary>
        /// <returns>Dictionary of property names and values</returns>
        public static System.Collections.Generic.Dictionary<string, string> ReadMetadata()
        {		
			// The "default" of "" means no authentication sites are set unless they are
			// configured.
			return new System.Collections.Generic.Dictionary<string, string>(System.StringComparer.OrdinalIgnoreCase){{ "ObrotroCategory", "ICA\\Multimedia" }, { "default", "" }, { "sv", "P=XD,7.18,*,B" }, { "RelatedSettings", "WebBrowserRedirection;WebBrowserRedirectionProxy;WebBrowserRedirectionAcl;WebBrowserRedirectionBlacklist" }, { "NamePrefix", "MultimediaPolicies" }, { "Template.Parameter.phase", "$gpfx:Phase.User" }, { "Template.Parameter.path", "MultimediaPolicies" }, { "Template.Parameter.name", "WebBrowserRedirectionAuthenticationSites" }, { "Template.EditUI", "Obrotro.GroupPolicy.SettingUIs.EditorViews.SimpleMultiString" }, { "Template.InternalName", "WebBrowserRedirectionAuthenticationSites" }
};
        }

		private readonly Dictionary<string, object> _properties;
    }
}
