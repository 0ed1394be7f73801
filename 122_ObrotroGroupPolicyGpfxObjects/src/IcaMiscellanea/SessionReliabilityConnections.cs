/*
 * Describes an on/off policy setting whose only parameter, State, is typed StateAllowed and held
 * in a per-instance property bag. ReadMetadata returns static entries filing it under
 * ICA\SessionReliability with default "true".
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.Serialization;

namespace Obrotro.GroupPolicy.GpfxObjects.IcaMiscellanea;

[DataContract]
[Description("ObrotroGpfxSetting")]
public sealed class SessionReliabilityConnections
{
    private readonly Dictionary<string, object> _properties;

    public SessionReliabilityConnections()
    {
        _properties = new Dictionary<string, object>();
    }

    [DataMember]
    [Description("SettingParameter")]
    public Obrotro.GroupPolicy.GpfxObjects.StateAllowed State
    {
        get
        {
            // Unboxes to StateAllowed, not State, so an entry must hold that type. A missing entry
            // throws KeyNotFoundException.
            return ((Obrotro.GroupPolicy.GpfxObjects.StateAllowed)_properties["State"]);
        }
        set
        {
            _properties["State"] = value;
        }
    }

    public void Validate()
    {
    }

    #region Gpfx metadata section

    public static Dictionary<string, string> ReadMetadata()
    {
        Dictionary<string, string> metadata = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        metadata.Add("ObrotroCategory", "ICA\\SessionReliability");
        metadata.Add("default", "true");
        metadata.Add("ExternalName", "SessionReliabilityConnections");
        metadata.Add("sv", "P=XA;P=XD,*,*,B;");
        // Names SessionReliabilityTimeout. That setting and SessionReliabilityPort both name
        // AcceptSessionReliabilityConnections, this class's template name.
        metadata.Add("RelatedSettings", "SessionReliabilityTimeout");
        metadata.Add("NamePrefix", "ICAPolicies");
        // Uses Phase.Machine, shared with the port and timeout settings, whereas the session timer
        // switches use Phase.User.
        metadata.Add("Template.Parameter.phase", "$gpfx:Phase.Machine");
        metadata.Add("Template.Parameter.path", "ICAPolicies");
        metadata.Add("Template.Parameter.name", "AcceptSessionReliabilityConnections");
        metadata.Add("Template.EditUI", "Obrotro.GroupPolicy.SettingUIs.EditorViews.SimpleAllowDeny");
        metadata.Add("Template.InternalName", "AcceptSessionReliabilityConnections");
        return metadata;
    }

    #endregion
}
