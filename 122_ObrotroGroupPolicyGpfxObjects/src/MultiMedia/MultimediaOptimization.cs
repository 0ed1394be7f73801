/*
 * Models an allow/deny setting whose only parameter is a StateAllowed State, kept boxed in a
 * private dictionary keyed by property name. A static ReadMetadata table supplies its category,
 * default and template strings.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.Serialization;




namespace Obrotro.GroupPolicy.GpfxObjects.MultiMedia
{
    [Description("ObrotroGpfxSetting"), DataContract]
    public sealed class MultimediaOptimization
    {
        /// <summary>
        /// Empty until State is assigned.
        /// </summary>
        private readonly Dictionary<string, object> _properties;

        public MultimediaOptimization()
        {
            _properties = new Dictionary<string, object>();
        }


        [Description("SettingParameter"), DataMember]
        public StateAllowed State
        {
            // The cast requires a stored StateAllowed, which the setter guarantees; reading before
            // any set throws KeyNotFoundException.
            get { return (StateAllowed)_properties["State"]; }
            set { _properties["State"] = value; }
        }

        public void Validate()
        {
                    }

        public static Dictionary<string, string> ReadMetadata()
        {
            // A separate OrdinalIgnoreCase dictionary is built per call; RelatedSettings names one
            // other setting here.
            var metadata = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase)
            {
                { "ObrotroCategory", "ICA\\Multimedia" },
                { "default", "true" },
                { "ExternalName", "MultimediaOptimization" },
                { "sv", "P=XD,7.0,*,B;" },
                { "RelatedSettings", "EnableRAVE" },
                { "NamePrefix", "MultimediaPolicies" },
                { "Template.Parameter.phase", "$gpfx:Phase.User" },
                { "Template.Parameter.path", "MultimediaPolicies" },
                { "Template.Parameter.name", "AllowMultimediaOptimization" },
                { "Template.EditUI", "Obrotro.GroupPolicy.SettingUIs.EditorViews.SimpleAllowDeny" },
                { "Template.InternalName", "AllowMultimediaOptimization" }
            };

            return metadata;
        }
    }
}
