/*
 * Wraps one value of type State in a private property bag and exposes a fixed, case-insensitive
 * metadata table for the setting through ReadMetadata.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.Serialization;

namespace Obrotro.GroupPolicy.GpfxObjects.VirtualChannel
{
    [Description("ObrotroGpfxSetting")]
    [DataContract(Name = "RestrictClientClipboardWrite")]
    public sealed class RestrictClientClipboardWrite
    {
        public RestrictClientClipboardWrite()
        {
            // No State entry exists until the setter runs, so reading State first throws
            // KeyNotFoundException.
            _properties = new Dictionary<string, object>();
        }

        ///<summary>
        /// The setting status (Enabled, Disabled or NotConfigured).
        ///</summary>
        [Description("SettingParameter")]
        [DataMember(Name = "State")]
        public State State
        {
            get { return (State)_properties["State"]; }
            set { _properties["State"] = value; }
        }

        public void Validate()
        {
        }

        /// <summary>
        /// RelatedSettings names four settings separated by semicolons. Three of them,
        /// ClientClipboardWriteAllowedFormats, RestrictSessionClipboardWrite and
        /// SessionClipboardWriteAllowedFormats, match classes of those names. UI_EnabledDisabled
        /// carries the empty string as its value.
        /// </summary>
        public static Dictionary<string, string> ReadMetadata()
        {
            return new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase) { {"ObrotroCategory", "ICA"}, {"UI_EnabledDisabled", string.Empty}, {"sv", "P=XD,7.6,*,B;"}, {"default", "false"}, {"RelatedSettings", "AllowClipboardRedir;ClientClipboardWriteAllowedFormats;RestrictSessionClipboardWrite;SessionClipboardWriteAllowedFormats"}, {"NamePrefix", "VCPolicies"}, {"Template.Parameter.phase", "$gpfx:Phase.User"}, {"Template.Parameter.path", "VCPolicies"}, {"Template.Parameter.name", "RestrictClientClipboardWrite"}, {"Template.EditUI", "Obrotro.GroupPolicy.SettingUIs.EditorViews.SimpleAllowDeny"}, {"Template.InternalName", "RestrictClientClipboardWrite"} };
        }

        // ReSharper disable InconsistentNaming
        private readonly Dictionary<string, object> _properties;
        // ReSharper restore InconsistentNaming
    }
}
