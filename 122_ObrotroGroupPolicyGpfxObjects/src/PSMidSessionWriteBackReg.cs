/*
 * Holds the PSMidSessionWriteBackReg enabled/disabled setting. Its State, the setting parameter,
 * is kept in a per-instance dictionary. A static metadata table supplies its BasicSettings
 * category, allow/deny editor view and template parameter names.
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
    public sealed class PSMidSessionWriteBackReg
    {
        /// <summary>
        /// Dictionary keyed by property name; only the key "State" is ever written, by the State
        /// setter.
        /// </summary>
        readonly Dictionary<string,object> _properties;

        public PSMidSessionWriteBackReg()
        {
            _properties = new Dictionary<string,object>();
        }

        [Description("SettingParameter")]
        [DataMember]
        public Obrotro.GroupPolicy.GpfxObjects.State State
        {
            // There is no ContainsKey check, so reading State before it is set throws
            // KeyNotFoundException.
            get { return (Obrotro.GroupPolicy.GpfxObjects.State)_properties["State"]; }
            set { _properties["State"] = value; }
        }

        public void Validate()
        {
        }

        public static Dictionary<string,string> ReadMetadata()
        {
            return new Dictionary<string,string>(StringComparer.OrdinalIgnoreCase){{"ObrotroCategory", "UserProfileManager\\BasicSettings"},{"UI_EnabledDisabled", @""},{"default", "false"},{"sv", "P=XA;P=XD;G=UPM"},{"Template.Parameter.phase", "$cpt:Phase.Machine"},{"Template.Parameter.path", "UserProfileManagerHDX"},{"Template.Parameter.name", "PSMidSessionWriteBackReg"},{"Template.Parameter.settingName", "PSMidSessionWriteBackReg"},{"Template.EditUI", "Obrotro.GroupPolicy.SettingUIs.EditorViews.SimpleAllowDeny"},{"Template.InternalName", "PSMidSessionWriteBackReg"}};
            
        }
    }
}
