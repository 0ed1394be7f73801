/*
 * Keeps the State of one profile container setting in a private dictionary and publishes a fixed
 * description of that setting through the static ReadMetadata. The State getter depends on the
 * setter having run first, since nothing seeds the dictionary.
 */
using System.Collections.Generic;
namespace Obrotro.GroupPolicy.GpfxObjects
{
    [System.ComponentModel.Description("ObrotroGpfxSetting")]
    [System.Runtime.Serialization.DataContract]
    public sealed class DisableConcurrentAccessToProfileContainer
    {
        /// <summary>
        /// Per-instance property store, empty after construction; only the State accessors use it.
        /// </summary>
        private readonly Dictionary<string, object> _properties;
        public DisableConcurrentAccessToProfileContainer()
        {
            this._properties = new Dictionary<string, object>();
        }
        [System.ComponentModel.Description("SettingParameter")]
        [System.Runtime.Serialization.DataMember]
        public Obrotro.GroupPolicy.GpfxObjects.State State
        {
            get
            {
                // The indexer throws KeyNotFoundException when "State" is absent, so a freshly
                // constructed object cannot be read until State is assigned.
                return (Obrotro.GroupPolicy.GpfxObjects.State)this._properties["State"];
            }
            set
            {
                this._properties["State"] = value;
            }
        }
        public void Validate()
        {
        }
        public static System.Collections.Generic.Dictionary<string, string> ReadMetadata()
        {
            // OrdinalIgnoreCase makes key lookups ignore letter case. Adding a key that matches an
            // existing one in any casing throws ArgumentException.
            Dictionary<string, string> dictionary = new Dictionary<string, string>(System.StringComparer.OrdinalIgnoreCase);
            dictionary.Add("ObrotroCategory", "UserProfileManager\\ProfileContainerSettings");
            dictionary.Add("UI_EnabledDisabled", string.Empty);
            dictionary.Add("default", "false");
            dictionary.Add("sv", "P=XA;P=XD;G=UPM");
            dictionary.Add("Template.Parameter.phase", "$cpt:Phase.Machine");
            dictionary.Add("Template.Parameter.path", "UserProfileManagerHDX");
            // name, settingName and InternalName all carry the same string in this class, each
            // written by its own Add call.
            dictionary.Add("Template.Parameter.name", "DisableConcurrentAccessToProfileContainer");
            dictionary.Add("Template.Parameter.settingName", "DisableConcurrentAccessToProfileContainer");
            dictionary.Add("Template.EditUI", "Obrotro.GroupPolicy.SettingUIs.EditorViews.SimpleAllowDeny");
            dictionary.Add("Template.InternalName", "DisableConcurrentAccessToProfileContainer");
            return dictionary;
        }
    }
}
