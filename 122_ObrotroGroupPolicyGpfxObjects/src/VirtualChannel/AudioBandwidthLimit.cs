/*
 * Stores one policy setting, a StateDefault state and a non-negative integer Value, in a private
 * dictionary that the public properties read and write by name. The Value setter enforces the
 * lower bound. ReadMetadata returns a new description table whose "default" and "ValidationMin"
 * entries match the getter's fallback and the setter's check.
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
   public sealed class AudioBandwidthLimit
   {

    /// <summary>
    /// Keyed by property name. State has no fallback, so reading it before it is set throws
    /// KeyNotFoundException.
    /// </summary>
    private Dictionary<string,object> _properties;

    public AudioBandwidthLimit()
    {
        _properties = new Dictionary<string,object>();
    }


    //Properties
    [DataMember]
    public StateDefault State { get { return (StateDefault)_properties["State"]; } set { _properties["State"] = (object)value; } }
    
    [Description("SettingParameter")]
    [DataMember]
    public Int32 Value { 
                 get { return _properties.ContainsKey("Value") ? (Int32)_properties["Value"] : (Int32)0; } 
                 set { 
                     // Negative input throws InvalidOperationException and keeps any earlier
                     // value; 0 and every positive Int32 are accepted.
                     if (value <0)
                       throw new InvalidOperationException(Obrotro.GroupPolicy.GpfxObjects.Resources.VirtualChannel.NegativeValues_ValidationMessage);
                     // Boxed as Int32 so the getter's unboxing cast succeeds.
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
          // Keys compare case-insensitively, so a lookup of "Default" finds the "default" entry.
          return new Dictionary<string,string>(StringComparer.OrdinalIgnoreCase)
          {
              {"ObrotroCategory","ICA\\Bandwidth"},
              {"default","0"},
              {"ValidationMin","0"},
              {"ValidationMessage","Resources.VirtualChannel.NegativeValues_ValidationMessage"},
              {"ExternalName","AudioBandwidthLimit"},
              {"sv","P=XA;P=XD,*,*,B;"},
              {"RelatedSettings","LimitAudioBwPercent;AllowAudioRedirection"},
              {"NamePrefix","VCPolicies"},
              {"Template.Parameter.phase","$gpfx:Phase.User"},
              {"Template.Parameter.path","VCPolicies"},
              {"Template.Parameter.name","LimitAudioBw"},
              {"Template.EditUI","Obrotro.GroupPolicy.SettingUIs.EditorViews.SimpleNumeric"},
              {"Template.InternalName","LimitAudioBw"},


          };
    } 
    #endregion MetaData



}
    #endregion Setting
    
}
