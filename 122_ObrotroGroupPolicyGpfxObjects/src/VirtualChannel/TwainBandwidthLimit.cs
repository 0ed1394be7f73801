/*
 * Stores one bandwidth limit setting, a StateDefault state and a non-negative integer Value, in a
 * private dictionary read and written by name through the public properties. The Value setter
 * rejects negatives. ReadMetadata returns a new case-insensitive description table whose "default"
 * and "ValidationMin" of "0" mirror the getter's fallback and the setter's check.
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
   public sealed class TwainBandwidthLimit
   {

    /// <summary>
    /// Keyed by property name. State must be set before it is read, or KeyNotFoundException is
    /// thrown.
    /// </summary>
    private Dictionary<string,object> _properties;

    public TwainBandwidthLimit()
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
                     // For example, -5 throws InvalidOperationException and leaves the stored
                     // value as it was, while 0 or 500 is stored.
                     if (value <0)
                       throw new InvalidOperationException(Obrotro.GroupPolicy.GpfxObjects.Resources.VirtualChannel.NegativeValues_ValidationMessage);
                     // Stored as a boxed Int32 so the getter's cast unboxes cleanly.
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
          // RelatedSettings pairs the percentage variant LimitTwainBwPercent with
          // TWAINRedirectionEnable.
          return new Dictionary<string,string>(StringComparer.OrdinalIgnoreCase)
          {
              {"ObrotroCategory","ICA\\Bandwidth"},
              {"default","0"},
              {"ValidationMin","0"},
              {"ValidationMessage","Resources.VirtualChannel.NegativeValues_ValidationMessage"},
              {"ExternalName","TwainBandwidthLimit"},
              {"sv","P=XA;P=XD,5.2,*,B;"},
              {"RelatedSettings","LimitTwainBwPercent;TWAINRedirectionEnable"},
              {"NamePrefix","VCPolicies"},
              {"Template.Parameter.phase","$gpfx:Phase.User"},
              {"Template.Parameter.path","VCPolicies"},
              {"Template.Parameter.name","LimitTwainBw"},
              {"Template.EditUI","Obrotro.GroupPolicy.SettingUIs.EditorViews.SimpleNumeric"},
              {"Template.InternalName","LimitTwainBw"},


          };
    } 
    #endregion MetaData



}
    #endregion Setting
    
}
