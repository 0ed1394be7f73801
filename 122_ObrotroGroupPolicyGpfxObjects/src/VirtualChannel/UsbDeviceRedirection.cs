/*
 * Wraps one StateAllowed status in a private property bag and exposes a fixed metadata table for
 * the setting through ReadMetadata.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.Serialization;

namespace Obrotro.GroupPolicy.GpfxObjects.VirtualChannel
{
    [Description("ObrotroGpfxSetting")]
    [DataContract(Name = "UsbDeviceRedirection")]
    public sealed class UsbDeviceRedirection
    {
        public UsbDeviceRedirection()
        {
            // The bag starts empty, so reading State before assigning it throws
            // KeyNotFoundException.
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
        /// Template.InternalName is AllowUSBSupport while Template.Parameter.name is AllowUSBRedir.
        /// AllowUSBSupport is the name that ClientUsbDeviceOptimizationRules and
        /// UsbDeviceRedirectionRules list in their RelatedSettings. In turn, this table's
        /// RelatedSettings value USBDeviceRules is the Template.InternalName of
        /// UsbDeviceRedirectionRules.
        /// </summary>
        public static Dictionary<string, string> ReadMetadata()
        {
            return new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase) { {"ObrotroCategory", "ICA\\USBDevices"}, {"default", "false"}, {"ExternalName", "UsbDeviceRedirection"}, {"sv", "P=XA;P=XD,*,*,B;"}, {"RelatedSettings", "USBDeviceRules"}, {"NamePrefix", "VCPolicies"}, {"Template.Parameter.phase", "$gpfx:Phase.User"}, {"Template.Parameter.path", "VCPolicies"}, {"Template.Parameter.name", "AllowUSBRedir"}, {"Template.EditUI", "Obrotro.GroupPolicy.SettingUIs.EditorViews.SimpleAllowDeny"}, {"Template.InternalName", "AllowUSBSupport"} };
        }

        // ReSharper disable InconsistentNaming
        private readonly Dictionary<string, object> _properties;
        // ReSharper restore InconsistentNaming
    }
}
