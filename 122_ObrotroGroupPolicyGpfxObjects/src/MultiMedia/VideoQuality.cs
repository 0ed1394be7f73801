/*
 * Models an enumeration setting pairing a StateDefault State with a TranscodingVideoQualityOption
 * Value in one private name-keyed dictionary. Value reads as Unconfigured until assigned, matching
 * the metadata default. ReadMetadata lists the enumeration type name together with two related
 * settings.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.Serialization;




namespace Obrotro.GroupPolicy.GpfxObjects.MultiMedia
{
    [Description("ObrotroGpfxSetting"), DataContract]
    public sealed class VideoQuality
    {
        /// <summary>
        /// Starts empty; the keys "State" and "Value" appear only when their setters run.
        /// </summary>
        private readonly Dictionary<string, object> _properties;

        public VideoQuality()
        {
            _properties = new Dictionary<string, object>();
        }

        /// <summary>
        /// The State property
        /// </summary>
        [DataMember]
        public StateDefault State
        {
            // Reading State before it is set throws KeyNotFoundException.
            get { return (StateDefault) _properties["State"]; }
            set { _properties["State"] = value; }
        }


        [Description("SettingParameter"), DataMember]
        public TranscodingVideoQualityOption Value
        {
            get
            {
                // Unconfigured is returned without being stored when Value was never assigned.
                if (!(_properties.ContainsKey("Value")))
                  {  return TranscodingVideoQualityOption.Unconfigured; }
                return (TranscodingVideoQualityOption)_properties["Value"];
            }

            set
            {
                // No check is made; the value is stored boxed under "Value".
                _properties["Value"] = value;
            }
        }

        public void Validate()
        {
                    }

        public static Dictionary<string, string> ReadMetadata()
        {
            // Built fresh per call and compared with OrdinalIgnoreCase, so the caller may change
            // the result and look keys up in any case.
            var metadata = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase)
            {
                { "ObrotroCategory", "ICA\\Multimedia" },
                { "default", "Unconfigured" },
                { "enumerationType", "EnumTranscodingVideoQuality" },
                { "EditUI", "SimpleEnumeration" },
                { "ExternalName", "VideoQuality" },
                { "sv", "P=XD,7.0,*,B;" },
                { "RelatedSettings", "EnableRAVE;AllowMultimediaOptimization" },
                { "NamePrefix", "MultimediaPolicies" },
                { "Template.Parameter.phase", "$gpfx:Phase.User" },
                { "Template.Parameter.path", "MultimediaPolicies" },
                { "Template.Parameter.name", "VideoQuality" },
                { "Template.EditUI", "Obrotro.GroupPolicy.SettingUIs.EditorViews.SimpleNumeric" },
                { "Template.InternalName", "VideoQuality" }
            };

            return metadata;
        }
    }
}
