/*
 * Stores one bandwidth limit setting, a StateDefault state and a non-negative integer Value, in a
 * private dictionary that the public properties read and write by name. ReadMetadata returns a new
 * description table. Its "default" of "0" matches the getter's fallback, and its "ValidationMin"
 * of "0" matches the setter's check.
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
   public sealed class HDXMultimediaBandwidthLimit
   {

    /// <summary>
    /// Reading State before it has been assigned throws KeyNotFoundException, because that getter
    /// has no fallback.
    /// </summary>
    private Dictionary<string,object> _properties;

    public HDXMultimediaBandwidthLimit()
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
                     // For example, -1 throws InvalidOperationException with the negative-values
                     // resource message, while 0 is stored.
                     if (value <0)
                       throw new InvalidOperationException(Obrotro.GroupPolicy.GpfxObjects.Resources.VirtualChannel.NegativeValues_ValidationMessage);
                     // Boxed as Int32 so the unboxing cast in the getter matches.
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
          // RelatedSettings names the percentage variant LimitRAVEBwPercent and LimitOverallBw.
          return new Dictionary<string,string>(StringComparer.OrdinalIgnoreCase)
          {
              {"ObrotroCategory","ICA\\Bandwidth"},
              {"default","0"},
              {"ValidationMin","0"},
              {"ValidationMessage","Resources.VirtualChannel.NegativeValues_ValidationMessage"},
              {"ExternalName","HDXMultimediaBandwidthLimit"},
              {"sv","P=XA,6.5;P=XD,5.2,*,B;"},
              {"RelatedSettings","LimitRAVEBwPercent;LimitOverallBw"},
              {"NamePrefix","VCPolicies"},
              {"Template.Parameter.phase","$gpfx:Phase.User"},
              {"Template.Parameter.path","VCPolicies"},
              {"Template.Parameter.name","LimitRAVEBw"},
              {"Template.EditUI","Obrotro.GroupPolicy.SettingUIs.EditorViews.SimpleNumeric"},
              {"Template.InternalName","LimitRAVEBw"},


          };
    } 
    #endregion MetaData



}
    #endregion Setting
    
}
