/*
 * Stores one bandwidth limit setting, a StateDefault state and a non-negative integer Value, in a
 * private dictionary read and written by name through the public properties. The Value setter
 * rejects negatives. ReadMetadata returns a new case-insensitive description table whose "default"
 * and "ValidationMin" of "0" match the getter's fallback and the setter's lower bound.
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
   public sealed class USBBandwidthLimit
   {

    /// <summary>
    /// Keyed by property name. State has no fallback and throws KeyNotFoundException until it is
    /// set.
    /// </summary>
    private Dictionary<string,object> _properties;

    public USBBandwidthLimit()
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
                     // A negative number such as -1 throws InvalidOperationException and leaves
                     // the stored value unchanged; 0 and above are kept.
                     if (value <0)
                       throw new InvalidOperationException(Obrotro.GroupPolicy.GpfxObjects.Resources.VirtualChannel.NegativeValues_ValidationMessage);
                     // Boxed as Int32 so the unboxing cast in the getter succeeds.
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
          // RelatedSettings lists AllowUSBSupport, the percentage variant LimitUSBBwPercent, and
          // LimitOverallBw.
          return new Dictionary<string,string>(StringComparer.OrdinalIgnoreCase)
          {
              {"ObrotroCategory","ICA\\Bandwidth"},
              {"default","0"},
              {"ValidationMin","0"},
              {"ValidationMessage","Resources.VirtualChannel.NegativeValues_ValidationMessage"},
              {"ExternalName","USBBandwidthLimit"},
              {"sv","P=XA,6.5;P=XD,5.2,*,B;"},
              {"RelatedSettings","AllowUSBSupport;LimitUSBBwPercent;LimitOverallBw"},
              {"NamePrefix","VCPolicies"},
              {"Template.Parameter.phase","$gpfx:Phase.User"},
              {"Template.Parameter.path","VCPolicies"},
              {"Template.Parameter.name","LimitUSBBw"},
              {"Template.EditUI","Obrotro.GroupPolicy.SettingUIs.EditorViews.SimpleNumeric"},
              {"Template.InternalName","LimitUSBBw"},


          };
    } 
    #endregion MetaData



}
    #endregion Setting
    
}
