/*
 * Represents the operation-type setting for slot 0048 as a data contract with an EnumOperationType
 * Value. Both properties are kept in a private dictionary, and a static method supplies metadata.
 * Value reads Timer until assigned, which agrees with the metadata's "default" entry.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.Serialization;

namespace Obrotro.GroupPolicy.GpfxObjects.VdaDataCollector;

[Description("ObrotroGpfxSetting")]
[DataContract]
public sealed class OperationType0048
{
    /// <summary>
    /// Keyed by property name and filled by the setters.
    /// </summary>
    private readonly Dictionary<string, object> _properties;

    public OperationType0048()
    {
        _properties = new Dictionary<string, object>();
    }

    [DataMember]
    public StateDefault State
    {
        // Throws KeyNotFoundException if State has never been set.
        get { return (StateDefault)_properties["State"]; }
        set { _properties["State"] = value; }
    }

    [Description("SettingParameter")]
    [DataMember]
    public EnumOperationType Value
    {
        // Gives Timer on a new instance; after an assignment it gives the stored member.
        get { return _properties.ContainsKey("Value") ? (EnumOperationType)_properties["Value"] : EnumOperationType.Timer; }
        set { _properties["Value"] = value; }
    }

    public void Validate()
    {
    }

    public static Dictionary<string, string> ReadMetadata()
    {
        // Returns a separate case-insensitive map per call. Adding a key that matches an existing
        // one except for case would throw ArgumentException.
        return new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase)
        {
            {"LoopCount", "50"},
            {"ObrotroCategory", "VdaDataCollection"},
            {"default", "Timer"},
            {"enumerationType", "EnumOperationType"},
            {"EditUI", "SimpleEnumeration"},
            {"sv", "P=XD,7.24,*,B;G=VDC;S=ConfigSlot"},
            {"RelatedSettings", "NameSpace;ClassName;ClassId;PropertyList"},
            {"Template.Parameter.phase", "$cpt:Phase.Machine"},
            {"Template.Parameter.path", "VdaDataCollection\\Config\\0048"},
            {"Template.Parameter.name", "OperationType"},
            {"Template.EditUI", "Obrotro.GroupPolicy.SettingUIs.EditorViews.SimpleNumeric"},
            {"Template.InternalName", "OperationType0048"}
        };
    }
}
