/*
 * Stores one policy setting whose only parameter is a value of the State type, kept in a private
 * dictionary under the key "State"; reading it before it is assigned throws KeyNotFoundException.
 * ReadMetadata returns a new case-insensitive description table with a "default" of "false" and
 * the SimpleAllowDeny editor template.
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
   [Description("ObrotroGpfxSetting")]
   [DataContract] 
   public sealed class DragDrop
   {

    private Dictionary<string,object> _properties;

    public DragDrop()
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
          // Unlike the redirection settings, this table has a UI_EnabledDisabled key and no
          // ExternalName or RelatedSettings entry, so an indexer lookup of either throws
          // KeyNotFoundException.
          return new Dictionary<string,string>(StringComparer.OrdinalIgnoreCase)
          {
              {"UI_EnabledDisabled",string.Empty},
              {"ObrotroCategory","ICA"},
              {"default","false"},
              {"sv","P=XD,7.28,*,B;"},
              {"NamePrefix","VCPolicies"},
              {"Template.Parameter.phase","$gpfx:Phase.User"},
              {"Template.Parameter.path","VCPolicies"},
              {"Template.Parameter.name","DragDrop"},
              {"Template.EditUI","Obrotro.GroupPolicy.SettingUIs.EditorViews.SimpleAllowDeny"},
              {"Template.InternalName","DragDrop"},


          };
    } 
    #endregion MetaData
    
}
    #endregion Setting
    
}
