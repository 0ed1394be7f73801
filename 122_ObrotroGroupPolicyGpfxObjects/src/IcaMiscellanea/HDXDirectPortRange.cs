/*
 * Model object for a port-range text setting, keeping State and Value in a dictionary keyed by
 * property name. Value falls back to "55000,55250" until it is set. Every assignment is checked by
 * Validators.IsRtpAudioPortRangeValid, so invalid text throws InvalidOperationException and the
 * old value stays. The instance Validate repeats that check only when State is Enabled, while the
 * static overload checks raw input. ReadMetadata returns a case-insensitive map of category,
 * default, validation rule and template parameters.
 */
namespace Obrotro.GroupPolicy.GpfxObjects.IcaMiscellanea
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Runtime.Serialization;

    [Description("ObrotroGpfxSetting")]
    [DataContract]
    public sealed class HDXDirectPortRange 
    {
        /// <summary>
        /// An entry exists only after its property has been assigned.
        /// </summary>
        private readonly Dictionary<string, object> _properties;

        public HDXDirectPortRange()
        {
            _properties = new Dictionary<string, object>();
        }

        [DataMember]
        public StateDefault State
        {
            // State has no default; reading it before it is assigned throws KeyNotFoundException
            // from the dictionary.
            get { return (StateDefault)_properties["State"];}
            set { _properties["State"] = value;}
        }
        
        [Description("SettingParameter")]
        [DataMember]
        public string Value
        {
            get { return _properties.ContainsKey("Value") ? (string)_properties["Value"] : "55000,55250";}
            set
            {
                if (!Validators.IsRtpAudioPortRangeValid(value))
                {
                    throw new InvalidOperationException(Obrotro.GroupPolicy.GpfxObjects.Resources.IcaMiscellanea.HDXDirectPortRange_ValidationMessage);
                }

                _properties["Value"] = value;
            }
        }
        /// <summary>
        /// A stored or default Value is checked only when the setting is Enabled; other states skip
        /// the check.
        /// </summary>
        public void Validate() 
        {
            if (this.State == StateDefault.Enabled)
            {
                if (!Validators.IsRtpAudioPortRangeValid(this.Value))
                {
                    throw new InvalidOperationException(Obrotro.GroupPolicy.GpfxObjects.Resources.IcaMiscellanea.HDXDirectPortRange_ValidationMessage);
                }
            }
        }
        /// <summary>
        /// Looks up the message by key through ResourceManager, while the other paths use the
        /// generated property for the same key.
        /// </summary>
        public static void Validate(string inputValue)
        {
            if (!Validators.IsRtpAudioPortRangeValid(inputValue))
            {
                throw new InvalidOperationException(Obrotro.GroupPolicy.GpfxObjects.Resources.IcaMiscellanea.ResourceManager.GetString("HDXDirectPortRange_ValidationMessage"));
            }
        }
        /// <summary>
        /// Model metadata.
        /// </summary>
        public static Dictionary<string,string> ReadMetadata()
        {
            // Keys compare case-insensitively, so "Default" finds "default". ValidationExpression
            // holds a #ValueToValidate# placeholder, and the ValueToValidate entry names the Value
            // property. The default here matches the getter's fallback.
            Dictionary<string, string> result =  new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase)
            {
                {"ObrotroCategory","ICA"},
                {"default","55000,55250"},
                {"ValueToValidate","Value"},
                {"ValidationExpression","!Validators.IsRtpAudioPortRangeValid(#ValueToValidate#)"},
                {"ValidationMessage","Resources.IcaMiscellanea.HDXDirectPortRange_ValidationMessage"},
                {"sv","P=XD,7.39,*,B;"},
                {"RelatedSettings","HDXDirect,HDXDirectMode"},
                {"NamePrefix","ICAPolicies"},
                {"Template.Parameter.phase","$gpfx:Phase.Machine"},
                {"Template.Parameter.path","ICAPolicies"},
                {"Template.Parameter.name","HDXDirectPortRange"},
                {"Template.EditUI","Obrotro.GroupPolicy.SettingUIs.EditorViews.SimpleString"},
                {"Template.InternalName","HDXDirectPortRange"}
            };

            return result;
        }
    }
}
