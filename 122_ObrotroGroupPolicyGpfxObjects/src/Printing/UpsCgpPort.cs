/*
 * Describes a port setting kept as text: a State plus a string Value in a private property bag,
 * where every stored value must pass Validators.IsPortStringValid. Three paths use that check: the
 * Value setter, the instance Validate, which checks only when State is Enabled, and the static
 * Validate for a raw input string. Value reads as "7229" until set. State must be assigned before
 * State or the instance Validate is used.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.Serialization;
using Obrotro.GroupPolicy.GpfxObjects.Resources;


namespace Obrotro.GroupPolicy.GpfxObjects.Printing
{

    [DataContract,
    Description("ObrotroGpfxSetting")]
    public sealed class UpsCgpPort
    {
        /// <summary>
        /// Holds "State" and the string "Value" by name; each key is added by its setter.
        /// </summary>
        private readonly Dictionary<string, object> _properties;

        public UpsCgpPort()
        {
           _properties = new Dictionary<string, object>();
        }

        [DataMember]
        public StateDefault State
        {
            get
            {
                // Throws KeyNotFoundException when State has not been set.
                return (StateDefault) _properties["State"];
            }
            set
            {
                _properties["State"] = value;
            }
        }

        [DataMember, Description("SettingParameter")]
        public string Value
        {
            get
            {
                // An unset Value reports "7229" without storing it, matching the metadata default.
                if (!_properties.ContainsKey("Value")) {
                    return "7229";
                }
                return (string) _properties["Value"];
            }
            set
            {
                // A string failing the check throws before it is stored, so the earlier value
                // remains.
                if (!Validators.IsPortStringValid(value)) {
                    throw new InvalidOperationException(Resources.Printing.UpsCGPPort_Invalid);
                }
                _properties["Value"] = value;
            }
        }

        public void Validate()
        {
            // Any State other than Enabled skips the port check. When State is Enabled and Value
            // is unset, the fallback "7229" is what gets checked. Reading State here throws
            // KeyNotFoundException if it was never set.
            if (this.State == StateDefault.Enabled && !Validators.IsPortStringValid(Value))
            {
                throw new InvalidOperationException(Resources.Printing.UpsCGPPort_Invalid);
            }
        }
        public static void Validate(string inputValue)
        {
            // Checks a caller-supplied string without any instance, so no State is needed.
            if (!Validators.IsPortStringValid(inputValue))
            {
                // Looks up the message by its resource name, which is the same resource that the
                // setter and the instance Validate use.
                throw new InvalidOperationException(Resources.Printing.ResourceManager.GetString("UpsCGPPort_Invalid"));
            }
        }

        // Returns default Metadata values for a fresh GpfxObjects.
        public static Dictionary<String, String> ReadMetadata()
        {
            // ValidationExpression holds the setter's check as text, with #ValueToValidate# where
            // ValueToValidate names the property, Value. The default is the string "7229".
            return new Dictionary<String, String>(StringComparer.OrdinalIgnoreCase)
            {
                { "ObrotroCategory", @"ICA\Printing\UniversalPrintServer" },
                { "default", "7229" },
                { "EditUI", "SimpleString" },
                { "ValueToValidate", "Value" },
                { "ValidationExpression", "!Validators.IsPortStringValid(#ValueToValidate#)" },
                { "ValidationMessage", "Resources.Printing.UpsCGPPort_Invalid" },
                { "sv", "P=XD,7.24,*,B;" },
                { "RelatedSettings", "UpsEnable;UpsHttpPort" },
                { "NamePrefix", "PrintingPolicies" },
                { "Template.Parameter.phase", "$cpt:Phase.Machine" },
                { "Template.Parameter.path", "PrintingPolicies" },
                { "Template.Parameter.name", "UpsCgpPort" },
                { "Template.EditUI", "Obrotro.GroupPolicy.SettingUIs.EditorViews.SimpleString" },
                { "Template.InternalName", "UpsCgpPort" },
            }; // do not remove final semicolon
        }
    }
}
