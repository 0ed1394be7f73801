/*
 * Keeps one profile container setting's State in a private dictionary and exposes its fixed
 * description through static ReadMetadata. State has to be set before the getter is used, since
 * the dictionary starts empty.
 */
using System.Collections.Generic;
namespace Obrotro.GroupPolicy.GpfxObjects
{
    [System.ComponentModel.Description("ObrotroGpfxSetting")]
    [System.Runtime.Serialization.DataContract]
    public sealed class EnableVHDDiskCompaction
    {
        /// <summary>
        /// Property bag with "State" as its only key in this class.
        /// </summary>
        private readonly Dictionary<string, object> _properties;
        public EnableVHDDiskCompaction()
        {
            this._properties = new Dictionary<string, object>();
        }
        [System.ComponentModel.Description("SettingParameter")]
        [System.Runtime.Serialization.DataMember]
        public Obrotro.GroupPolicy.GpfxObjects.State State
        {
            get
            {
                // Missing "State" makes the indexer throw KeyNotFoundException instead of
                // returning a default.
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
            // Case-insensitive keys: "Default" and "default" would collide, and Add throws on such
            // a collision.
            Dictionary<string, string> dictionary = new Dictionary<string, string>(System.StringComparer.OrdinalIgnoreCase);
            dictionary.Add("ObrotroCategory", "UserProfileManager\\ProfileContainerSettings");
            dictionary.Add("UI_EnabledDisabled", string.Empty);
            dictionary.Add("default", "false");
            dictionary.Add("sv", "P=XA;P=XD;G=UPM");
            dictionary.Add("Template.Parameter.phase", "$cpt:Phase.Machine");
            dictionary.Add("Template.Parameter.path", "UserProfileManagerHDX");
            // Parameter name "EnableVHDCompact" differs from InternalName
            // "EnableVHDDiskCompaction"; lookups by one will not find the other.
            dictionary.Add("Template.Parameter.name", "EnableVHDCompact");
            dictionary.Add("Template.Parameter.settingName", "EnableVHDCompact");
            dictionary.Add("Template.EditUI", "Obrotro.GroupPolicy.SettingUIs.EditorViews.SimpleAllowDeny");
            dictionary.Add("Template.InternalName", "EnableVHDDiskCompaction");
            return dictionary;
        }
    }
}
