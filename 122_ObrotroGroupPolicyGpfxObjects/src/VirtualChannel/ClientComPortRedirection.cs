/*
 * Stores one policy setting whose only parameter is a StateAllowed state, kept in a private
 * dictionary under the key "State", so State must be assigned before it is read or
 * KeyNotFoundException is thrown. ReadMetadata builds a new case-insensitive description table
 * with a "default" of "false", the related setting AutoConnectClientComPorts and the
 * SimpleAllowDeny editor template.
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
   /// Only State carries DataMember; the private dictionary is not a data member, so serialization
   /// goes through the property.
   /// </summary>
   [Description("ObrotroGpfxSetting")]
   [DataContract] 
   public sealed class ClientComPortRedirection
   {

    private Dictionary<string,object> _properties;

    public ClientComPortRedirection()
    {
        _properties = new Dictionary<string,object>();
    }


    //Properties
    [Description("SettingParameter")]
    [DataMember]
    public StateAllowed State { get { return (StateAllowed)_properties["State"]; } set { _properties["State"] = (object)value; } }


    //Methods
    public void Validate()
    {
    }
    

    #region MetaData
    public static Dictionary<string,string> ReadMetadata()
    {
          // Template.Parameter.name and Template.InternalName both hold AllowComPortRedirection.
          return new Dictionary<string,string>(StringComparer.OrdinalIgnoreCase)
          {
              {"ObrotroCategory","ICA\\Ports"},
              {"default","false"},
              {"ExternalName","ClientComPortRedirection"},
              {"sv","P=XA;P=XD,5.0,5.6;P=XD,7.9,*"},
              {"RelatedSettings","AutoConnectClientComPorts"},
              {"NamePrefix","VCPolicies"},
              {"Template.Parameter.phase","$gpfx:Phase.User"},
              {"Template.Parameter.path","VCPolicies"},
              {"Template.Parameter.name","AllowComPortRedirection"},
              {"Template.EditUI","Obrotro.GroupPolicy.SettingUIs.EditorViews.SimpleAllowDeny"},
              {"Template.InternalName","AllowComPortRedirection"},


          };
    } 
    #endregion MetaData
    
}
    #endregion Setting
    
}
