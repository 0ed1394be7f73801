/*
 * Model for an enumeration setting with a State and a SecureHDXEnum Value, both kept in a
 * dictionary keyed by property name. Value falls back to SecureHDXEnum.Disabled until it is set,
 * and nothing is validated. ReadMetadata describes the enumeration type, its default and the
 * editors.
 */
namespace Obrotro.GroupPolicy.GpfxObjects.IcaMiscellanea
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Runtime.Serialization;

    [Description("ObrotroGpfxSetting")]
    [DataContract]
    public sealed class SecureHDX 
    {
        private readonly Dictionary<string, object> _properties;

        public SecureHDX()
        {
            _properties = new Dictionary<string, object>();
        }

        [DataMember]
        public StateDefault State
        {
            // Unlike Value, State has no fallback; reading it before it is assigned throws
            // KeyNotFoundException.
            get { return (StateDefault)_properties["State"];}
            set { _properties["State"] = value;}
        }
        
        [Description("SettingParameter")]
        [DataMember]
        public SecureHDXEnum Value
        {
            get { return _properties.ContainsKey("Value") ? (SecureHDXEnum)_properties["Value"] : SecureHDXEnum.Disabled;}
            set { _properties["Value"] = value;}
        }
        public void Validate() 
        {
        }
        /// <summary>
        /// Model metadata.
        /// </summary>
        public static Dictionary<string,string> ReadMetadata()
        {
            // Keys compare case-insensitively. "EditUI" and "Template.EditUI" are separate keys
            // with different editors, and both are returned. The "Disabled" default matches the
            // Value getter's fallback.
            Dictionary<string, string> result =  new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase)
            {
                {"ObrotroCategory","ICA"},
                {"enumerationType","SecureHDXEnum"},
                {"default","Disabled"},
                {"EditUI","SimpleEnumeration"},
                {"sv","P=XD,7.39,*,B;"},
                {"NamePrefix","ICAPolicies"},
                {"Template.Parameter.phase","$gpfx:Phase.Machine"},
                {"Template.Parameter.path","ICAPolicies"},
                {"Template.Parameter.name","SecureHDX"},
                {"Template.EditUI","Obrotro.GroupPolicy.SettingUIs.EditorViews.SimpleNumeric"},
                {"Template.InternalName","SecureHDX"}
            };

            return result;
        }
    }
}
