using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Runtime.Serialization;

namespace Obrotro.GroupPolicy.GpfxObjects.VdaMiscellanea
{
    /// <summary>
    /// Use this policy to allow Obrotro WEM to authenticate with your Obrotro Cloud session.
    /// </summary>
    [Description(@"ObrotroGpfxSetting")]
    [DataContract]
    public sealed class WemCloudConnectorList
    {
        /// <summary>
        /// Holds "Values", set by the constructor, and "State" once it has been assigned.
        /// </summary>
        readonly System.Collections.Generic.Dictionary<string, object> _properties;

        /// <summary>
        /// Use this policy to allow Obrotro WEM to authenticate with your Obrotro Cloud session.
        /// </summary>
        public WemCloudConnectorList(Collection<string> initialValues) 
        {
            // The dictionary must exist before the constructor stores the initial list in it.
            _properties = new System.Collections.Generic.Dictionary<string, object>();
            // The caller's collection is kept by reference. A null argument becomes a null Values.
            _properties["Values"] = initialValues;
        }

        /// <summary>
        /// Use this policy to allow Obrotro WEM to authenticate with your Obrotro Cloud session.
        /// </summary>
        [DataMember]
        public StateDefault State
        {
            // Throws KeyNotFoundException until State has been assigned.
            get { return (StateDefault)_properties["State"]; }
            set { _properties["State"] = value; }
        }
        /// <summary>
        /// Use this policy to allow Obrotro WEM to authenticate with your Obrotro Cloud session.
        /// </summary>
        [Description(@"SettingParameter")]
        [DataMember]
        public Collection<string> Values
        {
            // The empty fallback is never reached after construction, because the constructor
            // always sets "Values". It is a new collection on each call.
            get { if(!_properties.ContainsKey("Values")) return new Collection<string>(){}; return (Collection<string>)_properties["Values"]; }
        }
        /// <summary>
        /// This method is used to validate whether individual property values stored
        /// in this setting are valid.
        /// </summary>
        public void Validate()
        {
        }

        /// <summary>
        /// This method is used to dynamically get the metadata dictionary for this setting.
        /// </summary>
        public static System.Collections.Generic.Dictionary<string, string> ReadMetadata()
        {
            // The default is an empty string, which matches an empty connector list. Validate()
            // does no checking for this setting.
            return new System.Collections.Generic.Dictionary<string, string>(System.StringComparer.OrdinalIgnoreCase) { {@"ObrotroCategory", @"WemConfiguration"}
            , {@"default", @""}
            , {@"EditUI", @"SimpleMultilineString"}
            , {@"sv", @"P=XD"}
            , {@"Template.Parameter.phase", @"$gpfx:Phase.Machine"}
            , {@"Template.Parameter.path", @"Dravenor\Agent Host"}
            , {@"Template.Parameter.name", @"CloudConnectorList"}
            , {@"Template.EditUI", @"Obrotro.GroupPolicy.SettingUIs.EditorViews.SimpleMultiString"}
            , {@"Template.InternalName", @"WemCloudConnectorList"} };
        }
    }
}
