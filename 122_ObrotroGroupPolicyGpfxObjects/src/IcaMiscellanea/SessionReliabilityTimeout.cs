/*
 * Represents a numeric policy setting under ICA\SessionReliability: a StateDefault State and a
 * non-negative integer Value sit in one per-instance dictionary. ReadMetadata returns static
 * entries with default 180, minimum 0 and phase Machine. The fallback in the Value getter and the
 * bound in its setter restate those entries and must be kept in step with them.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.Serialization;

namespace Obrotro.GroupPolicy.GpfxObjects.IcaMiscellanea;

[DataContract]
[Description("ObrotroGpfxSetting")]
public sealed class SessionReliabilityTimeout
{
    private readonly Dictionary<string, object> _properties;

    public SessionReliabilityTimeout()
    {
        _properties = new Dictionary<string, object>();
    }

    [DataMember]
    public Obrotro.GroupPolicy.GpfxObjects.StateDefault State
    {
        get
        {
            // Reading State on a new instance throws KeyNotFoundException because no key has been
            // written yet.
            return ((Obrotro.GroupPolicy.GpfxObjects.StateDefault)_properties["State"]);
        }
        set
        {
            _properties["State"] = value;
        }
    }

    [DataMember]
    [Description("SettingParameter")]
    public int Value
    {
        get
        {
            if (_properties.ContainsKey("Value"))
            {
                return ((int)_properties["Value"]);
            }
            else
            {
                // An unset Value reads as 180, not 1440 as in the session and server interval
                // settings.
                return 180;
            }
        }
        set
        {
            // Only negatives are refused. 0 is stored as is, and there is no upper limit short of
            // int.MaxValue.
            if (!(0 <= value))
            {
                throw new InvalidOperationException(Resources.IcaMiscellanea.NegativeValues_ValidationMessage);
            }
            _properties["Value"] = value;
        }
    }

    public void Validate()
    {
    }

    public static void Validate(int inputValue)
    {
    }

    #region Gpfx metadata section

    public static Dictionary<string, string> ReadMetadata()
    {
        // Keys are case-insensitive and added once each; a repeated key would make Add throw
        // ArgumentException.
        Dictionary<string, string> metadata = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        metadata.Add("ObrotroCategory", "ICA\\SessionReliability");
        metadata.Add("default", "180");
        metadata.Add("ValidationMin", "0");
        metadata.Add("ValidationMessage", "Resources.IcaMiscellanea.NegativeValues_ValidationMessage");
        metadata.Add("sv", "P=XA;P=XD,*,*,B;");
        metadata.Add("RelatedSettings", "AcceptSessionReliabilityConnections");
        metadata.Add("NamePrefix", "ICAPolicies");
        metadata.Add("Template.Parameter.phase", "$gpfx:Phase.Machine");
        metadata.Add("Template.Parameter.path", "ICAPolicies");
        metadata.Add("Template.Parameter.name", "SessionReliabilityTimeout");
        metadata.Add("Template.EditUI", "Obrotro.GroupPolicy.SettingUIs.EditorViews.SimpleNumeric");
        metadata.Add("Template.InternalName", "SessionReliabilityTimeout");
        return metadata;
    }

    #endregion
}
