/*
 * Holds an on/off setting whose only parameter is State, stored in a private dictionary like the
 * other settings here. State is typed as State rather than StateDefault, and there is no string
 * Value. Validate has nothing to check, and ReadMetadata gives the default and the template keys.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.Serialization;

namespace Obrotro.GroupPolicy.GpfxObjects.SccmConnector
{
    [Description(@"ObrotroGpfxSetting")]
    [DataContract]
    public sealed class ImageProviderIntegrationEnabled
    {
        #region valuepart

        [Description(@"SettingParameter")]
        [DataMember]
        public State State
        {
            get
            {
                // Throws KeyNotFoundException until State has been assigned, since the dictionary
                // starts empty.
                return (State)this._properties["State"];
            }
            set
            {
                this._properties["State"] = value;
            }
        }

        #endregion
        private readonly Dictionary<string, object> _properties;

        public ImageProviderIntegrationEnabled()
        {
            this._properties = new Dictionary<string, object>();
        }

        public void Validate()
        {
        }

        public static Dictionary<string, string> ReadMetadata()
        {
            // The template parameter name differs from the internal name here, so the two keys are
            // not interchangeable when looking this setting up.
            return new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase)
            {
                {@"ObrotroCategory","ConfigMgr"},
                {@"default","true"},
                {@"UI_EnabledDisabled",string.Empty},
                {@"sv","P=XA,6.5,6.5;P=XD,7.1,*,B;"},
                {@"NamePrefix","XenAppPolicy"},
                {@"Template.Parameter.phase","$gpfx:Phase.Machine"},
                {@"Template.Parameter.path","ConfigMgr\\XenApp Agent"},
                {@"Template.Parameter.name","PvsIntegrationEnabled"},
                {@"Template.EditUI","Obrotro.GroupPolicy.SettingUIs.EditorViews.SimpleAllowDeny"},
                {@"Template.InternalName","ImageProviderIntegrationEnabled"},
            };
        }
    }
}
