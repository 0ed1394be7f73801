/*
 * Stores one percentage setting, a StateDefault state and a Value from 0 to 100 inclusive, in a
 * private dictionary read and written by name through the public properties. ReadMetadata returns
 * a new description table whose ValidationMin and ValidationMax repeat the setter's bounds and
 * whose DependsOn entry names OverallBandwidthLimit.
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
   public sealed class HDXMultimediaBandwidthPercent
   {

    /// <summary>
    /// Keyed by property name; State has no fallback and throws KeyNotFoundException until
    /// assigned.
    /// </summary>
    private Dictionary<string,object> _properties;

    public HDXMultimediaBandwidthPercent()
    {
        _properties = new Dictionary<string,object>();
    }


    //Properties
    [DataMember]
    public StateDefault State { get { return (StateDefault)_properties["State"]; } set { _properties["State"] = (object)value; } }
    
    [Description("SettingParameter")]
    [DataMember]
    public Int32 Value { 
                 // An unset Value reads as 0, which the metadata also lists as its default.
                 get { return _properties.ContainsKey("Value") ? (Int32)_properties["Value"] : (Int32)0; } 
                 set { 
                     // Inclusive range: 100 is stored, while 101 or -1 throws
                     // InvalidOperationException with the percentage resource message, and the old
                     // value stays.
                     if (value <0 || value >100)
                       throw new InvalidOperationException(Obrotro.GroupPolicy.GpfxObjects.Resources.VirtualChannel.Percentage_ValidationMessage);
                     _properties["Value"] = (Int32)value; }}


    //Methods
    public void Validate()
    {
    }
    
    public static void Validate(Int32 inputValue)
    {
    }
    
    #region MetaData
    public static Dictionary<string,string> ReadMetadata()
    {
          // Keys are case-insensitive, and each call builds a separate dictionary, so callers can
          // change theirs freely.
          return new Dictionary<string,string>(StringComparer.OrdinalIgnoreCase)
          {
              {"ObrotroCategory","ICA\\Bandwidth"},
              {"default","0"},
              {"ValidationMin","0"},
              {"ValidationMax","100"},
              {"ValidationMessage","Resources.VirtualChannel.Percentage_ValidationMessage"},
              {"ExternalName","HDXMultimediaBandwidthPercent"},
              {"sv","P=XA,6.5;P=XD,5.2,*,B;"},
              {"RelatedSettings","LimitRAVEBw;LimitOverallBw"},
              {"DependsOn","OverallBandwidthLimit"},
              {"NamePrefix","VCPolicies"},
              {"Template.Parameter.phase","$gpfx:Phase.User"},
              {"Template.Parameter.path","VCPolicies"},
              {"Template.Parameter.name","LimitRAVEBwPercent"},
              {"Template.EditUI","Obrotro.GroupPolicy.SettingUIs.EditorViews.SimpleNumeric"},
              {"Template.InternalName","LimitRAVEBwPercent"},


          };
    } 
    #endregion MetaData



}
    #endregion Setting
    
}
