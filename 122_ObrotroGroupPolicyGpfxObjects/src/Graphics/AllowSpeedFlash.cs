/*
 * Holds one graphics policy setting as two entries in a private dictionary: an enabled/default
 * state and a Flash optimization choice. The properties read and write that dictionary under the
 * keys "State" and "Value". The static ReadMetadata hands other code a description of the setting.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.Serialization;
using Obrotro.Diagnostics.Tracing;

namespace Obrotro.GroupPolicy.GpfxObjects.Graphics
{
    /// <summary>
    /// Specify the optimization policy for Adobe Flash content. 
    /// </summary>
    [Description("ObrotroGpfxSetting")]
    [DataContract]
    public sealed class AllowSpeedFlash
    {
        /// <summary>
        /// Backs both properties. A key exists only after its setter has run, which is how the
        /// Value getter tells an unset value from a stored one.
        /// </summary>
        private readonly Dictionary<string, object> _properties;

        public AllowSpeedFlash()
        {
            _properties = new Dictionary<string, object>();
        }

        [DataMember]
        public StateDefault State
        {
            // There is no fallback here. Reading State before assigning it throws
            // KeyNotFoundException, and the unboxing cast needs the stored object to be a
            // StateDefault.
            get { return (StateDefault)_properties["State"]; }
            set { _properties["State"] = value; }
        }

        /// <summary>
        /// Specify the optimization policy for Adobe Flash content
        /// </summary>
        [Description("SettingParameter")]
        [DataMember]
        public FlashOptimization Value
        {
            get
            {
                if (!_properties.ContainsKey("Value"))
                {
                    return FlashOptimization.RestrictedBandwidth;
                }
                return (FlashOptimization)_properties["Value"];
            }
            set { _properties["Value"] = value; }
        }

        public void Validate()
        {
        }

        public static Dictionary<string, string> ReadMetadata()
        {
            // Builds a new case-insensitive dictionary on each call, so looking up "DEFAULT" finds
            // the "default" entry, and one caller's edits never reach another.
            return new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase) { { "ObrotroCategory", "ICA\\AdobeFlashDelivery\\HDXMultimediaForFlash" }, { "LegacyName0", "ICA\\Multimedia\\HDXMultimediaForFlash\\AllowSpeedFlash" }, { "enumerationType", "EnumSpeedFlash" }, { "EditUI", "SimpleEnumeration" }, { "default", "SPEEDFLASH_LOWBW" }, { "sv", "P=XA" }, { "NamePrefix", "GraphicsPolicies" }, { "Template.Parameter.phase", "$cpt:Phase.User" }, { "Template.Parameter.path", "GraphicsPolicies" }, { "Template.Parameter.name", "AllowSpeedFlash" }, { "Template.EditUI", "Obrotro.GroupPolicy.SettingUIs.EditorViews.SimpleNumeric" }, { "Template.InternalName", "AllowSpeedFlash" } };
        }
    }
}
