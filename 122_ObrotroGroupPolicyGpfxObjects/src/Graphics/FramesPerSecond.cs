/*
 * Holds a frames-per-second policy setting, with its enabled/default state, in a private
 * dictionary keyed "State" and "Value". The Value setter range-checks input before storing it, and
 * the getter supplies 30 when nothing is stored. ReadMetadata describes the same default and
 * bounds, so the checks here and the metadata must stay in step.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.Serialization;
using Obrotro.Diagnostics.Tracing;

namespace Obrotro.GroupPolicy.GpfxObjects.Graphics
{
    /// <summary>
    /// Specify the maximum number of frames per second for the display of virtual desktop with multiple monitors.
    /// </summary>
    [Description("ObrotroGpfxSetting")]
    [DataContract]
    public sealed class FramesPerSecond
    {
        private readonly Dictionary<string, object> _properties;

        public FramesPerSecond()
        {
            _properties = new Dictionary<string, object>();
        }

        [DataMember]
        public StateDefault State
        {
            // Reading State before any assignment throws KeyNotFoundException, because this getter
            // has no fallback.
            get { return (StateDefault)_properties["State"]; }
            set { _properties["State"] = value; }
        }

        /// <summary>
        /// Specify the maximum number of frames per second for the display of virtual desktop with multiple monitors
        /// </summary>
        [Description("SettingParameter")]
        [DataMember]
        public int Value
        {
            get
            {
                if (!_properties.ContainsKey("Value"))
                {
                    // Returned without being stored, so the key stays absent until the setter
                    // runs. The value matches the metadata's "default" of 30.
                    return 30;
                }
                return (int)_properties["Value"];
            }
            set
            {
                // Accepts 0 through 60 inclusive, the same bounds as ValidationMin and
                // ValidationMax in the metadata. A value of 61 or -1 throws before the dictionary
                // is touched, so the previous value survives.
                if (value < 0 || value > 60)
                {
                    throw new InvalidOperationException(Resources.Graphics.FramesPerSecond_ValidationMessage);
                }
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
            // Unlike the other Graphics setting classes beside it, this one also carries a
            // Template.Parameter.settingName entry. Keys compare case-insensitively, and each call
            // builds a new dictionary.
            return new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase) { { "ObrotroCategory", "ICA\\VisualDisplay" }, { "LegacyName0", "ICA\\Graphics\\FramesPerSecond" }, { "default", "30" }, { "ValidationMin", "0" }, { "ValidationMax", "60" }, { "ValidationMessage", "Resources.Graphics.FramesPerSecond_ValidationMessage" }, { "sv", "P=XA;P=XD,*,*,B;" }, { "NamePrefix", "GraphicsPolicies" }, { "Template.Parameter.phase", "$cpt:Phase.User" }, { "Template.Parameter.path", "GraphicsPolicies" }, { "Template.Parameter.name", "FramesPerSecond" }, { "Template.Parameter.settingName", "FramesPerSecond" }, { "Template.EditUI", "Obrotro.GroupPolicy.SettingUIs.EditorViews.SimpleNumeric" }, { "Template.InternalName", "FramesPerSecond" } };
        }
    }
}
