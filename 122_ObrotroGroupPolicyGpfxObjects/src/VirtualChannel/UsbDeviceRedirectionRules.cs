/*
 * Holds a StateDefault status and a list of rule strings for one setting in a private bag under
 * the keys "State" and "Values". The list given to the constructor is the one Values returns,
 * since the property has no setter. ReadMetadata returns a fresh case-insensitive table describing
 * the setting.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.Serialization;
using System.Collections.ObjectModel;

namespace Obrotro.GroupPolicy.GpfxObjects.VirtualChannel
{
    [Description("ObrotroGpfxSetting")]
    [DataContract(Name = "UsbDeviceRedirectionRules")]
    public sealed class UsbDeviceRedirectionRules
    {
        public UsbDeviceRedirectionRules(Collection<string> initialValues)
        {
            _properties = new Dictionary<string, object>();
            // The list is stored by reference, not copied, so edits through Values or through the
            // caller's reference are shared. A null argument is kept, and Values then returns
            // null.
            _properties["Values"] = initialValues;
        }

        ///<summary>
        /// The setting status (Enabled, Disabled or NotConfigured).
        ///</summary>
        [DataMember(Name = "State")]
        public StateDefault State
        {
            // The constructor adds only "Values", so reading State before its setter runs throws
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

        /// <summary>
        /// Template.Parameter.name and Template.InternalName are both USBDeviceRules, which differs
        /// from the class name and ExternalName, UsbDeviceRedirectionRules. RelatedSettings lists
        /// AllowUSBSupport, the Template.InternalName of UsbDeviceRedirection.
        /// </summary>
        public static Dictionary<string, string> ReadMetadata()
        {
            return new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase) { {"ObrotroCategory", "ICA\\USBDevices"}, {"default", string.Empty}, {"GenerateDefaultAccessor", "true"}, {"ExternalName", "UsbDeviceRedirectionRules"}, {"sv", "P=XA;P=XD,*,*,B;"}, {"RelatedSettings", "AllowUSBSupport;USBDeviceRulesV2"}, {"NamePrefix", "VCPolicies"}, {"Template.Parameter.phase", "$gpfx:Phase.User"}, {"Template.Parameter.path", "VCPolicies"}, {"Template.Parameter.name", "USBDeviceRules"}, {"Template.EditUI", "Obrotro.GroupPolicy.SettingUIs.EditorViews.SimpleMultiString"}, {"Template.InternalName", "USBDeviceRules"} };
        }

        // ReSharper disable InconsistentNaming
        private readonly Dictionary<string, object> _properties;
        // ReSharper restore InconsistentNaming
    }
}
