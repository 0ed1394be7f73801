namespace Obrotro.GroupPolicy.GpfxObjects.MultiMedia
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.ComponentModel;
    using System.Runtime.Serialization;
    using Obrotro.GroupPolicy.GpfxObjects.Resources;

    /// <summary> Enables access control for sites loaded in the browser redirection. Only sites listed are permitted to be redirected. </summary>
    [Description("ObrotroGpfxSetting"), DataContract]
    public sealed class WebBrowserRedirectionAcl
    {
        /// <summary>Constructor</summary>
        public WebBrowserRedirectionAcl(System.Collections.ObjectModel.Collection<string> initialValues) 
        {
            // The constructor argument is stored as it is. Passing null puts a null entry under
            // "Values", so the getter returns null rather than the fallback list.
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

        /// <summary> The origins that are allowed for browser redirection. </summary>
        [Description("SettingParameter"), DataMember]
        public System.Collections.ObjectModel.Collection<string> Values
        {
            get
            {
                if (!_properties.ContainsKey("Values"))
                {
                    // This fallback is reached only if the "Values" key is missing, which the
                    // constructor never leaves so. The entry ends in a NUL character that the
                    // "default" metadata string does not have.
                    return new System.Collections.ObjectModel.Collection<string>(){"https://www.youtube.com/*\0"};
                }

                // The getter returns the stored collection itself, so callers that add to or
                // remove from it change the setting directly. There is no setter.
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
			// This setting uses the multi-string editor, and its "default" is one origin pattern
			// ending in a wildcard.
			return new System.Collections.Generic.Dictionary<string, string>(System.StringComparer.OrdinalIgnoreCase){{ "ObrotroCategory", "ICA\\Multimedia" }, { "default", "https://www.youtube.com/*" }, { "sv", "P=XD,7.16,*,B" }, { "RelatedSettings", "WebBrowserRedirection;WebBrowserRedirectionProxy;WebBrowserRedirectionBlacklist;WebBrowserRedirectionAuthenticationSites" }, { "NamePrefix", "MultimediaPolicies" }, { "Template.Parameter.phase", "$gpfx:Phase.User" }, { "Template.Parameter.path", "MultimediaPolicies" }, { "Template.Parameter.name", "WebBrowserRedirectionAcl" }, { "Template.EditUI", "Obrotro.GroupPolicy.SettingUIs.EditorViews.SimpleMultiString" }, { "Template.InternalName", "WebBrowserRedirectionAcl" }
};
        }

		private readonly Dictionary<string, object> _properties;
    }
}
