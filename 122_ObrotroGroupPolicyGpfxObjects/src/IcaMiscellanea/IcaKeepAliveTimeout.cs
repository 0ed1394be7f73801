/*
 * Holds the keep-alive timeout policy setting as a state and an integer value kept in one
 * dictionary keyed by property name. The Value setter enforces the range 1 to 3600 before storing,
 * and the getter returns 60 when nothing has been stored. ReadMetadata repeats the same default
 * and bounds as strings, so both places hold the same numbers.
 */
using Obrotro.GroupPolicy.GpfxObjects.Resources;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.Serialization;

namespace Obrotro.GroupPolicy.GpfxObjects.IcaMiscellanea
{
    [DataContract, Description("ObrotroGpfxSetting")]
    public sealed class IcaKeepAliveTimeout
    {
        private readonly Dictionary<string, object> _properties;

        public IcaKeepAliveTimeout()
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

        [DataMember, Description("SettingParameter")]
        public int Value
        {
            get
            {
                // Example: a new instance reads 60; after Value = 120 it reads 120.
                if (!_properties.ContainsKey("Value"))
                    return 60;
                return (int)_properties["Value"];
            }
            set
            {
                // The bounds are inclusive: 1 and 3600 are stored, while 0 or 3601 throw before
                // the dictionary is touched, leaving any earlier value in place.
                if (value < 1 || value > 3600)
                    throw new InvalidOperationException(Resources.IcaMiscellanea.KeepAliveTimeout_ValidationMessage);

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
            // RelatedSettings names SendICAKeepAlives, the internal name of the keep-alive sending
            // setting. ValidationMessage gives the resource path of the message the setter throws
            // with.
            return new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase) { { @"ObrotroCategory", @"ICA\KeepAlive" }, { @"default", @"60" }, { @"ValidationMin", @"1" }, { @"ValidationMax", @"3600" }, { @"ValidationMessage", @"Resources.IcaMiscellanea.KeepAliveTimeout_ValidationMessage" }, { @"ExternalName", @"IcaKeepAliveTimeout" }, { @"sv", @"P=XA;P=XD,*,*,B;" }, { @"RelatedSettings", @"SendICAKeepAlives" }, { @"NamePrefix", @"ICAPolicies" }, { @"Template.Parameter.phase", @"$gpfx:Phase.Machine" }, { @"Template.Parameter.path", @"ICAPolicies" }, { @"Template.Parameter.name", @"ICAKeepAliveTimeout" }, { @"Template.EditUI", @"Obrotro.GroupPolicy.SettingUIs.EditorViews.SimpleNumeric" }, { @"Template.InternalName", @"ICAKeepAliveTimeout" } };
        }
    }
}
