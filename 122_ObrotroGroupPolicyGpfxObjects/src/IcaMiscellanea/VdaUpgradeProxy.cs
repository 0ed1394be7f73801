/*
 * Model for an on/off text setting, holding State and a Value string in a dictionary keyed by
 * property name. Value falls back to an empty string and is checked by
 * Validators.IsVdaUpgradeProxyValid on every set, so invalid text throws InvalidOperationException
 * and the old value stays. The instance Validate checks only when State is Enabled, and the static
 * overload checks raw input. ReadMetadata describes a toggled string editor whose disabled value
 * is empty.
 */
namespace Obrotro.GroupPolicy.GpfxObjects.IcaMiscellanea
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Runtime.Serialization;

    [Description("ObrotroGpfxSetting")]
    [DataContract]
    public sealed class VdaUpgradeProxy 
    {
        private readonly Dictionary<string, object> _properties;

        public VdaUpgradeProxy()
        {
            _properties = new Dictionary<string, object>();
        }

        [DataMember]
        public StateDefault State
        {
            // Reading State before it is assigned throws KeyNotFoundException.
            get { return (StateDefault)_properties["State"];}
            set { _properties["State"] = value;}
        }
        
        [Description("SettingParameter")]
        [DataMember]
        public string Value
        {
            get { return _properties.ContainsKey("Value") ? (string)_properties["Value"] : "";}
            set
            {
                if (!Validators.IsVdaUpgradeProxyValid(value))
                {
                    throw new InvalidOperationException(Obrotro.GroupPolicy.GpfxObjects.Resources.IcaMiscellanea.VdaUpgradeProxy_Invalid);
                }

                _properties["Value"] = value;
            }
        }
        /// <summary>
        /// When Enabled and never assigned, this checks the empty fallback, so the validator
        /// decides whether an empty proxy is accepted.
        /// </summary>
        public void Validate() 
        {
            if (this.State == StateDefault.Enabled)
            {
                if (!Validators.IsVdaUpgradeProxyValid(this.Value))
                {
                    throw new InvalidOperationException(Obrotro.GroupPolicy.GpfxObjects.Resources.IcaMiscellanea.VdaUpgradeProxy_Invalid);
                }
            }
        }
        public static void Validate(string inputValue)
        {
            if (!Validators.IsVdaUpgradeProxyValid(inputValue))
            {
                // Looks up the same message by key through ResourceManager instead of the
                // generated property.
                throw new InvalidOperationException(Obrotro.GroupPolicy.GpfxObjects.Resources.IcaMiscellanea.ResourceManager.GetString("VdaUpgradeProxy_Invalid"));
            }
        }
        /// <summary>
        /// Model metadata.
        /// </summary>
        public static Dictionary<string,string> ReadMetadata()
        {
            // Keys compare case-insensitively. "default" and "DisabledValue" are both empty,
            // matching the getter's fallback. The template phase parameter uses a "$cpt:" prefix
            // and not "$gpfx:".
            Dictionary<string, string> result =  new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase)
            {
                {"ObrotroCategory","ICA"},
                {"default",""},
                {"EditUI","ToggledString"},
                {"DisabledValue",""},
                {"ValueToValidate","Value"},
                {"ValidationExpression","!Validators.IsVdaUpgradeProxyValid(#ValueToValidate#)"},
                {"ValidationMessage","Resources.IcaMiscellanea.VdaUpgradeProxy_Invalid"},
                {"sv","P=XD,7.33,*,B;"},
                {"NamePrefix","ICAPolicies"},
                {"Template.Parameter.phase","$cpt:Phase.Machine"},
                {"Template.Parameter.path","ICAPolicies"},
                {"Template.Parameter.name","VdaUpgradeProxy"},
                {"Template.EditUI","Obrotro.GroupPolicy.SettingUIs.EditorViews.SimpleString"},
                {"Template.InternalName","VdaUpgradeProxy"}
            };

            return result;
        }
    }
}
