/*
 * Holds a numeric setting, a StateDefault and an int Value boxed in a private dictionary under
 * "State" and "Value". The 60000 fallback and 10000 floor in Value match the text entries
 * "default" and "ValidationMin" in ReadMetadata; nothing in the code links them, so both must be
 * changed together.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.Serialization;
using Obrotro.GroupPolicy.GpfxObjects.Resources;

namespace Obrotro.GroupPolicy.GpfxObjects.VirtualChannel
{
    [Description("ObrotroGpfxSetting")]
    [DataContract]
    public sealed class ApplicationLaunchWaitTimeout
    {

        public ApplicationLaunchWaitTimeout()
        {
            // Starts empty: State must be set before it is read, while Value has a fallback.
            _properties = new Dictionary<string, object>();
        }

        [DataMember]
        public StateDefault State
        {
            get { return (StateDefault)_properties["State"]; }
            set { _properties["State"] = value; }
        }

        [Description("SettingParameter")]
        [DataMember]
        public int Value
        {
            // The fallback is not stored, so after reading 60000 the dictionary still has no
            // "Value" key.
            get { return _properties.ContainsKey("Value") ? (int)_properties["Value"] : 60000; }
            set 
            { 
                // The check runs before the store, so setting 9999 throws and keeps the earlier
                // value, while 10000 is accepted; no upper bound is checked.
                if (value < 10000) { throw new InvalidOperationException(Resources.VirtualChannel.ApplicationLaunchWaitTimeout_ValidationMessage); }
                _properties["Value"] = value; 
            }
        }

        public void Validate()
        {
        }

        public static void Validate(int inputValue)
        {
        }

        private readonly Dictionary<string, object> _properties;

        // returns metadata associated with this setting as a dictionary
        public static Dictionary<string, string> ReadMetadata()
        {
            // ValidationMessage holds the resource member's name as text, not the message itself;
            // Template.Parameter.name carries a suffix that the class name and InternalName lack.
            return new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase) {
                { "ObrotroCategory", @"ICA" },
                { "default", @"60000" },
                { "ValidationMin", "10000" },
                { "ValidationMessage", @"Resources.VirtualChannel.ApplicationLaunchWaitTimeout_ValidationMessage" },
                { "sv", @"P=XD,7.14,*,B;" },
                { "NamePrefix", @"VCPolicies" },
                { "Template.Parameter.phase", @"$gpfx:Phase.Machine" },
                { "Template.Parameter.path", @"VCPolicies" },
                { "Template.Parameter.name", @"ApplicationLaunchWaitTimeoutMS" },
                { "Template.EditUI", @"Obrotro.GroupPolicy.SettingUIs.EditorViews.SimpleNumeric" },
                { "Template.InternalName", @"ApplicationLaunchWaitTimeout" },
            };
        }
    }
}
