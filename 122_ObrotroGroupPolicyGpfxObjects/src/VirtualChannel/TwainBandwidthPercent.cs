/*
 * Stores one percentage setting, a StateDefault state and a Value from 0 through 100, in a private
 * dictionary that the public properties read and write by name. The Value setter enforces both
 * ends of the range. ReadMetadata returns a new description table whose ValidationMin and
 * ValidationMax repeat those ends and whose DependsOn names OverallBandwidthLimit.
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
   public sealed class TwainBandwidthPercent
   {

    /// <summary>
    /// Keyed by property name; reading State before any assignment throws KeyNotFoundException.
    /// </summary>
    private Dictionary<string,object> _properties;

    public TwainBandwidthPercent()
    {
        _properties = new Dictionary<string,object>();
    }


    //Properties
    [DataMember]
    public StateDefault State { get { return (StateDefault)_properties["State"]; } set { _properties["State"] = (object)value; } }
    
    [Description("SettingParameter")]
    [DataMember]
    public Int32 Value { 
                 // Returns 0 when no Value has been stored, the same as the metadata "default".
                 get { return _properties.ContainsKey("Value") ? (Int32)_properties["Value"] : (Int32)0; } 
                 set { 
                     // Inclusive bounds: 0 and 100 pass, while 101 or -1 throws
                     // InvalidOperationException with the percentage resource message and keeps
                     // the earlier value.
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
          // Each call returns a separate case-insensitive dictionary, so "validationmax" and
          // "ValidationMax" find the same entry.
          return new Dictionary<string,string>(StringComparer.OrdinalIgnoreCase)
          {
              {"ObrotroCategory","ICA\\Bandwidth"},
              {"default","0"},
              {"ValidationMin","0"},
              {"ValidationMax","100"},
              {"ValidationMessage","Resources.VirtualChannel.Percentage_ValidationMessage"},
              {"ExternalName","TwainBandwidthPercent"},
              {"sv","P=XA;P=XD,5.2,*,B;"},
              {"RelatedSettings","TWAINRedirectionEnable;LimitTwainBw;LimitOverallBw"},
              {"DependsOn","OverallBandwidthLimit"},
              {"NamePrefix","VCPolicies"},
              {"Template.Parameter.phase","$gpfx:Phase.User"},
              {"Template.Parameter.path","VCPolicies"},
              {"Template.Parameter.name","LimitTwainBwPercent"},
              {"Template.EditUI","Obrotro.GroupPolicy.SettingUIs.EditorViews.SimpleNumeric"},
              {"Template.InternalName","LimitTwainBwPercent"},


          };
    } 
    #endregion MetaData



}
    #endregion Setting
    
}
