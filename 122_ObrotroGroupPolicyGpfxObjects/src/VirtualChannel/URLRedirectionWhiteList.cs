/*
 * Holds a StateDefault status and a list of strings for one setting in a private bag under the
 * keys "State" and "Values". The list given to the constructor is the one Values returns, because
 * the property has no setter. ReadMetadata returns a fresh case-insensitive table linking this
 * setting to AllowLocalAppAccess and URLRedirectionBlackList.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.Serialization;
using System.Collections.ObjectModel;

namespace Obrotro.GroupPolicy.GpfxObjects.VirtualChannel
{
    [Description("ObrotroGpfxSetting")]
    [DataContract(Name = "URLRedirectionWhiteList")]
    public sealed class URLRedirectionWhiteList
    {
        public URLRedirectionWhiteList(Collection<string> initialValues)
        {
            _properties = new Dictionary<string, object>();
            // The list is stored by reference, not copied, so later edits through either reference
            // are shared. A null argument is stored as is, and Values then returns null.
            _properties["Values"] = initialValues;
        }

        ///<summary>
        /// The setting status (Enabled, Disabled or NotConfigured).
        ///</summary>
        [DataMember(Name = "State")]
        public StateDefault State
        {
            // Reading State before the setter has run throws KeyNotFoundException, because the
            // constructor adds only "Values".
            get { return (StateDefault)_properties["State"]; }
            set { _properties["State"] = value; }
        }

        ///<summary>
        /// The parameter for the setting.
        ///</summary>
        [Description("SettingParameter")]
        [DataMember(Name = "Values")]
        public Collection<string> Values
        {
            get
            {
                if (!_properties.ContainsKey("Values"))
                    return new Collection<string>();
                else
                    return (Collection<string>)_properties["Values"];
            }
        }

        public void Validate()
        {
        }

        /// <summary>
        /// Template.Parameter.phase is $gpfx:Phase.Machine, the same phase used by
        /// AllowLocalAppAccess and URLRedirectionBlackList, the two names listed in
        /// RelatedSettings.
        /// </summary>
        public static Dictionary<string, string> ReadMetadata()
        {
            return new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase) { {"ObrotroCategory", "ICA\\LocalAppAccess"}, {"default", string.Empty}, {"GenerateDefaultAccessor", "true"}, {"sv", "P=XD,7.0,*,B;"}, {"RelatedSettings", "AllowLocalAppAccess;URLRedirectionBlackList"}, {"NamePrefix", "VCPolicies"}, {"Template.Parameter.phase", "$gpfx:Phase.Machine"}, {"Template.Parameter.path", "VCPolicies"}, {"Template.Parameter.name", "URLRedirectionWhiteList"}, {"Template.EditUI", "Obrotro.GroupPolicy.SettingUIs.EditorViews.SimpleMultiString"}, {"Template.InternalName", "URLRedirectionWhiteList"} };
        }

        // ReSharper disable InconsistentNaming
        private readonly Dictionary<string, object> _properties;
        // ReSharper restore InconsistentNaming
    }
}
