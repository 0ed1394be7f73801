/*
 * Holds one printing group policy setting: a State and a comma-separated key=value string, both
 * kept in a property dictionary. The Value setter and both Validate methods run the same
 * Validators.IsUpdCompressionDefaultsValid check. On failure they throw InvalidOperationException
 * with the same resource message. Until Value is assigned, its getter supplies a built-in default,
 * and ReadMetadata describes the setting and its validation rule as text.
 */
using Obrotro.GroupPolicy.GpfxObjects.Contracts;
using System.ComponentModel;
using System.Runtime.Serialization;
using System;
using System.Collections.Generic;
using System.Text;

namespace Obrotro.GroupPolicy.GpfxObjects.Printing
{
    [Description("ObrotroGpfxSetting")]
    [DataContract]
    public sealed class UPDCompressionDefaults
    {
        private readonly Dictionary<string, object> _properties;

        /// <summary>
        /// The argument is ignored; the result is always the resource string.
        /// </summary>
        public static string FormatValue(string a)
        {
            return Resources.Printing.UPDCompressionDefaults_DefaultValue;
        }

        public UPDCompressionDefaults()
        {
            // Starts empty, so State must be set before it is read, while Value falls back to its
            // default.
            _properties = new Dictionary<string, object>();
        }

        [DataMember]
        public StateDefault State {
            get { return (StateDefault) _properties["State"]; }
            set { _properties["State"] = value; }
        }

        [Description("SettingParameter")]
        [DataMember]
        public string Value {
            get
            {
                // This default is returned without being stored and matches the "default" metadata
                // entry.
                if (!_properties.ContainsKey("Value"))
                {
                    return "ImageCompression=StandardQuality,HeavyweightCompression=False,ImageCaching=True,FontCaching=True," +
                        "AllowNonAdminsToModify=False";
                }
                return (string) _properties["Value"];
            }

            set
            {
                // Checking before storing means a rejected value leaves the previous Value in
                // place.
                if (!Validators.IsUpdCompressionDefaultsValid(value))
                {
                    throw new InvalidOperationException(Obrotro.GroupPolicy.GpfxObjects.Resources.Printing.UPDCompressionDefaults_ValidationMessage);
                }
                _properties["Value"] = value;
            }
        }

        public void Validate()
        {
            // Because && short-circuits, Value is checked only when State is Enabled, so any other
            // state passes whatever Value holds. Reading State still throws if it was never set.
            if (State == StateDefault.Enabled && !Validators.IsUpdCompressionDefaultsValid(Value))
                throw new InvalidOperationException(Obrotro.GroupPolicy.GpfxObjects.Resources.Printing.UPDCompressionDefaults_ValidationMessage);
        }

        public static void Validate(string inputValue)
        {
            // Looks up the message by its resource name through ResourceManager, the same resource
            // the instance checks use through the typed property.
            if (!Validators.IsUpdCompressionDefaultsValid(inputValue))
                throw new InvalidOperationException(Obrotro.GroupPolicy.GpfxObjects.Resources.Printing.ResourceManager.GetString("UPDCompressionDefaults_ValidationMessage"));
        }

        public static Dictionary<string, string> ReadMetadata()
        {
            // ValueToValidate names the Value property. ValidationExpression holds, as text, the
            // same negated validator call, with #ValueToValidate# in place of the argument, so it
            // reads true when validation fails.
            return new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase)
            {
                { "ObrotroCategory", "ICA\\Printing\\UniversalPrinting" },
                { "default", "ImageCompression=StandardQuality,HeavyweightCompression=False,ImageCaching=True,FontCaching=True,AllowNonAdminsToModify=False" },
                { "EditUI", "OptimizationDefaults" },
                { "RelatedSettings", "ImageCompressionLimit" },
                { "sv", "P=XD,7.24,*,B;" },
                { "NamePrefix", "PrintingPolicies" },
                { "ValueToValidate", "Value" },
                { "ValidationExpression", "!Validators.IsUpdCompressionDefaultsValid(#ValueToValidate#)" },
                { "ValidationMessage", "Resources.Printing.UPDCompressionDefaults_ValidationMessage" },
                { "HideValueHint", "" },
                { "Template.Parameter.phase", "$cpt:Phase.User".ToString() },
                { "Template.Parameter.path", "PrintingPolicies".ToString() },
                { "Template.Parameter.name", "UPDCompressionDefaults".ToString() },
                { "Template.EditUI", "Obrotro.GroupPolicy.SettingUIs.EditorViews.SimpleString".ToString() },
                { "Template.InternalName", "UPDCompressionDefaults".ToString() }
            };
        }
    }
}
