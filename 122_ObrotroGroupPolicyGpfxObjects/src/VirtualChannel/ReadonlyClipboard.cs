/*
 * Stores one policy setting whose only parameter is a value of the State type, kept in a private
 * dictionary under "State"; reading it before assignment throws KeyNotFoundException. ReadMetadata
 * returns a new case-insensitive description table with a "default" of "false".
 */
using System;
using System.ComponentModel;
using System.Runtime.Serialization;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Xml.Serialization;

namespace Obrotro.GroupPolicy.GpfxObjects.VirtualChannel
{
    #region Setting
   /// <summary>
   /// Only the State property is a data member, so the dictionary field is not serialized directly.
   /// </summary>
   [Description("ObrotroGpfxSetting")]
   [DataContract] 
   public sealed class ReadonlyClipboard
   {

    /// <summary>
    /// Written only through the State setter; no entry is ever removed.
    /// </summary>
    private Dictionary<string,object> _properties;

    public ReadonlyClipboard()
    {
        _properties = new Dictionary<string,object>();
    }


    //Properties
    [Description("SettingParameter")]
    [DataMember]
    public State State { get { return (State)_properties["State"]; } set { _properties["State"] = (object)value; } }


    //Methods
    public void Validate()
    {
    }
    

    #region MetaData
    public static Dictionary<string,string> ReadMetadata()
    {
          // Like the drag-and-drop setting, this table carries UI_EnabledDisabled and no
          // ExternalName. Its one related setting is AllowClipboardRedir.
          return new Dictionary<string,string>(StringComparer.OrdinalIgnoreCase)
          {
              {"UI_EnabledDisabled",string.Empty},
              {"ObrotroCategory","ICA"},
              {"default","false"},
              {"sv","P=XD,7.0,7.5,B;"},
              {"RelatedSettings","AllowClipboardRedir"},
              {"NamePrefix","VCPolicies"},
              {"Template.Parameter.phase","$gpfx:Phase.User"},
              {"Template.Parameter.path","VCPolicies"},
              {"Template.Parameter.name","ReadonlyClipboard"},
              {"Template.EditUI","Obrotro.GroupPolicy.SettingUIs.EditorViews.SimpleAllowDeny"},
              {"Template.InternalName","ReadonlyClipboard"},


          };
    } 
    #endregion MetaData
    
}
    #endregion Setting
    
}
