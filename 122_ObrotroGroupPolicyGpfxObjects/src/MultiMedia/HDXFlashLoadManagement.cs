/*
 * Models a policy setting that pairs a State with a value from EnumHDXFlashLoadManagement, both
 * stored by property name in a private dictionary. ReadMetadata returns the setting's descriptive
 * strings. Its "default" of "Unconfigured" matches the member the Value getter returns when
 * nothing is stored, and its "enumerationType" names the same enum type that the property uses.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.ComponentModel;
using Obrotro.GroupPolicy.GpfxObjects.Resources;

namespace Obrotro.GroupPolicy.GpfxObjects.MultiMedia
{
    [Description("ObrotroGpfxSetting")]
    [DataContract]
    public sealed class HDXFlashLoadManagement
    {
        /// <summary>
        /// Holds only the properties that have been assigned, as boxed values keyed by name.
        /// </summary>
        private readonly Dictionary<string, object> _properties;

        public HDXFlashLoadManagement() { _properties = new Dictionary<string, object>(); }

        [DataMember]
        public StateDefault State
        {
            // Throws KeyNotFoundException if State is read before it is set.
            get { return (StateDefault)_properties["State"]; }
            set { _properties["State"] = value; }
        }

        [Description("SettingParameter")]
        [DataMember]
        public EnumHDXFlashLoadManagement Value
        {
            get
            {
                // An absent Value reads as Unconfigured. The fallback is not written back, so
                // ContainsKey stays false until the setter runs.
                if (!_properties.ContainsKey("Value"))
                    return EnumHDXFlashLoadManagement.Unconfigured;
                else
                    return (EnumHDXFlashLoadManagement)_properties["Value"];
            }
            set { _properties["Value"] = value; }
        }

        public void Validate()
        {
        }

        public static Dictionary<string, string> ReadMetadata()
        {
            // A new dictionary is built on each call with an ordinal, case-insensitive comparer,
            // so every caller gets its own copy.
            var __localMetadata = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            __localMetadata["ObrotroCategory"] = "ICA\\AdobeFlashDelivery\\HDXMediaStreamForFlash";
            __localMetadata["default"] = "Unconfigured";
            __localMetadata["enumerationType"] = "EnumHDXFlashLoadManagement";
            __localMetadata["EditUI"] = "SimpleEnumeration";
            __localMetadata["sv"] = "P=XD,7.6,7.23,B;";
            __localMetadata["RelatedSettings"] = "HDXFlashLoadManagementErrorSwf";
            __localMetadata["NamePrefix"] = "MultimediaPolicies";
            __localMetadata["Template.Parameter.phase"] = "$gpfx:Phase.User";
            __localMetadata["Template.Parameter.path"] = "MultimediaPolicies";
            __localMetadata["Template.Parameter.name"] = "HDXFlashLoadManagement";
            __localMetadata["Template.EditUI"] = "Obrotro.GroupPolicy.SettingUIs.EditorViews.SimpleNumeric";
            __localMetadata["Template.InternalName"] = "HDXFlashLoadManagement";

            return __localMetadata;
        }
    }
}
