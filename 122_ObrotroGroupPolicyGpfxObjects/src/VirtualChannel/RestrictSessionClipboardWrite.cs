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
    [DataContract(Name = "RestrictSessionClipboardWrite")]
    public sealed class RestrictSessionClipboardWrite
    {
        public RestrictSessionClipboardWrite()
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
        /// SessionClipboardWriteAllowedFormats, RestrictClientClipboardWrite and
        /// ClientClipboardWriteAllowedFormats, match classes of those names, listed in a different
        /// order than in RestrictClientClipboardWrite.
        /// </summary>
        public static Dictionary<string, string> ReadMetadata()
        {
            return new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase) { {"ObrotroCategory", "ICA"}, {"UI_EnabledDisabled", string.Empty}, {"default", "false"}, {"sv", "P=XD,7.6,*,B;"}, {"RelatedSettings", "AllowClipboardRedir;SessionClipboardWriteAllowedFormats;RestrictClientClipboardWrite;ClientClipboardWriteAllowedFormats"}, {"NamePrefix", "VCPolicies"}, {"Template.Parameter.phase", "$gpfx:Phase.User"}, {"Template.Parameter.path", "VCPolicies"}, {"Template.Parameter.name", "RestrictSessionClipboardWrite"}, {"Template.EditUI", "Obrotro.GroupPolicy.SettingUIs.EditorViews.SimpleAllowDeny"}, {"Template.InternalName", "RestrictSessionClipboardWrite"} };
        }

        // ReSharper disable InconsistentNaming
        private readonly Dictionary<string, object> _properties;
        // ReSharper restore InconsistentNaming
    }
}
