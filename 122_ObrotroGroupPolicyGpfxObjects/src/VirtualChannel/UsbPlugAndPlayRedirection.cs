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
    [DataContract(Name = "UsbPlugAndPlayRedirection")]
    public sealed class UsbPlugAndPlayRedirection
    {
        public UsbPlugAndPlayRedirection()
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
        /// "default" is "true" while a separate "secureDefault" entry is "false", so the table
        /// carries two defaults for the same setting. Template.Parameter.path is IO although
        /// NamePrefix is VCPolicies.
        /// </summary>
        public static Dictionary<string, string> ReadMetadata()
        {
            return new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase) { {"ObrotroCategory", "ICA\\USBDevices"}, {"default", "true"}, {"secureDefault", "false"}, {"ExternalName", "UsbPlugAndPlayRedirection"}, {"sv", "P=XA;P=XD,7.0,*,B;"}, {"NamePrefix", "VCPolicies"}, {"Template.Parameter.phase", "$gpfx:Phase.User"}, {"Template.Parameter.path", "IO"}, {"Template.Parameter.name", "AllowPNPRedirection"}, {"Template.EditUI", "Obrotro.GroupPolicy.SettingUIs.EditorViews.SimpleAllowDeny"}, {"Template.InternalName", "AllowPNPRedirection"} };
        }

        // ReSharper disable InconsistentNaming
        private readonly Dictionary<string, object> _properties;
        // ReSharper restore InconsistentNaming
    }
}
