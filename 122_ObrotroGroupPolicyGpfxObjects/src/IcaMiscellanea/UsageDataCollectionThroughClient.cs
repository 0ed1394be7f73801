/*
 * Model for an allow/deny setting that has only a State, kept in a dictionary keyed by property
 * name. Validate performs no checks. ReadMetadata returns a case-insensitive map whose default is
 * "true", along with the allow/deny editor and template parameters.
 */
namespace Obrotro.GroupPolicy.GpfxObjects.IcaMiscellanea
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Runtime.Serialization;

    [Description("ObrotroGpfxSetting")]
    [DataContract]
    public sealed class UsageDataCollectionThroughClient 
    {
        private readonly Dictionary<string, object> _properties;

        public UsageDataCollectionThroughClient()
        {
            _properties = new Dictionary<string, object>();
        }

        [Description("SettingParameter")]
        [DataMember]
        public StateAllowed State
        {
            // Reading State before it is assigned throws KeyNotFoundException.
            get { return (StateAllowed)_properties["State"];}
            set { _properties["State"] = value;}
        }
        public void Validate() 
        {
        }
        /// <summary>
        /// Model metadata.
        /// </summary>
        public static Dictionary<string,string> ReadMetadata()
        {
            // The "default" entry is the text "true" and is not applied to State by this class.
            Dictionary<string, string> result =  new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase)
            {
                {"ObrotroCategory","ICA"},
                {"default","true"},
                {"sv","P=XD,7.41,*,B;"},
                {"NamePrefix","ICAPolicies"},
                {"Template.Parameter.phase","$gpfx:Phase.Machine"},
                {"Template.Parameter.path","ICAPolicies"},
                {"Template.Parameter.name","UsageDataCollectionThroughClient"},
                {"Template.EditUI","Obrotro.GroupPolicy.SettingUIs.EditorViews.SimpleAllowDeny"},
                {"Template.InternalName","UsageDataCollectionThroughClient"}
            };

            return result;
        }
    }
}
