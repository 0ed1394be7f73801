/*
 * Holds one policy setting made of an on/off State and a URL-list string, plus static helpers that
 * check, convert and describe it. Both properties live in one private dictionary, so an entry
 * exists only after its setter has run. The Value setter and both Validate overloads pass the text
 * to Validators.IsUrlListValid and throw InvalidOperationException with a resource message when it
 * fails. RegistryToJson and JsonToRegistry move the list between a ';'-joined string and a JSON
 * string array.
 */
namespace Obrotro.GroupPolicy.GpfxObjects.VirtualChannel
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;
    using Newtonsoft.Json;

    //Policy Info:
    //Description: This policy setting allows you to configure the URL list that the Content Redirection feature will use via client side

    [Description("ObrotroGpfxSetting")]
    [DataContract]
    public sealed class ClientURLs
    {
        /// <summary>
        /// Backing store for State and Value, keyed by property name; values are stored as object
        /// and cast back on read, so each key must only ever hold its property's type.
        /// </summary>
        private readonly Dictionary<string, object> _properties;

        public ClientURLs()
        {
            _properties = new Dictionary<string, object>();
        }

        /// <summary>
        /// State has no fallback: the constructor leaves the dictionary empty, so reading State
        /// before assigning it throws KeyNotFoundException.
        /// </summary>
        [DataMember]
        public StateDefault State
        {
            get { return (StateDefault)_properties["State"]; }
            set { _properties["State"] = value; }
        }

        //Description: The default value for this parameter is empty.
        //Ex : https://*,HTTP://*
        [Description("SettingParameter")]
        [DataMember]
        public string Value
        {
            // An unset Value reads as the empty string, the same text as the empty "default" entry
            // in ReadMetadata.
            get { return _properties.ContainsKey("Value") ? (string)_properties["Value"] : ""; }
            set
            {
                // The check runs before the store, so a rejected value throws and whatever Value
                // held before stays in place.
                if (!Validators.IsUrlListValid(value))
                {
                    throw new InvalidOperationException(Obrotro.GroupPolicy.GpfxObjects.Resources.VirtualChannel.ClientURLs_ValidationMessage);
                }
                _properties["Value"] = value;
            }
        }

        /// <summary>
        /// Checks the stored Value only when State is Enabled; any other state passes without
        /// looking at Value. State must already be set, since it is read first.
        /// </summary>
        public void Validate()
        {
            if (this.State == StateDefault.Enabled)
            {
                if (!Validators.IsUrlListValid(Value))
                {
                    throw new InvalidOperationException(Obrotro.GroupPolicy.GpfxObjects.Resources.VirtualChannel.ClientURLs_ValidationMessage);
                }
            }
        }

        /// <summary>
        /// Checks a raw value before it is assigned, with the same validator; the message is
        /// fetched by its resource key name through ResourceManager.
        /// </summary>
        public static void Validate(string inputValue)
        {
            if (!Validators.IsUrlListValid(inputValue))
            {
                throw new InvalidOperationException(Obrotro.GroupPolicy.GpfxObjects.Resources.VirtualChannel.ResourceManager.GetString("ClientURLs_ValidationMessage"));
            }
        }

        public static string RegistryToJson(string value)
        {
            return JsonConvert.SerializeObject(value.Split(';'));
        }

        /// <summary>
        /// Reverse of RegistryToJson: ["a","b"] becomes "a;b". An entry that itself contains ';'
        /// comes back as two entries the next time RegistryToJson splits it.
        /// </summary>
        public static string JsonToRegistry(string json)
        {
            return string.Join(";", JsonConvert.DeserializeObject<string[]>(json));
        }

        public static Dictionary<string, string> ReadMetadata()
        {
            // A new table is built on each call, with keys compared by OrdinalIgnoreCase. The
            // #ValueToValidate# token in ValidationExpression matches the ValueToValidate key,
            // whose value names the Value property.
            return new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase)
            {
                //CLASSREF: ObrotroCategory:  ICA\BidirectionalContentRedirection
                { "ObrotroCategory", @"ICA\BidirectionalContentRedirection" },
                { "default", @"" },
                //CLASSREF: SettingHasDefaultAccessor:  True
                { "GenerateDefaultAccessor", @"true" },
                //CLASSREF: SettingVersions:  P=XD,7.13,7.39
                { "sv", @"P=XD,7.13,7.39,B;" },
                //CLASSREF: RelatedSettings:  AllowBidirectionalContentRedirection, VDAURLs
                { "RelatedSettings", @"AllowBidirectionalContentRedirection;VDAURLs" },
                //CLASSREF: DependsOn:  AllowBidirectionalContentRedirection
                { "DependsOn", @"AllowBidirectionalContentRedirection" },
                //CLASSREF: Template.NamePrefix:  VCPolicies
                { "NamePrefix", @"VCPolicies" },
                //CLASSREF: ValidationExpression:  !Validators.IsUrlListValid(#ValueToValidate#)
                { "ValueToValidate", @"Value" },
                { "ValidationExpression", @"!Validators.IsUrlListValid(#ValueToValidate#)" },
                //CLASSREF: ValidationMessage:  Resources.VirtualChannel.ClientURLs_ValidationMessage
                { "ValidationMessage", @"Resources.VirtualChannel.ClientURLs_ValidationMessage" },
                //CLASSREF: ValueAsArray:  False
                { "ValueAsArray", string.Empty },
                //CLASSREF: HideValueHint:  False
                { "HideValueHint", string.Empty },
                //CLASSREF: PowerShellParameterAttributes:
                //{$gpfx:Phase.User}
                { "Template.Parameter.phase", @"$gpfx:Phase.User" },
                //CLASSREF: GPPathElements:  VCPolicies
                { "Template.Parameter.path", @"VCPolicies" },
                { "Template.Parameter.name", @"ClientURLs" },
                { "Template.EditUI", @"Obrotro.GroupPolicy.SettingUIs.EditorViews.SimpleString" },
                { "Template.InternalName", @"ClientURLs" }
            };
        }
    }
}
