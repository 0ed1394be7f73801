/*
 * Holds one toggle policy setting. Its State is stored in a private dictionary under "State", and
 * a static method returns a newly built, case-insensitive metadata table for it, with "false" as
 * the default entry.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.Serialization;

namespace Obrotro.GroupPolicy.GpfxObjects
{
    [Description("ObrotroGpfxSetting")]
    [DataContract]
    public sealed class FSLogixProfileContainerSupport
    {
        /// <summary>
        /// Created empty by the constructor; entries appear only when the State setter runs.
        /// </summary>
        readonly Dictionary<string, object> _properties;
        
        public FSLogixProfileContainerSupport()
        {
            _properties = new Dictionary<string, object>();
        }

        [Description("SettingParameter")]
        [DataMember]
        public State State
        {
            // Reading before that first write makes the dictionary indexer throw
            // KeyNotFoundException.
            get { return (State) _properties["State"]; }
            set { _properties["State"] = value; }
        }

        public void Validate()
        {
        }

        public static Dictionary<string, string> ReadMetadata()
        {
            // Each call returns its own dictionary, so callers may modify it freely.
            Dictionary<string, string> metadata = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase) {{"ObrotroCategory", @"UserProfileManager\AdvancedSettings"}, {"UI_EnabledDisabled", string.Empty}, {"default", "false"}, {"sv", @"P=XA;P=XD;G=UPM"}, {"Template.Parameter.phase", @"$cpt:Phase.Machine"}, {"Template.Parameter.path", @"UserProfileManagerHDX"}, {"Template.Parameter.name", @"FSLogixProfileContainerSupport"}, {"Template.Parameter.settingName", @"FSLogixProfileContainerSupport"}, {"Template.EditUI", @"Obrotro.GroupPolicy.SettingUIs.EditorViews.SimpleAllowDeny"}, {"Template.InternalName", @"FSLogixProfileContainerSupport"}};
            return metadata;
        }
    }
}
