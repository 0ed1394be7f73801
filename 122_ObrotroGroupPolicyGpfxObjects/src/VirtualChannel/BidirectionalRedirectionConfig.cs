/*
 * Stores a StateDefault status and one string parameter in a private bag, using the keys "State"
 * and "Value". Value is the member marked as the setting parameter, and ReadMetadata returns a
 * fixed, case-insensitive table whose "default" and "DisabledValue" entries are both the empty
 * string. Reading Value before it is set yields that same empty string, but reading State before
 * it is set throws KeyNotFoundException.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.Serialization;

namespace Obrotro.GroupPolicy.GpfxObjects.VirtualChannel
{
    [Description("ObrotroGpfxSetting")]
    [DataContract(Name = "BidirectionalRedirectionConfig")]
    public sealed class BidirectionalRedirectionConfig
    {
        public BidirectionalRedirectionConfig()
        {
            _properties = new Dictionary<string, object>();
        }

        ///<summary>
        /// The setting status (Enabled, Disabled or NotConfigured).
        ///</summary>
        [DataMember(Name = "State")]
        public StateDefault State
        {
            get { return (StateDefault)_properties["State"]; }
            set { _properties["State"] = value; }
        }

        ///<summary>
        /// The parameter for the setting.
        ///</summary>
        [Description("SettingParameter")]
        [DataMember(Name = "Value")]
        public string Value
        {
            get
            {
                // A missing key means Value was never assigned. Once it is assigned, even to null,
                // the stored entry is returned as is, so a null set reads back as null rather than
                // the empty string.
                if (!_properties.ContainsKey("Value"))
                    return "";
                else
                    return (string)_properties["Value"];
            }
            set { _properties["Value"] = value; }
        }

        public void Validate()
        {
        }

        public static Dictionary<string, string> ReadMetadata()
        {
            return new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase) { {"ObrotroCategory", "ICA\\BidirectionalContentRedirection"}, {"default", ""}, {"GenerateDefaultAccessor", "true"}, {"EditUI", "ToggledString"}, {"sv", "P=XD,7.40,*,B;"}, {"DisabledValue", ""}, {"NamePrefix", "VCPolicies"}, {"Template.Parameter.phase", "$gpfx:Phase.User"}, {"Template.Parameter.path", "VCPolicies"}, {"Template.Parameter.name", "BidirectionalRedirectionConfig"}, {"Template.EditUI", "Obrotro.GroupPolicy.SettingUIs.EditorViews.SimpleString"}, {"Template.InternalName", "BidirectionalRedirectionConfig"} };
        }

        // ReSharper disable InconsistentNaming
        private readonly Dictionary<string, object> _properties;
        // ReSharper restore InconsistentNaming
    }
}
