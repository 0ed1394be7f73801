/*
 * Holds an integer policy value plus its State in a private dictionary. The Value setter enforces
 * the same 0 to 100 bounds that ReadMetadata publishes as ValidationMin and ValidationMax. The
 * getter falls back to 17, the same default the metadata lists.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.Serialization;

using Obrotro.GroupPolicy.GpfxObjects.Resources;

namespace Obrotro.GroupPolicy.GpfxObjects.Graphics
{
    [Description("ObrotroGpfxSetting")]
    [DataContract]
    public sealed class WatermarkTransparency
    {
        /// <summary>
        /// Stores assigned values by property name; Value may be absent, while State must be set
        /// before it is read.
        /// </summary>
        readonly Dictionary<string, object> _properties;

        public WatermarkTransparency()
        {
            _properties = new Dictionary<string, object>();
        }

        /// <summary>
        /// State is serialized without the SettingParameter marker; reading it unset throws
        /// KeyNotFoundException.
        /// </summary>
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

        [Description("SettingParameter")]
        [DataMember]
        public int Value
        {
            get
            {
				
				// An unset Value reads as 17, the "default" entry in ReadMetadata; the two must
				// stay equal.
				if (!_properties.ContainsKey("Value"))
				{
                    return 17;
				}
				
				return (int)_properties["Value"];            
            }
            set
            {
                // Bounds are inclusive: 0 and 100 are stored. -1 or 101 throw
                // InvalidOperationException with the localized message and leave any earlier value
                // in place.
                if (value < 0 || value > 100)
				    throw new System.InvalidOperationException(Resources.Graphics.WatermarkTransparencyInvalid_ValidationMessage);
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
            // ValidationMessage holds the resource's name as plain text, not the localized message
            // itself.
            return new Dictionary<string, string>(System.StringComparer.OrdinalIgnoreCase)
            {
				 { "ObrotroCategory", @"ICA\SessionWatermark\WatermarkStyle" },
				 { "default", "17" },
				 { "ValidationMin", "0" },
				 { "ValidationMax", "100" },
				 { "ValidationMessage", "Resources.Graphics.WatermarkTransparencyInvalid_ValidationMessage" },
				 { "sv", "P=XD,7.17,*,B;" },
				 { "RelatedSettings", "EnableSessionWatermark" },
				 { "DependsOn", "EnableSessionWatermark" },
				 { "NamePrefix", "GraphicsPolicies" },
				 { "Template.Parameter.phase", "$cpt:Phase.User" },
				 { "Template.Parameter.path", "GraphicsPolicies" },
				 { "Template.Parameter.name", "WatermarkTransparency" },
				 { "Template.EditUI", "Obrotro.GroupPolicy.SettingUIs.EditorViews.SimpleNumeric" },
				 { "Template.InternalName", "WatermarkTransparency" }
            };
        }
    }
}
