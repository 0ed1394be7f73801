namespace Obrotro.GroupPolicy.GpfxObjects.MultiMedia
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.ComponentModel;
    using System.Runtime.Serialization;
    using Obrotro.GroupPolicy.GpfxObjects.Resources;

    /// <summary> Enables you to deny access to websites which are allowed otherwise. Works in conjunction with the Web browser redirection ACL policy. </summary>
    [Description("ObrotroGpfxSetting"), DataContract]
    public sealed class WebBrowserRedirectionBlacklist
    {
        /// <summary>Constructor</summary>
        public WebBrowserRedirectionBlacklist(System.Collections.ObjectModel.Collection<string> initialValues) 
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

        /// <summary> WebBrowserRedirectionBlacklist_LocalizableDescription </summary>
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
			// The "default" of "" means no origins are denied unless an administrator adds some.
			return new System.Collections.Generic.Dictionary<string, string>(System.StringComparer.OrdinalIgnoreCase){{ "ObrotroCategory", "ICA\\Multimedia" }, { "default", "" }, { "sv", "P=XD,7.17,*,B" }, { "RelatedSettings", "WebBrowserRedirection;WebBrowserRedirectionProxy;WebBrowserRedirectionAcl;WebBrowserRedirectionAuthenticationSites" }, { "NamePrefix", "MultimediaPolicies" }, { "Template.Parameter.phase", "$gpfx:Phase.User" }, { "Template.Parameter.path", "MultimediaPolicies" }, { "Template.Parameter.name", "WebBrowserRedirectionBlacklist" }, { "Template.EditUI", "Obrotro.GroupPolicy.SettingUIs.EditorViews.SimpleMultiString" }, { "Template.InternalName", "WebBrowserRedirectionBlacklist" }
};
        }

		private readonly Dictionary<string, object> _properties;
    }
}
