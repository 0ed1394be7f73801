/*
 * Stores one policy setting whose single parameter is a StateAllowed state, held in a private
 * dictionary under "State"; reading State before any assignment throws KeyNotFoundException.
 * ReadMetadata returns a new case-insensitive description table for the setting.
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
   /// DataContract serialization sees only the State property, since the dictionary field has no
   /// DataMember.
   /// </summary>
   [Description("ObrotroGpfxSetting")]
   [DataContract] 
   public sealed class ClientDriveRedirection
   {

    /// <summary>
    /// Filled only through the State setter; the constructor leaves it empty.
    /// </summary>
    private Dictionary<string,object> _properties;

    public ClientDriveRedirection()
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
          // Carries a "secureDefault" of "false" next to a "default" of "true". RelatedSettings
          // lists five drive-type setting names separated by semicolons.
          return new Dictionary<string,string>(StringComparer.OrdinalIgnoreCase)
          {
              {"ObrotroCategory","ICA\\FileRedirection"},
              {"default","true"},
              {"secureDefault","false"},
              {"ExternalName","ClientDriveRedirection"},
              {"sv","P=XA;P=XD,*,*,B;"},
              {"RelatedSettings","AllowFloppyDrives;AllowCdromDrives;AllowFixedDrives;AllowNetworkDrives;AllowRemoveableDrives"},
              {"NamePrefix","VCPolicies"},
              {"Template.Parameter.phase","$gpfx:Phase.User"},
              {"Template.Parameter.path","VCPolicies"},
              {"Template.Parameter.name","AllowDriveRedir"},
              {"Template.EditUI","Obrotro.GroupPolicy.SettingUIs.EditorViews.SimpleAllowDeny"},
              {"Template.InternalName","AllowDriveRedir"},


          };
    } 
    #endregion MetaData
    
}
    #endregion Setting
    
}
