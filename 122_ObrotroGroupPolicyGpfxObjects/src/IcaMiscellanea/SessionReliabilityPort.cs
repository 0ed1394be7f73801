/*
 * Models a numeric policy setting whose Value must lie in the TCP port range 0 to 65535, stored
 * with a StateDefault State in a private property bag. ReadMetadata returns matching static
 * entries for default 2598, ValidationMin, ValidationMax and the port validation message. Unlike
 * the other numeric settings here, it has an upper bound as well as a lower one.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.Serialization;

namespace Obrotro.GroupPolicy.GpfxObjects.IcaMiscellanea;

[DataContract]
[Description("ObrotroGpfxSetting")]
public sealed class SessionReliabilityPort
{
    private readonly Dictionary<string, object> _properties;

    public SessionReliabilityPort()
    {
        _properties = new Dictionary<string, object>();
    }

    [DataMember]
    public Obrotro.GroupPolicy.GpfxObjects.StateDefault State
    {
        get
        {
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
                // Falls back to 2598 when no Value was set, matching the "default" metadata entry.
                return 2598;
            }
        }
        set
        {
            // Both ends are inclusive: 0 and 65535 are stored. A value of -1 or 65536 throws
            // InvalidOperationException with the port message and leaves the stored value
            // unchanged.
            if (!((0 <= value)
                        && (value <= 65535)))
            {
                throw new InvalidOperationException(Resources.IcaMiscellanea.TCPPort_ValidationMessage);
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
        Dictionary<string, string> metadata = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        metadata.Add("ObrotroCategory", "ICA\\SessionReliability");
        metadata.Add("default", "2598");
        metadata.Add("ValidationMin", "0");
        metadata.Add("ValidationMax", "65535");
        metadata.Add("ValidationMessage", "Resources.IcaMiscellanea.TCPPort_ValidationMessage");
        metadata.Add("sv", "P=XA;P=XD,*,*,B;");
        // Ties the port to AcceptSessionReliabilityConnections, the template name of
        // SessionReliabilityConnections.
        metadata.Add("RelatedSettings", "AcceptSessionReliabilityConnections");
        metadata.Add("NamePrefix", "ICAPolicies");
        metadata.Add("Template.Parameter.phase", "$gpfx:Phase.Machine");
        metadata.Add("Template.Parameter.path", "ICAPolicies");
        metadata.Add("Template.Parameter.name", "SessionReliabilityPort");
        metadata.Add("Template.EditUI", "Obrotro.GroupPolicy.SettingUIs.EditorViews.SimpleNumeric");
        metadata.Add("Template.InternalName", "SessionReliabilityPort");
        return metadata;
    }

    #endregion
}
