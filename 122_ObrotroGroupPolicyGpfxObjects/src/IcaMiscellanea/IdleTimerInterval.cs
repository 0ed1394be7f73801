/*
 * Describes a numeric policy setting. An instance keeps State and a non-negative integer Value in
 * a private property bag, and ReadMetadata returns static entries giving the default, minimum,
 * validation message and template names. Value is the member tagged as the setting parameter, and
 * its accessors enforce the same default and minimum that the metadata lists, so the two must be
 * changed together.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.Serialization;

namespace Obrotro.GroupPolicy.GpfxObjects.IcaMiscellanea;

[DataContract]
[Description("ObrotroGpfxSetting")]
public sealed class IdleTimerInterval
{
    private readonly Dictionary<string, object> _properties;

    public IdleTimerInterval()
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
            // An unset Value reads as 0, the same figure as the "default" metadata entry. For
            // example, a new instance returns 0 without storing anything.
            if (_properties.ContainsKey("Value"))
            {
                return ((int)_properties["Value"]);
            }
            else
            {
                return 0;
            }
        }
        set
        {
            // Rejects any negative number before storing. So -1 throws InvalidOperationException
            // and leaves the previous Value in place, while 0 is accepted.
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
        metadata.Add("ObrotroCategory", "ICA\\ServerLimits");
        metadata.Add("default", "0");
        metadata.Add("ValidationMin", "0");
        metadata.Add("ValidationMessage", "Resources.IcaMiscellanea.NegativeValues_ValidationMessage");
        metadata.Add("ExternalName", "IdleTimerInterval");
        metadata.Add("sv", "P=XA;P=XD,7.0,*,M;");
        metadata.Add("NamePrefix", "ICAPolicies");
        // Tagged Phase.Machine, unlike the session and server timer settings here, which use
        // Phase.User. Its template name and internal name also differ from the class name.
        metadata.Add("Template.Parameter.phase", "$gpfx:Phase.Machine");
        metadata.Add("Template.Parameter.path", "ICAPolicies");
        metadata.Add("Template.Parameter.name", "MaxIdleSessionTimeout");
        metadata.Add("Template.EditUI", "Obrotro.GroupPolicy.SettingUIs.EditorViews.SimpleNumeric");
        metadata.Add("Template.InternalName", "MaxIdleSessionLimit");
        return metadata;
    }

    #endregion
}
