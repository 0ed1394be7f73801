/*
 * Stores one policy setting whose only parameter is a StateAllowed state, held in a private
 * dictionary under the key "State". Reading State before assigning it throws KeyNotFoundException.
 * ReadMetadata returns a new case-insensitive table describing the setting, including a "default"
 * of "true", its related setting names and the SimpleAllowDeny editor template.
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
   public sealed class ClientAudioRedirection
   {

    /// <summary>
    /// Created empty in the constructor; the State property is its only reader and writer.
    /// </summary>
    private Dictionary<string,object> _properties;

    public ClientAudioRedirection()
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
          // RelatedSettings is a semicolon-separated list of internal names, starting with
          // LimitAudioBw.
          return new Dictionary<string,string>(StringComparer.OrdinalIgnoreCase)
          {
              {"ObrotroCategory","ICA\\Audio"},
              {"default","true"},
              {"ExternalName","ClientAudioRedirection"},
              {"sv","P=XA;P=XD,*,*,B;"},
              {"RelatedSettings","LimitAudioBw;LimitAudioBwPercent;AllowMicrophoneRedir"},
              {"NamePrefix","VCPolicies"},
              {"Template.Parameter.phase","$gpfx:Phase.User"},
              {"Template.Parameter.path","VCPolicies"},
              {"Template.Parameter.name","AllowAudioRedirection"},
              {"Template.EditUI","Obrotro.GroupPolicy.SettingUIs.EditorViews.SimpleAllowDeny"},
              {"Template.InternalName","AllowAudioRedirection"},


          };
    } 
    #endregion MetaData
    
}
    #endregion Setting
    
}
