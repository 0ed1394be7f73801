using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Obrotro.GroupPolicy.GpfxObjects.VdaDataCollector
{
  /// <summary>
  ///  Description: The SeparateEventWatcher setting is used to specify whether to trigger a separate WMI class to notify machine identity changes.
  /// </summary>
  [Description("ObrotroGpfxSetting")]
  [DataContract]
  public sealed class SeparateEventWatcher0035
  {
    /// <summary>
    /// Holds all the properties for this setting. 
    /// The UI reads the properties from here and presents in the view, and again writes back from the view and to the objects property list
    /// Please do not change the name of this member, as behaviors depend on this name.
    /// </summary>
    private readonly Dictionary<string, object> _properties; 
    
    /// <summary>
    /// Constructor for the setting class.  
    /// </summary>
    public SeparateEventWatcher0035()
    {
      _properties = new Dictionary<string, object>();
    }

    /// <summary>
    /// Definition for the setting parameter: SeparateEventWatcher. 
    /// </summary>
    [Description("SettingParameter")]
    [DataMember]
    public StateAllowed State
    {
      get
      {
        // Reading State before it is ever set throws KeyNotFoundException, because the constructor
        // leaves the dictionary empty and does not apply the "default" metadata.
        return (StateAllowed) _properties["State"];
      }
      set
      {
        // Adds the key the first time and overwrites it after that, so repeated assignment never
        // throws.
        _properties["State"] = value;
      }
    }


    /// <summary>
    /// Implementation of Validate for this setting. 
    ///     This setting is used for specify whether to trigger a Separate WMI Class to notify machine identity changes.
    ///     It does not support this setting to filter out a process.
    /// </summary>
    public void Validate()
    {
      // This setting doesn't support to specify a process to filter-out in this setting.
    }

    /// <summary>
    /// Reads the metadata and returns a dictionary of metadata
    /// </summary>
    /// <returns></returns>
    public static Dictionary<string,string> ReadMetadata()
    {
       // Each call builds a new dictionary. Keys match case-insensitively, so "Default" finds
       // "default", and a duplicate key, even in other case, throws ArgumentException. "sv" joins
       // to "P=XD,7.24,*,B;G=VDC;S=ConfigSlot". The path ends in 0035, the digits of the class
       // name.
       return new Dictionary<string,string>(StringComparer.OrdinalIgnoreCase)
       {
        {"LoopCount","50"},
        {"ObrotroCategory","VdaDataCollection"},
        {"default","false"},
        {"sv","P=XD,7.24," + "*" + ",B;G=VDC;S=ConfigSlot"},
        {"RelatedSettings","OperationType;NameSpace;ClassName;PropertyList"},
        {"Template.Parameter.phase","$cpt:Phase.Machine"},
        {"Template.Parameter.path","VdaDataCollection\\Config\\0035"},
        {"Template.Parameter.name","SeparateEventWatcher"},
        {"Template.EditUI","Obrotro.GroupPolicy.SettingUIs.EditorViews.SimpleAllowDeny"},
        {"Template.InternalName","SeparateEventWatcher0035"}
       };
    }
  }
}
