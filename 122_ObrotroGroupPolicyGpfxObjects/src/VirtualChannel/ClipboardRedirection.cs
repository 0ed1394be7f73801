/*
 * Stores one policy setting whose only parameter is a StateAllowed state, kept in a private
 * dictionary under "State"; reading State before assigning it throws KeyNotFoundException.
 * ReadMetadata returns a new case-insensitive description table with "default" set to "true" and
 * "secureDefault" set to "false".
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
   public sealed class ClipboardRedirection
   {

    /// <summary>
    /// Created empty by the constructor and filled only through the State setter.
    /// </summary>
    private Dictionary<string,object> _properties;

    public ClipboardRedirection()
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
          // The category has no backslash-separated subcategory, unlike the bandwidth settings.
          // RelatedSettings names LimitClipbdBW and LimitClipbdBWPercent.
          return new Dictionary<string,string>(StringComparer.OrdinalIgnoreCase)
          {
              {"ObrotroCategory","ICA"},
              {"default","true"},
              {"secureDefault","false"},
              {"ExternalName","ClipboardRedirection"},
              {"sv","P=XA;P=XD,*,*,B;"},
              {"RelatedSettings","LimitClipbdBW;LimitClipbdBWPercent"},
              {"NamePrefix","VCPolicies"},
              {"Template.Parameter.phase","$gpfx:Phase.User"},
              {"Template.Parameter.path","VCPolicies"},
              {"Template.Parameter.name","AllowClipboardRedir"},
              {"Template.EditUI","Obrotro.GroupPolicy.SettingUIs.EditorViews.SimpleAllowDeny"},
              {"Template.InternalName","AllowClipboardRedir"},


          };
    } 
    #endregion MetaData
    
}
    #endregion Setting
    
}
