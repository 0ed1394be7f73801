/*
 * Holds the trusted origin server list policy setting as a state plus a string value, and converts
 * that value between its comma-separated registry form and a JSON string array. The Value setter
 * and both Validate methods defer to Validators.IsWsTrustedOriginServerListValid and throw
 * InvalidOperationException when it reports false. The getter returns "*" when nothing was stored,
 * and ReadMetadata carries the same validator call as an expression string.
 */
using Obrotro.GroupPolicy.GpfxObjects.Resources;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.Serialization;
using System.Text;

namespace Obrotro.GroupPolicy.GpfxObjects.IcaMiscellanea
{
    [DataContract, Description("ObrotroGpfxSetting")]
    public sealed class WSTrustedOriginServerList
    {
        /// <summary>
        /// Keyed by property name; Value is stored only after it passes validation.
        /// </summary>
        private readonly Dictionary<string, object> _properties;

        /// <summary>
        /// Converts the registry value to a JSON string
        /// </summary>
        /// <param name="value">string</param>
        /// <returns>JSON string</returns>
        public static string RegistryToJson(string value)
        {
            // Splitting on commas and then serializing gives a JSON array, so "a,b" becomes
            // ["a","b"]. An empty string yields [""] because Split returns one empty element.
            string[] arr = value.Split(',');
            return JsonConvert.SerializeObject(arr);
        }

        /// <summary>
        /// Converts the JSON string to a registry value.  Muliple FQDNs will have comma delimiters.
        /// </summary>
        /// <param name="json">JSON string</param>
        /// <returns>Registry String</returns>
        public static string JsonToRegistry(string json)
        {
            string[] deserialized = JsonConvert.DeserializeObject<string[]>(json);
            // Joining with commas reverses RegistryToJson, so ["a","b"] gives "a,b". An element
            // that itself contains a comma would become two elements on the next RegistryToJson.
            return String.Join(",", deserialized);
        }

        public WSTrustedOriginServerList()
        {
            _properties = new Dictionary<string, object>();
        }

        [DataMember]
        public StateDefault State
        {
            get
            {
                return (StateDefault)_properties["State"];
            }
            set
            {
                _properties["State"] = value;
            }
        }

        /// <summary>
        /// Setting Value
        /// </summary>
        [DataMember, Description("SettingParameter")]
        public string Value
        {
            get
            {
                if (!_properties.ContainsKey("Value"))
                    return "*";
                return (string)_properties["Value"];
            }
            set
            {
                // The check runs before storing, so a rejected string leaves the previous value in
                // place.
                if (!Validators.IsWsTrustedOriginServerListValid(value))
                    throw new InvalidOperationException(Resources.IcaMiscellanea.WSTrustedOriginServerList_ValidationMessage);

                _properties["Value"] = value;
            }
        }

        public void Validate()
        {
            // Only an enabled setting is checked. State must have been set, because its getter
            // throws KeyNotFoundException for a missing key.
            if (State == StateDefault.Enabled && !Validators.IsWsTrustedOriginServerListValid(Value))
                throw new InvalidOperationException(Resources.IcaMiscellanea.WSTrustedOriginServerList_ValidationMessage);
        }

        public static void Validate(string inputValue)
        {
            // Applies the same check as the setter to a value that is not yet on an instance, and
            // looks up the message by its resource name.
            if (!Validators.IsWsTrustedOriginServerListValid(inputValue))
                throw new InvalidOperationException(Resources.IcaMiscellanea.ResourceManager.GetString("WSTrustedOriginServerList_ValidationMessage"));
        }

        public static Dictionary<string, string> ReadMetadata()
        {
            // ValidationExpression refers to the ValueToValidate entry through the
            // #ValueToValidate# token, and that entry names Value. ValueAsArray and HideValueHint
            // carry empty strings.
            return new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase) { { @"ObrotroCategory", @"ICA\WebSockets" }, { @"default", @"*" }, { @"sv", @"P=XA,6.5;P=XD,7.0,*,B;" }, { @"RelatedSettings", @"AcceptWebSocketsConnections;WebSocketsPort" }, { @"ValueToValidate", @"Value" }, { @"ValidationExpression", @"!Validators.IsWsTrustedOriginServerListValid(#ValueToValidate#)" }, { @"ValidationMessage", @"Resources.IcaMiscellanea.WSTrustedOriginServerList_ValidationMessage" }, { @"NamePrefix", @"ICAPolicies" }, { @"ValueAsArray", string.Empty }, { @"HideValueHint", string.Empty }, { @"Template.Parameter.phase", @"$gpfx:Phase.Machine" }, { @"Template.Parameter.path", @"ICAPolicies" }, { @"Template.Parameter.name", @"WSTrustedOriginServerList" }, { @"Template.EditUI", @"Obrotro.GroupPolicy.SettingUIs.EditorViews.SimpleString" }, { @"Template.InternalName", @"WSTrustedOriginServerList" } };
        }
    }
}
