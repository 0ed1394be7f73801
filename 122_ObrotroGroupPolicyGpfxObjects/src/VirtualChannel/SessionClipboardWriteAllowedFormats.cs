/*
 * Carries a StateDefault status and a list of format strings for one setting, keeping both in a
 * private bag. The list passed to the constructor is the one Values returns, since the property
 * has no setter and the key is written only there. ReadMetadata returns a fresh case-insensitive
 * table whose RelatedSettings entry lists four clipboard settings separated by semicolons.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.Serialization;
using System.Collections.ObjectModel;

namespace Obrotro.GroupPolicy.GpfxObjects.VirtualChannel
{
    [Description("ObrotroGpfxSetting")]
    [DataContract(Name = "SessionClipboardWriteAllowedFormats")]
    public sealed class SessionClipboardWriteAllowedFormats
    {
        public SessionClipboardWriteAllowedFormats(Collection<string> initialValues)
        {
            _properties = new Dictionary<string, object>();
            // The caller's collection is stored by reference, so edits made through Values or
            // through the caller's own reference are shared. A null argument is kept as well, and
            // Values then returns null.
            _properties["Values"] = initialValues;
        }

        ///<summary>
        /// The setting status (Enabled, Disabled or NotConfigured).
        ///</summary>
        [DataMember(Name = "State")]
        public StateDefault State
        {
            // There is no State entry until the setter runs, so reading it first throws
            // KeyNotFoundException.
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

        public static Dictionary<string, string> ReadMetadata()
        {
            return new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase) { {"ObrotroCategory", "ICA"}, {"sv", "P=XD,7.6,*,B;"}, {"default", string.Empty}, {"EditUI", "SimpleMultilineString"}, {"RelatedSettings", "AllowClipboardRedir;RestrictSessionClipboardWrite;RestrictClientClipboardWrite;ClientClipboardWriteAllowedFormats"}, {"NamePrefix", "VCPolicies"}, {"Template.Parameter.phase", "$gpfx:Phase.User"}, {"Template.Parameter.path", "VCPolicies"}, {"Template.Parameter.name", "SessionClipboardWriteAllowedFormats"}, {"Template.EditUI", "Obrotro.GroupPolicy.SettingUIs.EditorViews.SimpleMultiString"}, {"Template.InternalName", "SessionClipboardWriteAllowedFormats"} };
        }

        // ReSharper disable InconsistentNaming
        private readonly Dictionary<string, object> _properties;
        // ReSharper restore InconsistentNaming
    }
}
