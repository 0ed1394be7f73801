/*
 * Model for an allow/deny setting that has only a State, stored in a dictionary keyed by property
 * name. Validate performs no checks. ReadMetadata returns a case-insensitive map with default
 * "false", the SimpleAllowDeny editor and template parameters.
 */
namespace Obrotro.GroupPolicy.GpfxObjects.IcaMiscellanea
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Runtime.Serialization;

    [Description("ObrotroGpfxSetting")]
    [DataContract]
    public sealed class RemoteCredentialGuard 
    {
        /// <summary>
        /// The entry for State exists only after State has been assigned.
        /// </summary>
        private readonly Dictionary<string, object> _properties;

        public RemoteCredentialGuard()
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
            // Keys compare case-insensitively. The "default" value is the text "false", not a
            // StateAllowed member.
            Dictionary<string, string> result =  new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase)
            {
                {"ObrotroCategory","ICA"},
                {"default","false"},
                {"sv","P=XD,7.39,*,B;"},
                {"NamePrefix","ICAPolicies"},
                {"Template.Parameter.phase","$gpfx:Phase.Machine"},
                {"Template.Parameter.path","ICAPolicies"},
                {"Template.Parameter.name","RemoteCredentialGuard"},
                {"Template.EditUI","Obrotro.GroupPolicy.SettingUIs.EditorViews.SimpleAllowDeny"},
                {"Template.InternalName","RemoteCredentialGuard"}
            };

            return result;
        }
    }
}
