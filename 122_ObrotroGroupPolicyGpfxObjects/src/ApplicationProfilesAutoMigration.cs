/*
 * Holds one on/off policy setting in a string-keyed property bag and describes it with a static
 * metadata table. State is the only stored value and is marked as the setting parameter.
 * ReadMetadata gives the category, editor view and template names, and callers can read it without
 * creating an instance.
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
    public sealed class ApplicationProfilesAutoMigration
    {
        /// <summary>
        /// Property bag keyed by property name. State is stored under the key "State" as a boxed
        /// value.
        /// </summary>
        readonly Dictionary<string,object> _properties;

        public ApplicationProfilesAutoMigration()
        {
            _properties = new Dictionary<string,object>();
        }

        [Description("SettingParameter")]
        [DataMember]
        public Obrotro.GroupPolicy.GpfxObjects.State State
        {
            // Reads the dictionary indexer directly, so reading State before any assignment throws
            // KeyNotFoundException.
            get { return (Obrotro.GroupPolicy.GpfxObjects.State)_properties["State"]; }
            set { _properties["State"] = value; }
        }

        public void Validate()
        {
        }

        public static Dictionary<string,string> ReadMetadata()
        {
            return new Dictionary<string,string>(StringComparer.OrdinalIgnoreCase){{"ObrotroCategory", "UserProfileManager\\ProfileHandling"},{"UI_EnabledDisabled", @""},{"default", "false"},{"sv", "P=XA;P=XD;G=UPM"},{"Template.Parameter.phase", "$cpt:Phase.Machine"},{"Template.Parameter.path", "UserProfileManagerHDX"},{"Template.Parameter.name", "ApplicationProfilesAutoMigrationEnabled"},{"Template.Parameter.settingName", "ApplicationProfilesAutoMigrationEnabled"},{"Template.EditUI", "Obrotro.GroupPolicy.SettingUIs.EditorViews.SimpleAllowDeny"},{"Template.InternalName", "ApplicationProfilesAutoMigration"}};
            
        }
    }
}
