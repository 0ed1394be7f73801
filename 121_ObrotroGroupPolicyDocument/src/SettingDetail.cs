/*
 * A serializable setting record holding a registry path, a gpfx state number, an optional comment
 * and serialized value bytes. Building from a facade looks the setting up by name, normalizes
 * boolean values and lets the definition build an instance, whose bytes and registry value are
 * stored. Definition and RegistryType are recomputed from RegistryPath on each read. RegistryValue
 * has no data-contract attribute, so it is not serialized.
 */
using Obrotro.GroupPolicy.GpfxObjects.Definitions;
using Obrotro.GroupPolicy.GpfxObjects.Printing;
using Obrotro.GroupPolicy.GpfxObjects.Supports;
using Obrotro.GroupPolicy.Document.Resources;
using System;
using System.Runtime.Serialization;
using System.Globalization;
using Newtonsoft.Json.Serialization;

namespace Obrotro.GroupPolicy.Document
{
    [DataContract(Namespace = "", Name = "S")]
    public class SettingDetail
    {
        public SettingDetail()
        {
        }

        /// <summary>
        /// The copy shares the SettingValue and RegistryValue arrays with the source; it does not
        /// clone them.
        /// </summary>
        internal SettingDetail(SettingDetail that)
        {
            this.RegistryPath = that.RegistryPath;
            this.SettingState = that.SettingState;
            this.Comment = that.Comment;
            this.SettingValue = that.SettingValue;
            this.RegistryValue = that.RegistryValue;
        }

        public SettingDetail(SettingFacade setting)
        {
            var def = SettingDefinition.GetSetting(setting.SettingName);
            // An unknown name throws InvalidOperationException with a localized message.
            // PolicyDetail avoids this by filtering names through HasSetting first.
            if (def == null)
            {
                Log.Tracer.TraceError($"Invalid setting '{setting.SettingName}'");
                throw new InvalidOperationException(Messages.ErrorNotKnownSetting(setting.SettingName));
            }

            // This is the initial state, taken from UseDefault. The boolean branch below may
            // replace it.
            this.SettingState = setting.UseDefault ? (int)Contracts.SettingState.NotConfigured : (int)Contracts.SettingState.Enabled;
            this.Comment = null;
            this.RegistryPath = def.RegistryPath;
            // This one setting is stored under a fixed path instead of the path from its
            // definition.
            if (def.SettingName == "StorefrontAccountsList")
                this.RegistryPath = "Receiver\\\\Storefronts";
            
            var settingValue = setting.SettingValue;
            // Booleans accept "1" or "true" in any case as true, anything else as false, and the
            // state follows the value: true is Enabled, false is 2 (the gpfx state for false), or
            // NotConfigured when the default is used. Example: "TRUE" becomes "True" with state
            // Enabled; "0" becomes "False" with state 2.
            if (def.SettingType == SettingType.SimpleBoolean && !String.IsNullOrEmpty(settingValue))
            {
                var isTrue = settingValue == "1" || settingValue.ToUpper(CultureInfo.InvariantCulture) == Boolean.TrueString.ToUpper(CultureInfo.InvariantCulture);
                settingValue = isTrue ? Boolean.TrueString : Boolean.FalseString;
                this.SettingState = isTrue ? (int)Contracts.SettingState.Enabled : setting.UseDefault ? (int)Contracts.SettingState.NotConfigured : 2;
            }
            // The value is parsed with the invariant culture. Any exception from CreateInstance
            // propagates out of this constructor.
            var instance = def.CreateInstance(CultureInfo.InvariantCulture, settingValue);
            // The instance must be a SerializableData, or this cast throws InvalidCastException.
            this.SettingValue = ((SerializableData)instance).ValueBytes;
            this.RegistryValue = instance.RegistryValue;
        }

        [DataMember(Name = "P")]
        [Newtonsoft.Json.JsonPropertyAttribute(PropertyName = "RegistryPath")]
        public string RegistryPath { get; set; }
        [DataMember(Name = "S")]
        public int SettingState { get; set; }
        [DataMember(Name = "C", EmitDefaultValue = false)]
        public string Comment { get; set; }
        [DataMember(Name = "V")]
        public byte[] SettingValue { get; set; }
        /// <summary>
        /// Looked up again on every access, using the stored path.
        /// </summary>
        public SettingDefinition Definition => SettingDefinition.FindSetting(this.RegistryPath);
        public byte[] RegistryValue { get; set; }
        /// <summary>
        /// Booleans always report AdmxUnknown. Other types report None when not configured, and the
        /// definition's type otherwise. Reading this throws NullReferenceException if no definition
        /// matches the path.
        /// </summary>
        public RegistryType RegistryType => Definition.SettingType != SettingType.SimpleBoolean ? (this.SettingState != (int)Contracts.SettingState.NotConfigured ? Definition.RegistryType : RegistryType.None) : RegistryType.AdmxUnknown;
    }
}
