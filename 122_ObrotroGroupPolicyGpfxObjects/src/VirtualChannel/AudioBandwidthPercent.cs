/*
 * Stores one percentage setting, a StateDefault state and a Value limited to 0 through 100, in a
 * private dictionary read and written by name through the public properties. The Value setter
 * enforces both bounds. ReadMetadata returns a new description table whose "ValidationMin" and
 * "ValidationMax" entries repeat those bounds and which names OverallBandwidthLimit under
 * "DependsOn".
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
   public sealed class AudioBandwidthPercent
   {

    /// <summary>
    /// Keyed by property name; reading State before it has been set throws KeyNotFoundException.
    /// </summary>
    private Dictionary<string,object> _properties;

    public AudioBandwidthPercent()
    {
        _properties = new Dictionary<string,object>();
    }


    //Properties
    [DataMember]
    public StateDefault State { get { return (StateDefault)_properties["State"]; } set { _properties["State"] = (object)value; } }
    
    [Description("SettingParameter")]
    [DataMember]
    public Int32 Value { 
                 // Falls back to 0 when no Value has been stored, matching the metadata "default".
                 get { return _properties.ContainsKey("Value") ? (Int32)_properties["Value"] : (Int32)0; } 
                 set { 
                     // Both ends are inclusive: 0 and 100 are stored, while -1 or 101 throws
                     // InvalidOperationException and keeps the previous value.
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
          // Each call builds a fresh dictionary with case-insensitive keys, so callers may change
          // it without affecting later reads.
          return new Dictionary<string,string>(StringComparer.OrdinalIgnoreCase)
          {
              {"ObrotroCategory","ICA\\Bandwidth"},
              {"default","0"},
              {"ValidationMin","0"},
              {"ValidationMax","100"},
              {"ValidationMessage","Resources.VirtualChannel.Percentage_ValidationMessage"},
              {"ExternalName","AudioBandwidthPercent"},
              {"sv","P=XA;P=XD,*,*,B;"},
              {"RelatedSettings","LimitAudioBw;LimitOverallBw;AllowAudioRedirection"},
              {"DependsOn","OverallBandwidthLimit"},
              {"NamePrefix","VCPolicies"},
              {"Template.Parameter.phase","$gpfx:Phase.User"},
              {"Template.Parameter.path","VCPolicies"},
              {"Template.Parameter.name","LimitAudioBwPercent"},
              {"Template.EditUI","Obrotro.GroupPolicy.SettingUIs.EditorViews.SimpleNumeric"},
              {"Template.InternalName","LimitAudioBwPercent"},


          };
    } 
    #endregion MetaData



}
    #endregion Setting
    
}
