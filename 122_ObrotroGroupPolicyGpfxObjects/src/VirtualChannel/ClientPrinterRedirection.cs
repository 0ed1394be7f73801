/*
 * Stores one policy setting whose only parameter is a StateAllowed state, held in a private
 * dictionary under "State"; State throws KeyNotFoundException if read before it is set.
 * ReadMetadata returns a new case-insensitive description table with the SimpleAllowDeny editor
 * template.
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
   public sealed class ClientPrinterRedirection
   {

    /// <summary>
    /// Keyed by property name and written only by the State setter.
    /// </summary>
    private Dictionary<string,object> _properties;

    public ClientPrinterRedirection()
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
          // Pairs a "default" of "true" with a "secureDefault" of "false". Its single related
          // setting is AutoCreateClientPrinters.
          return new Dictionary<string,string>(StringComparer.OrdinalIgnoreCase)
          {
              {"ObrotroCategory","ICA\\Printing"},
              {"default","true"},
              {"secureDefault","false"},
              {"ExternalName","ClientPrinterRedirection"},
              {"sv","P=XD,7.24,*,B;"},
              {"RelatedSettings","AutoCreateClientPrinters"},
              {"NamePrefix","VCPolicies"},
              {"Template.Parameter.phase","$gpfx:Phase.User"},
              {"Template.Parameter.path","VCPolicies"},
              {"Template.Parameter.name","AllowPrinterRedir"},
              {"Template.EditUI","Obrotro.GroupPolicy.SettingUIs.EditorViews.SimpleAllowDeny"},
              {"Template.InternalName","AllowPrinterRedir"},


          };
    } 
    #endregion MetaData
    
}
    #endregion Setting
    
}
