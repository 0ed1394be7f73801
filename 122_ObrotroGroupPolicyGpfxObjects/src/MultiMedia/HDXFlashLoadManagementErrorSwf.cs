/*
 * Models a string setting whose Value must start with a scheme-like prefix: one or more word
 * characters, a colon and at least one slash. The same regular expression guards the Value setter,
 * the instance Validate (only when State is Enabled) and the static Validate. It also appears as
 * text in ReadMetadata's ValidationExpression. An unset Value reads as the sample address that is
 * also the metadata default.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.Serialization;


using System.Text.RegularExpressions;
using System.Text;

using Obrotro.GroupPolicy.GpfxObjects.Resources;


namespace Obrotro.GroupPolicy.GpfxObjects.MultiMedia
{
    [Description("ObrotroGpfxSetting"), DataContract]
    public sealed class HDXFlashLoadManagementErrorSwf
    {
        private readonly Dictionary<string, object> _properties;

        public HDXFlashLoadManagementErrorSwf()
        {
            _properties = new Dictionary<string, object>();
        }

        /// <summary>
        /// The State property
        /// </summary>
        [DataMember]
        public StateDefault State
        {
            get { return (StateDefault) _properties["State"]; }
            set { _properties["State"] = value; }
        }


        [Description("SettingParameter"), DataMember]
        public string Value
        {
            get
            {
                // The fallback is returned, not stored, and it matches the pattern, so an unset
                // Value passes Validate.
                if (!(_properties.ContainsKey("Value")))
                  {  return "http://domainName.tld/samplePath/error.swf"; }
                return (string)_properties["Value"];
            }

            set
            {
                if (!(Regex.IsMatch(value, @"^\w+:/+")))
                {
                    throw new InvalidOperationException(Resources.MultiMedia.HDXFlashLoadManagementErrorSwf_ValidationMessage);
                }
                _properties["Value"] = value;
            }
        }

        public void Validate()
        {
            // The && short-circuits, so Value is only checked when State is Enabled; State must
            // have been set, or this throws KeyNotFoundException.
            if(this.State == StateDefault.Enabled && !Regex.IsMatch(Value, @"^\w+:/+"))
            {
                throw new InvalidOperationException(Resources.MultiMedia.HDXFlashLoadManagementErrorSwf_ValidationMessage);
            }
        }

        public static void Validate(string inputValue)
        {
            if (!Regex.IsMatch(inputValue, @"^\w+:/+"))
            {
                // Fetches the message by resource name through the ResourceManager, the same
                // resource entry the setter reads through the generated property.
                throw new InvalidOperationException(Resources.MultiMedia.ResourceManager.GetString("HDXFlashLoadManagementErrorSwf_ValidationMessage"));
            }
        }

        public static Dictionary<string, string> ReadMetadata()
        {
            // ValidationExpression holds the negated check as text with a #ValueToValidate#
            // placeholder, and ValueToValidate names the property it refers to.
            var metadata = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase)
            {
                { "ObrotroCategory", "ICA\\AdobeFlashDelivery\\HDXMediaStreamForFlash" },
                { "default", "http://domainName.tld/samplePath/error.swf" },
                { "ValueToValidate", "Value" },
                { "ValidationExpression", "!System.Text.RegularExpressions.Regex.IsMatch(#ValueToValidate#, @\"^\\w+:/+\")" },
                { "ValidationMessage", "Resources.MultiMedia.HDXFlashLoadManagementErrorSwf_ValidationMessage" },
                { "RelatedSettings", "HDXFlashLoadManagement" },
                { "sv", "P=XD,7.6,7.23,B;" },
                { "NamePrefix", "MultimediaPolicies" },
                { "Template.Parameter.phase", "$gpfx:Phase.User" },
                { "Template.Parameter.path", "MultimediaPolicies" },
                { "Template.Parameter.name", "HDXFlashLoadManagementErrorSwf" },
                { "Template.EditUI", "Obrotro.GroupPolicy.SettingUIs.EditorViews.SimpleString" },
                { "Template.InternalName", "HDXFlashLoadManagementErrorSwf" }
            };

            return metadata;
        }
    }
}
