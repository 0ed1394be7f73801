/*
 * Represents a numeric policy setting: a StateDefault State and an integer Value share one
 * per-instance property bag. ReadMetadata reports the static category, default 1440, minimum 0,
 * validation message, editor view and template names. Value is the member tagged as the setting
 * parameter; its getter falls back to 1440 and its setter refuses negatives, matching the
 * metadata.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.Serialization;

namespace Obrotro.GroupPolicy.GpfxObjects.IcaMiscellanea;

[DataContract]
[Description("ObrotroGpfxSetting")]
public sealed class SessionIdleTimerInterval
{
    /// <summary>
    /// Readonly reference created in the constructor. Entries are added only through the State and
    /// Value setters.
    /// </summary>
    private readonly Dictionary<string, object> _properties;

    public SessionIdleTimerInterval()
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
                return 1440;
            }
        }
        set
        {
            // For example, setting 60 stores 60. Setting -1 throws InvalidOperationException, and
            // a later read still returns the earlier value or 1440.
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
        Dictionary<string, string> metadata = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        metadata.Add("ObrotroCategory", "ICA\\SessionLimits");
        metadata.Add("default", "1440");
        metadata.Add("ValidationMin", "0");
        metadata.Add("ValidationMessage", "Resources.IcaMiscellanea.NegativeValues_ValidationMessage");
        metadata.Add("sv", "P=XD,*,*,S;");
        // Names EnableSessionIdleTimer, matching the template name of SessionIdleTimer.
        metadata.Add("RelatedSettings", "EnableSessionIdleTimer");
        metadata.Add("NamePrefix", "ICAPolicies");
        metadata.Add("Template.Parameter.phase", "$gpfx:Phase.User");
        metadata.Add("Template.Parameter.path", "ICAPolicies");
        metadata.Add("Template.Parameter.name", "SessionIdleTimerInterval");
        metadata.Add("Template.EditUI", "Obrotro.GroupPolicy.SettingUIs.EditorViews.SimpleNumeric");
        metadata.Add("Template.InternalName", "SessionIdleTimerInterval");
        return metadata;
    }

    #endregion
}
