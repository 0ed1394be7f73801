/*
 * Models an on/off policy setting whose only parameter is State, stored in a private dictionary.
 * ReadMetadata returns its static description under ICA\SessionLimits. Unlike the other timer
 * switches here, its metadata default is "true", and it also lists ValidationMin and
 * ValidationMessage entries.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.Serialization;

namespace Obrotro.GroupPolicy.GpfxObjects.IcaMiscellanea;

[DataContract]
[Description("ObrotroGpfxSetting")]
public sealed class SessionIdleTimer
{
    private readonly Dictionary<string, object> _properties;

    public SessionIdleTimer()
    {
        _properties = new Dictionary<string, object>();
    }

    [DataMember]
    [Description("SettingParameter")]
    public Obrotro.GroupPolicy.GpfxObjects.State State
    {
        get
        {
            // Throws KeyNotFoundException when State was never assigned. The "true" default in the
            // metadata is not applied by this getter.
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
        metadata.Add("ObrotroCategory", "ICA\\SessionLimits");
        metadata.Add("default", "true");
        metadata.Add("ValidationMin", "0");
        metadata.Add("ValidationMessage", "Resources.IcaMiscellanea.NegativeValues_ValidationMessage");
        metadata.Add("UI_EnabledDisabled", String.Empty);
        metadata.Add("ExternalName", "SessionIdleTimer");
        metadata.Add("sv", "P=XD,*,*,S;");
        // Pairs with SessionIdleTimerInterval, whose metadata names EnableSessionIdleTimer, this
        // class's template name.
        metadata.Add("RelatedSettings", "SessionIdleTimerInterval");
        metadata.Add("NamePrefix", "ICAPolicies");
        metadata.Add("Template.Parameter.phase", "$gpfx:Phase.User");
        metadata.Add("Template.Parameter.path", "ICAPolicies");
        metadata.Add("Template.Parameter.name", "EnableSessionIdleTimer");
        metadata.Add("Template.EditUI", "Obrotro.GroupPolicy.SettingUIs.EditorViews.SimpleAllowDeny");
        metadata.Add("Template.InternalName", "EnableSessionIdleTimer");
        return metadata;
    }

    #endregion
}
