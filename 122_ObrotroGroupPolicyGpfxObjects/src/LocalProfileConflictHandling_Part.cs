/*
 * Holds an enumeration setting, LocalProfileConflictHandling, as a State and a
 * LocalProfileConflictHandlingEnum Value in a property bag, plus a static metadata table for its
 * editor and template. Value defaults to the Use member when unset. The metadata records that
 * default as the enum type name, an underscore and the member name.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.ComponentModel;
using Obrotro.GroupPolicy.GpfxObjects.Resources;

namespace Obrotro.GroupPolicy.GpfxObjects 
{
    [Description("ObrotroGpfxSetting")]
    [DataContract]
    public sealed class LocalProfileConflictHandling_Part
    {
        readonly Dictionary<string,object> _properties;

        public LocalProfileConflictHandling_Part()
        {
            _properties = new Dictionary<string,object>();
        }

        [DataMember]
        public Obrotro.GroupPolicy.GpfxObjects.StateDefault State
        {
            // No fallback is applied, so reading State before assignment throws
            // KeyNotFoundException.
            get { return (Obrotro.GroupPolicy.GpfxObjects.StateDefault)_properties["State"]; }
            set { _properties["State"] = value; }
        }

        [Description("SettingParameter")]
        [DataMember]
        public Obrotro.GroupPolicy.GpfxObjects.LocalProfileConflictHandlingEnum Value
        {
            get 
            { 
                // Returns Use until Value is first assigned. After that, the boxed enum stored
                // under "Value" is unboxed back to LocalProfileConflictHandlingEnum.
                return _properties.ContainsKey("Value")
                    ? (Obrotro.GroupPolicy.GpfxObjects.LocalProfileConflictHandlingEnum)_properties["Value"]
                    : Obrotro.GroupPolicy.GpfxObjects.LocalProfileConflictHandlingEnum.Use;
            }
            set { _properties["Value"] = value; }
        }

        public void Validate()
        {
        }

        public static Dictionary<string,string> ReadMetadata()
        {
            // The enumerationType entry names the same enum type that Value uses.
            return new Dictionary<string,string>(StringComparer.OrdinalIgnoreCase){{"ObrotroCategory", "UserProfileManager\\ProfileHandling"},{"default", "LocalProfileConflictHandlingEnum_Use"},{"enumerationType", "LocalProfileConflictHandlingEnum"},{"EditUI", "SimpleEnumeration"},{"sv", "P=XA;P=XD;G=UPM"},{"Template.Parameter.phase", "$cpt:Phase.Machine"},{"Template.Parameter.path", "UserProfileManagerHDX"},{"Template.Parameter.name", "LocalProfileConflictHandling"},{"Template.Parameter.settingName", "LocalProfileConflictHandling"},{"Template.EditUI", "Obrotro.GroupPolicy.SettingUIs.EditorViews.SimpleNumeric"},{"Template.InternalName", "LocalProfileConflictHandling_Part"}};
            
        }
    }
}
