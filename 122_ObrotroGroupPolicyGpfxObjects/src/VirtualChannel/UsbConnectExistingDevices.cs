/*
 * Keeps a StateDefault status and a UsbConnectEnum choice for one setting in a private bag under
 * the keys "State" and "Value". Value falls back to UsbConnectEnum.Ask when it was never set,
 * which matches the "default" entry "Ask" in the table from ReadMetadata; that table's
 * enumerationType entry names the same enum. State has no such fallback.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.Serialization;

namespace Obrotro.GroupPolicy.GpfxObjects.VirtualChannel
{
    [Description("ObrotroGpfxSetting")]
    [DataContract(Name = "UsbConnectExistingDevices")]
    public sealed class UsbConnectExistingDevices
    {
        public UsbConnectExistingDevices()
        {
            _properties = new Dictionary<string, object>();
        }

        ///<summary>
        /// The setting status (Enabled, Disabled or NotConfigured).
        ///</summary>
        [DataMember(Name = "State")]
        public StateDefault State
        {
            // Reading State before setting it throws KeyNotFoundException.
            get { return (StateDefault)_properties["State"]; }
            set { _properties["State"] = value; }
        }

        ///<summary>
        /// The parameter for the setting.
        ///</summary>
        [Description("SettingParameter")]
        [DataMember(Name = "Value")]
        public UsbConnectEnum Value
        {
            get
            {
                // Only a missing key falls back to Ask. Once any value is set, including one
                // outside the enum's named members, the getter unboxes it and returns it
                // unchanged.
                if (!_properties.ContainsKey("Value"))
                    return UsbConnectEnum.Ask;
                else
                    return (UsbConnectEnum)_properties["Value"];
            }
            set { _properties["Value"] = value; }
        }

        public void Validate()
        {
        }

        public static Dictionary<string, string> ReadMetadata()
        {
            return new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase) { {"ObrotroCategory", "ICA\\USBDevices"}, {"default", "Ask"}, {"enumerationType", "UsbConnectEnum"}, {"EditUI", "SimpleEnumeration"}, {"sv", "P=XD,7.34,*,B;"}, {"NamePrefix", "VCPolicies"}, {"Template.Parameter.phase", "$cpt:Phase.User"}, {"Template.Parameter.path", "VCPolicies"}, {"Template.Parameter.name", "UsbConnectExistingDevices"}, {"Template.EditUI", "Obrotro.GroupPolicy.SettingUIs.EditorViews.SimpleNumeric"}, {"Template.InternalName", "UsbConnectExistingDevices"} };
        }

        // ReSharper disable InconsistentNaming
        private readonly Dictionary<string, object> _properties;
        // ReSharper restore InconsistentNaming
    }
}
