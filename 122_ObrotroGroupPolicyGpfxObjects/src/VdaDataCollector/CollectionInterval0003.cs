/*
 * Represents the collection-interval setting for slot 0003 as a data contract whose State and
 * Value live in a private dictionary. Static metadata states a default of 30, and Value returns
 * that same figure while unassigned. A deserialization hook recreates the dictionary before any
 * members are written back.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.Serialization;

namespace Obrotro.GroupPolicy.GpfxObjects.VdaDataCollector;

[Description("ObrotroGpfxSetting")]
[DataContract]
public sealed class CollectionInterval0003
{
    /// <summary>
    /// Not readonly, because the OnDeserializing hook must be able to assign it.
    /// </summary>
    private Dictionary<string, object> _properties;

    public CollectionInterval0003()
    {
        _properties = new Dictionary<string, object>();
    }

    [OnDeserializing]
    private void OnDeserializing(StreamingContext context)
    {
        // DataContractSerializer does not run constructors, so without this reset the dictionary
        // would be null and the State and Value setters would fail during reading.
        _properties = new Dictionary<string, object>();
    }

    [DataMember]
    public StateDefault State
    {
        // Throws KeyNotFoundException when State has not been set.
        get { return (StateDefault)_properties["State"]; }
        set { _properties["State"] = value; }
    }

    [Description("SettingParameter")]
    [DataMember]
    public int Value
    {
        // Reads 30 until assigned; Value = 15 makes it 15.
        get { return _properties.ContainsKey("Value") ? (int)_properties["Value"] : 30; }
        set { _properties["Value"] = value; }
    }

    public void Validate()
    {
    }

    public static Dictionary<string, string> ReadMetadata()
    {
        // Case-insensitive, so "default" finds the "Default" entry.
        return new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase)
        {
            {"LoopCount", "50"},
            {"ObrotroCategory", "VdaDataCollection"},
            {"Default", "30"},
            {"sv", "P=XD,7.24,*,B;G=VDC;S=ConfigSlot"},
            {"RelatedSettings", "OperationType;PushInterval;NameSpace;ClassName;ClassId;PropertyList"},
            {"NamePrefix", "VdcPolicies"},
            {"Template.Parameter.phase", "$cpt:Phase.Machine"},
            {"Template.Parameter.path", "VdaDataCollection\\Config\\0003"},
            {"Template.Parameter.name", "CollectionInterval"},
            {"Template.EditUI", "Obrotro.GroupPolicy.SettingUIs.EditorViews.SimpleNumeric"},
            {"Template.InternalName", "CollectionInterval0003"}
        };
    }
}
