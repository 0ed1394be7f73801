/*
 * Holds an HTTP send timeout printing policy setting, shaped like the connect timeout setting: a
 * state and an integer value in a dictionary keyed by property name. The setter rejects values
 * outside 0 to 60 with its own message resource, and the getter falls back to 10. ReadMetadata
 * states the same default and bounds as strings.
 */
namespace Obrotro.GroupPolicy.GpfxObjects.Printing
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Runtime.Serialization;
    using Obrotro.GroupPolicy.GpfxObjects.Resources;

    [DataContract, Description("ObrotroGpfxSetting")]
    public sealed class UpcHttpSendTimeout
    {
        /// <summary>
        /// The readonly dictionary declared at the bottom of the class must be created here,
        /// because every property reads or writes it.
        /// </summary>
        public UpcHttpSendTimeout()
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
        public int Value
        {
            get
            {
                // Only a missing key yields 10; a stored 0 is returned as 0.
                if (!_properties.ContainsKey("Value"))
                    return 10;
                return (int)_properties["Value"];
            }
            set
            {
                // Example: 45 is stored; 75 throws InvalidOperationException and leaves the
                // dictionary unchanged.
                if (value < 0 || value > 60)
                    throw new InvalidOperationException(Printing.UpcHttpSendTimeout_Invalid);                
                
                _properties["Value"] = value;
            }
        }
        
        public void Validate()
        {
        }
        
        public static void Validate(int inputValue)
        {
        }
        
        public static Dictionary<string, string> ReadMetadata()
        {
            // RelatedSettings lists three names separated by semicolons, the same three as the
            // connect timeout setting.
            return new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase) { { @"ObrotroCategory", @"ICA\Printing\UniversalPrintServer" }, { @"default", @"10" }, { @"ValidationMin", @"0" }, { @"ValidationMax", @"60" }, { @"ValidationMessage", @"Resources.Printing.UpcHttpSendTimeout_Invalid" }, { @"sv", @"P=XD,7.24,*,B;" }, { @"RelatedSettings", @"UpsEnable;UpsHttpPort;UpcSslHttpsPort" }, { @"NamePrefix", @"PrintingPolicies" }, { @"Template.Parameter.phase", @"$cpt:Phase.Machine" }, { @"Template.Parameter.path", @"PrintingPolicies" }, { @"Template.Parameter.name", @"UpcHttpSendTimeout" }, { @"Template.EditUI", @"Obrotro.GroupPolicy.SettingUIs.EditorViews.SimpleNumeric" }, { @"Template.InternalName", @"UpcHttpSendTimeout" } };
        }
        
        private readonly Dictionary<string, object> _properties;
    }
}
