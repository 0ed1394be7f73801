/*
 * Carries a StateDefault status and a list of format strings for one setting, keeping both in a
 * private bag. The list given to the constructor is the one Values returns, since the property has
 * no setter and the key is set only there. ReadMetadata returns a fresh case-insensitive table
 * whose RelatedSettings entry names four clipboard settings separated by semicolons.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.Serialization;
using System.Collections.ObjectModel;

namespace Obrotro.GroupPolicy.GpfxObjects.VirtualChannel
{
    [Description("ObrotroGpfxSetting")]
    [DataContract(Name = "ClientClipboardWriteAllowedFormats")]
    public sealed class ClientClipboardWriteAllowedFormats
    {
        public ClientClipboardWriteAllowedFormats(Collection<string> initialValues)
        {
            _properties = new Dictionary<string, object>();
            // The caller's collection is stored by reference and not copied, so changes made
            // through Values or through the caller's own reference are seen by both. A null
            // argument is stored too, and Values then returns null.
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
            return new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase) { {"ObrotroCategory", "ICA"}, {"sv", "P=XD,7.6,*,B;"}, {"default", string.Empty}, {"EditUI", "SimpleMultilineString"}, {"RelatedSettings", "AllowClipboardRedir;RestrictClientClipboardWrite;RestrictSessionClipboardWrite;SessionClipboardWriteAllowedFormats"}, {"NamePrefix", "VCPolicies"}, {"Template.Parameter.phase", "$gpfx:Phase.User"}, {"Template.Parameter.path", "VCPolicies"}, {"Template.Parameter.name", "ClientClipboardWriteAllowedFormats"}, {"Template.EditUI", "Obrotro.GroupPolicy.SettingUIs.EditorViews.SimpleMultiString"}, {"Template.InternalName", "ClientClipboardWriteAllowedFormats"} };
        }

        // ReSharper disable InconsistentNaming
        private readonly Dictionary<string, object> _properties;
        // ReSharper restore InconsistentNaming
    }
}
