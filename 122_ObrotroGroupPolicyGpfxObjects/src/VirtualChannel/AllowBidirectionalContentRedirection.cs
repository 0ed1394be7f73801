/*
 * Wraps one StateAllowed status in a private property bag and exposes a fixed table of name/value
 * metadata for the setting through the static ReadMetadata.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.Serialization;

namespace Obrotro.GroupPolicy.GpfxObjects.VirtualChannel
{
    [Description("ObrotroGpfxSetting")]
    [DataContract(Name = "AllowBidirectionalContentRedirection")]
    public sealed class AllowBidirectionalContentRedirection
    {
        public AllowBidirectionalContentRedirection()
        {
            // The bag starts empty, so State has no entry until its setter runs; reading State
            // before that throws KeyNotFoundException.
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
        /// Builds a new dictionary on every call, so a caller may change the result without
        /// affecting other callers. Keys compare ordinally ignoring case, so a lookup of "SV" finds
        /// "sv", and adding a key that differs from an existing one only in case would make Add
        /// throw ArgumentException.
        /// </summary>
        public static Dictionary<string, string> ReadMetadata()
        {
            return new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase) { {"ObrotroCategory", "ICA\\BidirectionalContentRedirection"}, {"default", "false"}, {"sv", "P=XD,7.13,7.39,B;"}, {"RelatedSettings", "VDAURLs;ClientURLs"}, {"NamePrefix", "VCPolicies"}, {"Template.Parameter.phase", "$gpfx:Phase.User"}, {"Template.Parameter.path", "VCPolicies"}, {"Template.Parameter.name", "AllowBidirectionalContentRedirection"}, {"Template.EditUI", "Obrotro.GroupPolicy.SettingUIs.EditorViews.SimpleAllowDeny"}, {"Template.InternalName", "AllowBidirectionalContentRedirection"} };
        }

        // ReSharper disable InconsistentNaming
        private readonly Dictionary<string, object> _properties;
        // ReSharper restore InconsistentNaming
    }
}
