using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Obrotro.GroupPolicy.GpfxObjects.VdaDataCollector
{
  /// <summary>
  ///  Description: The NameSpace setting is used to specify the event namespace.
  /// </summary>
  [Description("ObrotroGpfxSetting")]
  [DataContract]
  public sealed class NameSpace0002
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
    public NameSpace0002()
    {
      _properties = new Dictionary<string, object>();
    }

    /// <summary>
    /// State of the setting. 
    /// </summary>
    [DataMember]
    public StateDefault State
    {
      get
      {
        // Reading State before it is ever set throws KeyNotFoundException, because the constructor
        // leaves the dictionary empty.
        return (StateDefault) _properties["State"];
      }
      set
      {
        // Adds or overwrites the key, so repeated assignment never throws.
        _properties["State"] = value;
      }
    }

    /// <summary>
    /// Definition for the setting parameter: Value. 
    /// </summary>
    [Description("SettingParameter")]
    [DataMember]
    // for OK case, Value can be empty string.
    public string Value
    {
      get
      {
        // A missing key reads as String.Empty rather than throwing, unlike State. A null that was
        // assigned is stored and returned as null, so callers can still see null here.
        return _properties.ContainsKey("Value") ? (string)_properties["Value"] : String.Empty;
      }
      set
      {
        _properties["Value"] = value;
      }
    }
    /// <summary>
    /// Implementation of Validate for this setting. 
    ///     This setting is used for specify the event namespace. 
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
       // Each call builds a new case-insensitive dictionary, and a duplicate key, even in other
       // case, throws ArgumentException. "sv" joins to "P=XD,7.24,*,B;G=VDC;S=ConfigSlot". The
       // path ends in 0002, and InternalName equals the class name.
       return new Dictionary<string,string>(StringComparer.OrdinalIgnoreCase)
       {
        {"LoopCount","50"},
        {"ObrotroCategory","VdaDataCollection"},
        {"default",""},
        {"sv","P=XD,7.24," + "*" + ",B;G=VDC;S=ConfigSlot"},
        {"RelatedSettings","OperationType;ClassName;ClassId;PropertyList"},
        {"Template.Parameter.phase","$cpt:Phase.Machine"},
        {"Template.Parameter.path","VdaDataCollection\\Config\\0002"},
        {"Template.Parameter.name","NameSpace"},
        {"Template.EditUI","Obrotro.GroupPolicy.SettingUIs.EditorViews.SimpleString"},
        {"Template.InternalName","NameSpace0002"}
       };
    }
  }
}
