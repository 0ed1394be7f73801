/*
 * Holds an enumeration setting, MigrateWindowsProfilesToUserStore, as a State and a
 * MigrateWindowsProfilesToUserStoreEnum Value in a property bag, with a static metadata table for
 * its editor and template. Value reports the All member until assigned. The metadata spells that
 * default as the enum type name joined to All by an underscore, and its enumerationType entry
 * names the same enum type the property uses.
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
    public sealed class MigrateWindowsProfilesToUserStore_Part
    {
        readonly Dictionary<string,object> _properties;

        public MigrateWindowsProfilesToUserStore_Part()
        {
            _properties = new Dictionary<string,object>();
        }

        [DataMember]
        public Obrotro.GroupPolicy.GpfxObjects.StateDefault State
        {
            // Reading State before it is assigned throws KeyNotFoundException.
            get { return (Obrotro.GroupPolicy.GpfxObjects.StateDefault)_properties["State"]; }
            set { _properties["State"] = value; }
        }

        [Description("SettingParameter")]
        [DataMember]
        public Obrotro.GroupPolicy.GpfxObjects.MigrateWindowsProfilesToUserStoreEnum Value
        {
            get 
            { 
                // A fresh instance returns All. Once Value is set, the boxed enum stored under
                // "Value" is unboxed and returned instead.
                return _properties.ContainsKey("Value")
                    ? (Obrotro.GroupPolicy.GpfxObjects.MigrateWindowsProfilesToUserStoreEnum)_properties["Value"]
                    : Obrotro.GroupPolicy.GpfxObjects.MigrateWindowsProfilesToUserStoreEnum.All;
            }
            set { _properties["Value"] = value; }
        }

        public void Validate()
        {
        }

        public static Dictionary<string,string> ReadMetadata()
        {
            return new Dictionary<string,string>(StringComparer.OrdinalIgnoreCase){{"ObrotroCategory", "UserProfileManager\\ProfileHandling"},{"default", "MigrateWindowsProfilesToUserStoreEnum_All"},{"enumerationType", "MigrateWindowsProfilesToUserStoreEnum"},{"EditUI", "SimpleEnumeration"},{"sv", "P=XA;P=XD;G=UPM"},{"Template.Parameter.phase", "$cpt:Phase.Machine"},{"Template.Parameter.path", "UserProfileManagerHDX"},{"Template.Parameter.name", "MigrateWindowsProfilesToUserStore"},{"Template.Parameter.settingName", "MigrateWindowsProfilesToUserStore"},{"Template.EditUI", "Obrotro.GroupPolicy.SettingUIs.EditorViews.SimpleNumeric"},{"Template.InternalName", "MigrateWindowsProfilesToUserStore_Part"}};
            
        }
    }
}
