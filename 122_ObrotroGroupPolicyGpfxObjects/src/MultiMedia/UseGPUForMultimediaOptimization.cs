/*
 * Models an allow/deny setting whose StateAllowed State is boxed in a private name-keyed
 * dictionary. ReadMetadata describes it, with "default" set to the text "false" and two related
 * settings listed by name.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.Serialization;




namespace Obrotro.GroupPolicy.GpfxObjects.MultiMedia
{
    [Description("ObrotroGpfxSetting"), DataContract]
    public sealed class UseGPUForMultimediaOptimization
    {
        /// <summary>
        /// Holds the boxed State under the key "State".
        /// </summary>
        private readonly Dictionary<string, object> _properties;

        public UseGPUForMultimediaOptimization()
        {
            _properties = new Dictionary<string, object>();
        }


        [Description("SettingParameter"), DataMember]
        public StateAllowed State
        {
            // Throws KeyNotFoundException until State is assigned; the cast succeeds because only
            // StateAllowed values are stored.
            get { return (StateAllowed)_properties["State"]; }
            set { _properties["State"] = value; }
        }

        public void Validate()
        {
                    }

        public static Dictionary<string, string> ReadMetadata()
        {
            // Each call returns a new dictionary using OrdinalIgnoreCase, so entries can be read
            // with any casing of their keys.
            var metadata = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase)
            {
                { "ObrotroCategory", "ICA\\Multimedia" },
                { "default", "false" },
                { "ExternalName", "UseGPUForMultimediaOptimization" },
                { "sv", "P=XD,7.0,*,B;" },
                { "RelatedSettings", "EnableRAVE;AllowMultimediaOptimization" },
                { "NamePrefix", "MultimediaPolicies" },
                { "Template.Parameter.phase", "$gpfx:Phase.User" },
                { "Template.Parameter.path", "MultimediaPolicies" },
                { "Template.Parameter.name", "UseGPUForMultimediaOptimization" },
                { "Template.EditUI", "Obrotro.GroupPolicy.SettingUIs.EditorViews.SimpleAllowDeny" },
                { "Template.InternalName", "UseGPUForMultimediaOptimization" }
            };

            return metadata;
        }
    }
}
