namespace Obrotro.GroupPolicy.GpfxObjects.MultiMedia
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Runtime.Serialization;
    using Obrotro.GroupPolicy.GpfxObjects.Resources;

    /// <summary> Specifies the proxy configuration used by browser content redirection. </summary>
    [Description("ObrotroGpfxSetting"), DataContract]
    public sealed class WebBrowserRedirectionProxy
    {
        /// <summary>Constructor</summary>
        public WebBrowserRedirectionProxy() 
        {
            // State and Value both live in this bag. Value has a fallback when absent, but State
            // does not, so State must be set before it is read.
            _properties = new System.Collections.Generic.Dictionary<string, object>();
        }

        /// <summary> Specify whether the policy is enabled or disabled. </summary>
        [DataMember]
        public StateDefault State
        {
            get { return (StateDefault)_properties["State"]; }
            set { _properties["State"] = value; }
        }

        /// <summary> The proxy server used for browser content redirection. </summary>
        [Description("SettingParameter"), DataMember]
        public string Value
        {
            get
            {
                // An unset Value reads as an empty string, which matches the "default" metadata
                // entry of "".
                if (!_properties.ContainsKey("Value"))
                {
                    return "";
                }

                return (string)_properties["Value"];
            }
            set
            {
                // A rejected value throws before it is stored, so the bag never holds a proxy that
                // failed this check.
                if (!Validators.IsRendezvousProxyValid(value))
                {
                    throw new System.InvalidOperationException(Obrotro.GroupPolicy.GpfxObjects.Resources.MultiMedia.WebBrowserRedirectionProxy_ValidationMessage);
                }

                _properties["Value"] = value;
            }
        }

        ///<summary> Validates the settings and values are correct. </summary>
        /// <exception cref="System.InvalidOperationException"> Condition #1 : Value must be a valid rendezvous proxy. </exception>
		public void Validate()
		{
			// The check runs only when State is Enabled, so a disabled or default setting passes
			// even with an empty Value. Reading State here throws if it was never set.
			if (State == StateDefault.Enabled && !(Validators.IsRendezvousProxyValid(Value)))
            {
                throw new System.InvalidOperationException(Obrotro.GroupPolicy.GpfxObjects.Resources.MultiMedia.WebBrowserRedirectionProxy_ValidationMessage);
            }

        }

        ///<summary>Validates the value of the setting. </summary>
        /// <exception cref="System.InvalidOperationException"> Condition #1 : Value must be a valid rendezvous proxy. </exception>
        public static void Validate(string inputValue)
		{
			// This static overload checks a candidate string without an instance. It looks up the
			// message by resource name instead of through the typed resource property.
			if (!(Validators.IsRendezvousProxyValid(inputValue)))
            {
                throw new System.InvalidOperationException(Obrotro.GroupPolicy.GpfxObjects.Resources.MultiMedia.ResourceManager.GetString("WebBrowserRedirectionProxy_ValidationMessage"));
            }

        }

        /// <summary>Metadata used by the policy compiler. It is used to copy properties to the compiled policy.</summary>
        /// <returns>Dictionary of property names and values</returns>
        public static System.Collections.Generic.Dictionary<string, string> ReadMetadata()
        {		
			// The ValidationExpression is the negation of a valid check, with #ValueToValidate#
			// replaced by "Value". Unlike the others, the phase token here is "$cpt:" rather than
			// "$gpfx:".
			return new System.Collections.Generic.Dictionary<string, string>(System.StringComparer.OrdinalIgnoreCase){{ "ObrotroCategory", "ICA\\Multimedia" }, { "default", "" }, { "EditUI", "ToggledString" }, { "DisabledValue", "" }, { "sv", "P=XD,7.16,*,B" }, { "RelatedSettings", "WebBrowserRedirection;WebBrowserRedirectionAcl;WebBrowserRedirectionBlacklist;WebBrowserRedirectionAuthenticationSites" }, { "NamePrefix", "MultimediaPolicies" }, { "ValueToValidate", "Value" }, { "ValidationExpression", "!Validators.IsRendezvousProxyValid(#ValueToValidate#)" }, { "ValidationMessage", "Resources.MultiMedia.WebBrowserRedirectionProxy_ValidationMessage" }, { "Template.Parameter.phase", "$cpt:Phase.User" }, { "Template.Parameter.path", "MultimediaPolicies" }, { "Template.Parameter.name", "WebBrowserRedirectionProxy" }, { "Template.EditUI", "Obrotro.GroupPolicy.SettingUIs.EditorViews.SimpleString" }, { "Template.InternalName", "WebBrowserRedirectionProxy" }
};
        }

		private readonly Dictionary<string, object> _properties;
    }
}
