/*
 * Holds the on/off State of a policy setting in a per-instance dictionary. Fixed metadata comes
 * from the static ReadMetadata, which files the setting under ICA\ServerLimits with default
 * "false".
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.Serialization;

namespace Obrotro.GroupPolicy.GpfxObjects.IcaMiscellanea;

[DataContract]
[Description("ObrotroGpfxSetting")]
public sealed class EnableServerIdleTimer
{
    private readonly Dictionary<string, object> _properties;

    public EnableServerIdleTimer()
    {
        _properties = new Dictionary<string, object>();
    }

    [DataMember]
    [Description("SettingParameter")]
    public Obrotro.GroupPolicy.GpfxObjects.State State
    {
        get
        {
            // The stored object is unboxed straight to State, so the entry must have been written
            // through the setter. An absent key throws KeyNotFoundException.
            return ((Obrotro.GroupPolicy.GpfxObjects.State)_properties["State"]);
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
        metadata.Add("ObrotroCategory", "ICA\\ServerLimits");
        metadata.Add("default", "false");
        metadata.Add("UI_EnabledDisabled", String.Empty);
        metadata.Add("sv", "P=XD,7.34,*,M;");
        // Points at ServerIdleTimerInterval, whose metadata in turn names EnableServerIdleTimer as
        // its related setting.
        metadata.Add("RelatedSettings", "ServerIdleTimerInterval");
        metadata.Add("NamePrefix", "ICAPolicies");
        metadata.Add("Template.Parameter.phase", "$gpfx:Phase.User");
        metadata.Add("Template.Parameter.path", "ICAPolicies");
        metadata.Add("Template.Parameter.name", "EnableServerIdleTimer");
        metadata.Add("Template.EditUI", "Obrotro.GroupPolicy.SettingUIs.EditorViews.SimpleAllowDeny");
        metadata.Add("Template.InternalName", "EnableServerIdleTimer");
        return metadata;
    }

    #endregion
}
