namespace Obrotro.GroupPolicy.GpfxObjects.VdaMiscellanea;

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.Serialization;
using Obrotro.GroupPolicy.GpfxObjects.Resources;

/// <summary>
/// Settings class for CPUUsage.
/// </summary>
[Description("ObrotroGpfxSetting")]
[DataContract]
public sealed class CPUUsage
{
    /// <summary>
    /// The properties
    /// </summary>
    private readonly Dictionary<string, object> _properties;

    /// <summary>
    /// Initializes a new instance of the <see cref="CPUUsage"/> class.
    /// </summary>
    public CPUUsage()
    {
        this._properties = new Dictionary<string, object>();
    }

    /// <summary>
    /// Gets or sets the State.
    /// </summary>
    [DataMember]
    public StateDefault State
    {
        get
        {
            return (StateDefault)this._properties["State"];
        }

        set
        {
            this._properties["State"] = value;
        }
    }

    /// <summary>
    /// Gets or sets the Value.
    /// </summary>
    [Description("SettingParameter")]
    [DataMember]
    public int Value
    {
        get
        {
            if (!this._properties.ContainsKey("Value"))
            {
                // -1 is the disabled marker, and it is also what an unset value reads as, matching
                // "default" and "DisabledValue".
                return -1;
            }

            return (int)this._properties["Value"];
        }

        set
        {
            // -1 is exempt from the range check so the setting can be switched off.
            if (value != -1)
            {
                // Otherwise the value is a percentage from 1 to 100; for example, 0 and 101 throw.
                if (value < 1 || value > 100)
                {
                    throw new InvalidOperationException(global::Obrotro.GroupPolicy.GpfxObjects.Resources.VdaMiscellanea.Error_UsageOutOfRange);
                }
            }

            this._properties["Value"] = value;
        }
    }

    /// <summary>
    /// Validates this setting of type CPUUsage.
    /// </summary>
    public void Validate()
    {
        // The range is checked only when the state is Enabled, so a disabled or unconfigured
        // setting passes whatever Value holds.
        if (this.State == StateDefault.Enabled && this.Value != -1)
        {
            if (this.Value < 1 || this.Value > 100)
            {
                throw new InvalidOperationException(global::Obrotro.GroupPolicy.GpfxObjects.Resources.VdaMiscellanea.Error_UsageOutOfRange);
            }
        }
    }

    /// <summary>
    /// Validates the value of this setting of type CPUUsage.
    /// </summary>
    /// <param name="inputValue">The value of this setting.</param>
    public static void Validate(int inputValue)
    {
        if (inputValue != -1)
        {
            if (inputValue < 1 || inputValue > 100)
            {
                // This looks up the message by name at runtime, while the other checks use the
                // generated property; both read the same resource key.
                throw new InvalidOperationException(global::Obrotro.GroupPolicy.GpfxObjects.Resources.VdaMiscellanea.ResourceManager.GetString("Error_UsageOutOfRange"));
            }
        }
    }

    /// <summary>
    /// A utility function to format the value of a setting of type CPUUsage from its string form in GP data.
    /// </summary>
    /// <param name="value">The raw value of a setting.</param>
    /// <returns>The formatted value</returns>
    public static string FormatValue(string value)
    {
        // Only the exact string "-1" is shown as Disabled; for example, "-01" or " -1" are
        // returned unchanged.
        if (value == "-1")
        {
            return global::Obrotro.GroupPolicy.GpfxObjects.Resources.VdaMiscellanea.Disabled;
        }

        return value;
    }

    /// <summary>
    /// Returns the metadata of CPUUsage.
    /// </summary>
    public static Dictionary<string, string> ReadMetadata()
    {
        return new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase)
        {
            { "ObrotroCategory", "LoadManagement" },
            { "default", "-1" },
            { "InitialValue", "90" },
            { "sv", "P=XD,7.0,*,M;" },
            { "DisabledValue", "-1" },
            { "ValueToValidate", "Value" },
            { "ValidationExpression", "#ValueToValidate# != -1 && (#ValueToValidate# < 1 || #ValueToValidate# > 100)" },
            { "ValidationMessage", "Resources.VdaMiscellanea.Error_UsageOutOfRange" },
            { "EditUI", "ToggledInteger" },
            { "RelatedSettings", "MaximumNumberOfSessions;ConcurrentLogonsTolerance;DiskUsage;MemoryUsage;MemoryUsageBaseLoad" },
            { "NamePrefix", "LoadManagement" },
            { "Template.Parameter.phase", "$gpfx:Phase.Machine" },
            { "Template.Parameter.path", "LoadManagement" },
            { "Template.Parameter.name", "CPUUsage" },
            { "Template.EditUI", "Obrotro.GroupPolicy.SettingUIs.EditorViews.SimpleNumeric" },
            { "Template.InternalName", "CPUUsage" },
            };
    }
}
