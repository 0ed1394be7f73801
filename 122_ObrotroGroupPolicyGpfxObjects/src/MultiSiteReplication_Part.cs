/*
 * Models a multi-string policy setting made of a StateDefault and a string collection, both kept
 * in a private dictionary. The constructor stores the caller's collection as Values. Values has no
 * setter, so its contents change only by editing that collection in place.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Runtime.Serialization;

namespace Obrotro.GroupPolicy.GpfxObjects
{
    [Description("ObrotroGpfxSetting")]
    [DataContract]
    public sealed class MultiSiteReplication_Part
    {
        readonly Dictionary<string, object> _properties;
        
        public MultiSiteReplication_Part(Collection<string> initialValues)
        {
            _properties = new Dictionary<string, object>();
            // The reference is stored as given, not copied, so later changes by the caller show
            // through Values. A null argument makes Values return null.
            _properties["Values"] = initialValues;
        }

        [DataMember]
        public StateDefault State
        {
            get { return (StateDefault) _properties["State"]; }
            set { _properties["State"] = value; }
        }

        [Description("SettingParameter")]
        [DataMember]
        public Collection<string> Values
        {
            // The empty fallback is a new collection on each read, so items added to it are not
            // kept. It applies only if the "Values" key is absent.
            get { return !_properties.ContainsKey("Values") ? new Collection<string>() : (Collection<string>) _properties["Values"]; }
        }

        public void Validate()
        {
        }

        public static Dictionary<string, string> ReadMetadata()
        {
            Dictionary<string, string> metadata = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase) {{"ObrotroCategory", @"UserProfileManager\AdvancedSettings"}, {"default", ""}, {"EditUI", @"ToggledMultilineString"}, {"DisabledValue", ""}, {"sv", @"P=XA;P=XD;G=UPM"}, {"Template.Parameter.phase", @"$cpt:Phase.Machine"}, {"Template.Parameter.path", @"UserProfileManagerHDX\MultipleRemoteStoreReplication"}, {"Template.Parameter.name", @"MultipleRemoteStoreReplication"}, {"Template.Parameter.settingName", @"MultiSiteReplication"}, {"Template.EditUI", @"Obrotro.GroupPolicy.SettingUIs.EditorViews.SimpleMultiString"}, {"Template.InternalName", @"MultiSiteReplication_Part"}};
            return metadata;
        }
    }
}
