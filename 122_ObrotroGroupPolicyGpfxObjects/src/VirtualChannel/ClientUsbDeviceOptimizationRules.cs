/*
 * Holds a StateDefault status and a list of rule strings in a private bag, and checks the rules
 * with Validators.AreUsbOptimizationRulesValid. The instance Validate checks the stored list only
 * when State is Enabled, while the static Validate checks any list passed to it. Both throw
 * InvalidOperationException with the text stored under the resource name
 * ClientUsbDeviceOptimizationRules_Invalid, the same name that ReadMetadata gives as
 * ValidationMessage.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.Serialization;
using System.Collections.ObjectModel;

namespace Obrotro.GroupPolicy.GpfxObjects.VirtualChannel
{
    [Description("ObrotroGpfxSetting")]
    [DataContract(Name = "ClientUsbDeviceOptimizationRules")]
    public sealed class ClientUsbDeviceOptimizationRules
    {
        public ClientUsbDeviceOptimizationRules(Collection<string> initialValues)
        {
            _properties = new Dictionary<string, object>();
            // The list is stored by reference, not copied. A null list is kept as well and later
            // reaches the validator as null through Values.
            _properties["Values"] = initialValues;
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

        /// <summary>
        /// Reads State first, so it throws KeyNotFoundException if State was never set. For
        /// Disabled or NotConfigured it returns without looking at Values, so a rule list that
        /// fails the check is accepted in those states.
        /// </summary>
        public void Validate()
        {
            if (this.State == StateDefault.Enabled && !Validators.AreUsbOptimizationRulesValid(Values))
            {
                throw new InvalidOperationException(GpfxObjects.Resources.VirtualChannel.ClientUsbDeviceOptimizationRules_Invalid);
            }
        }

        /// <summary>
        /// Takes the list as an argument, so rules can be checked before any instance holds them.
        /// The message is fetched with ResourceManager.GetString by key rather than through the
        /// typed resource property.
        /// </summary>
        public static void Validate(Collection<string> inputValue)
        {
            if (!Validators.AreUsbOptimizationRulesValid(inputValue))
            {
                throw new InvalidOperationException(GpfxObjects.Resources.VirtualChannel.ResourceManager.GetString("ClientUsbDeviceOptimizationRules_Invalid"));
            }
        }

        public static Dictionary<string, string> ReadMetadata()
        {
            // ValidationExpression holds the same failing condition that both Validate methods
            // test. The #ValueToValidate# placeholder corresponds to the ValueToValidate entry,
            // whose value "Values" names the checked property.
            return new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase) { {"ObrotroCategory", "ICA\\USBDevices"}, {"default", string.Empty}, {"ValueToValidate", "Values"}, {"ValidationExpression", "!Validators.AreUsbOptimizationRulesValid(#ValueToValidate#)"}, {"ValidationMessage", "Resources.VirtualChannel.ClientUsbDeviceOptimizationRules_Invalid"}, {"sv", "P=XD,7.6,*,B;"}, {"RelatedSettings", "AllowUSBSupport;USBDeviceRules"}, {"NamePrefix", "VCPolicies"}, {"Template.Parameter.phase", "$gpfx:Phase.User"}, {"Template.Parameter.path", "VCPolicies"}, {"Template.Parameter.name", "ClientUsbDeviceOptimizationRules"}, {"Template.EditUI", "Obrotro.GroupPolicy.SettingUIs.EditorViews.SimpleMultiString"}, {"Template.InternalName", "ClientUsbDeviceOptimizationRules"} };
        }

        // ReSharper disable InconsistentNaming
        private readonly Dictionary<string, object> _properties;
        // ReSharper restore InconsistentNaming
    }
}
