/*
 * Stores one policy setting whose only parameter is a StateAllowed state, kept in a private
 * dictionary under "State"; reading State before it is assigned throws KeyNotFoundException.
 * ReadMetadata builds a new case-insensitive description table with a "default" of "false", the
 * related setting AutoConnectClientLptPorts and the SimpleAllowDeny editor template.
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
   public sealed class ClientLptPortRedirection
   {

    /// <summary>
    /// Starts empty; the State setter adds or overwrites its single entry.
    /// </summary>
    private Dictionary<string,object> _properties;

    public ClientLptPortRedirection()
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
          // Shares its "sv" string and its "default" of "false" with the COM port setting. Both
          // template name keys hold AllowLptPortRedirection.
          return new Dictionary<string,string>(StringComparer.OrdinalIgnoreCase)
          {
              {"ObrotroCategory","ICA\\Ports"},
              {"default","false"},
              {"ExternalName","ClientLptPortRedirection"},
              {"sv","P=XA;P=XD,5.0,5.6;P=XD,7.9,*"},
              {"RelatedSettings","AutoConnectClientLptPorts"},
              {"NamePrefix","VCPolicies"},
              {"Template.Parameter.phase","$gpfx:Phase.User"},
              {"Template.Parameter.path","VCPolicies"},
              {"Template.Parameter.name","AllowLptPortRedirection"},
              {"Template.EditUI","Obrotro.GroupPolicy.SettingUIs.EditorViews.SimpleAllowDeny"},
              {"Template.InternalName","AllowLptPortRedirection"},


          };
    } 
    #endregion MetaData
    
}
    #endregion Setting
    
}
