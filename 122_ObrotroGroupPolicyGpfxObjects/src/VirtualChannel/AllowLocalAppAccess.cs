/*
 * Wraps one StateAllowed status in a private property bag and describes the setting through a
 * fixed metadata table that ReadMetadata rebuilds on each call.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.Serialization;

namespace Obrotro.GroupPolicy.GpfxObjects.VirtualChannel
{
    [Description("ObrotroGpfxSetting")]
    [DataContract(Name = "AllowLocalAppAccess")]
    public sealed class AllowLocalAppAccess
    {
        public AllowLocalAppAccess()
        {
            // No State entry exists until the setter runs, so reading State first throws
            // KeyNotFoundException rather than returning a default.
            _properties = new Dictionary<string, object>();
        }

        ///<summary>
        /// The setting status (Enabled, Disabled or NotConfigured).
        ///</summary>
        [Description("SettingParameter")]
        [DataMember(Name = "State")]
        public StateAllowed State
        {
            get { return (StateAllowed)_properties["State"]; }
            set { _properties["State"] = value; }
        }

        public void Validate()
        {
        }

        /// <summary>
        /// RelatedSettings holds two names separated by a semicolon, URLRedirectionBlackList and
        /// URLRedirectionWhiteList, which are the Template.InternalName values of the classes of
        /// those names. Template.Parameter.phase is $gpfx:Phase.Machine, the same phase those two
        /// list settings use.
        /// </summary>
        public static Dictionary<string, string> ReadMetadata()
        {
            return new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase) { {"ObrotroCategory", "ICA\\LocalAppAccess"}, {"default", "false"}, {"sv", "P=XD,7.0,*,B;"}, {"RelatedSettings", "URLRedirectionBlackList;URLRedirectionWhiteList"}, {"NamePrefix", "VCPolicies"}, {"Template.Parameter.phase", "$gpfx:Phase.Machine"}, {"Template.Parameter.path", "VCPolicies"}, {"Template.Parameter.name", "AllowLocalAppAccess"}, {"Template.EditUI", "Obrotro.GroupPolicy.SettingUIs.EditorViews.SimpleAllowDeny"}, {"Template.InternalName", "AllowLocalAppAccess"} };
        }

        // ReSharper disable InconsistentNaming
        private readonly Dictionary<string, object> _properties;
        // ReSharper restore InconsistentNaming
    }
}
