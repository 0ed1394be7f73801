namespace Obrotro.GroupPolicy.GpfxObjects.VdaMiscellanea;

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.Serialization;
using Obrotro.GroupPolicy.GpfxObjects.Resources;

/// <summary>
/// Settings class for ConcurrentLogonsTolerance.
/// </summary>
[Description("ObrotroGpfxSetting")]
[DataContract]
public sealed class ConcurrentLogonsTolerance
{
    /// <summary>
    /// The properties
    /// </summary>
    private readonly Dictionary<string, object> _properties;

    /// <summary>
    /// Initializes a new instance of the <see cref="ConcurrentLogonsTolerance"/> class.
    /// </summary>
    public ConcurrentLogonsTolerance()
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
                // An unset value reads as 2, matching "default" and "InitialValue".
                return 2;
            }

            return (int)this._properties["Value"];
        }

        set
        {
            // 0 and negative values other than -1 throw; -1 means disabled.
            if (value != -1 && value < 1)
            {
                throw new InvalidOperationException(global::Obrotro.GroupPolicy.GpfxObjects.Resources.VdaMiscellanea.Error_ValueMustBePositive);
            }

            this._properties["Value"] = value;
        }
    }

    /// <summary>
    /// Validates this setting of type ConcurrentLogonsTolerance.
    /// </summary>
    public void Validate()
    {
        // The check applies only when the state is Enabled, and -1 is exempt.
        if (this.State == StateDefault.Enabled && this.Value != -1)
        {
            if (this.Value < 1)
            {
                throw new InvalidOperationException(global::Obrotro.GroupPolicy.GpfxObjects.Resources.VdaMiscellanea.Error_ValueMustBePositive);
            }
        }
    }

    /// <summary>
    /// Validates the value of this setting of type ConcurrentLogonsTolerance.
    /// </summary>
    /// <param name="inputValue">The value of this setting.</param>
    public static void Validate(int inputValue)
    {
        if (inputValue != -1)
        {
            if (inputValue < 1)
            {
                // The message is looked up by resource name at runtime, so it must match the
                // resource key.
                throw new InvalidOperationException(global::Obrotro.GroupPolicy.GpfxObjects.Resources.VdaMiscellanea.ResourceManager.GetString("Error_ValueMustBePositive"));
            }
        }
    }

    /// <summary>
    /// A utility function to format the value of a setting of type ConcurrentLogonsTolerance from its string form in GP data.
    /// </summary>
    /// <param name="value">The raw value of a setting.</param>
    /// <returns>The formatted value</returns>
    public static string FormatValue(string value)
    {
        // Only the exact string "-1" is shown as Disabled.
        if (value == "-1")
        {
            return global::Obrotro.GroupPolicy.GpfxObjects.Resources.VdaMiscellanea.Disabled;
        }

        return value;
    }

    /// <summary>
    /// Returns the metadata of ConcurrentLogonsTolerance.
    /// </summary>
    public static Dictionary<string, string> ReadMetadata()
    {
        return new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase)
        {
            { "ObrotroCategory", "LoadManagement" },
            { "default", "2" },
            { "InitialValue", "2" },
            { "DisabledValue", "-1" },
            { "ValueToValidate", "Value" },
            { "ValidationExpression", "#ValueToValidate# != -1 && #ValueToValidate# < 1" },
            { "ValidationMin", "-1" },
            { "ValidationMax", "2147483647" },
            { "ValidationMessage", "Resources.VdaMiscellanea.Error_ValueMustBePositive" },
            { "sv", "P=XD,7.0,*,M;" },
            { "EditUI", "ToggledInteger" },
            { "RelatedSettings", "MaximumNumberOfSessions;CPUUsage;DiskUsage;MemoryUsage;MemoryUsageBaseLoad" },
            { "NamePrefix", "LoadManagement" },
            { "Template.Parameter.phase", "$gpfx:Phase.Machine" },
            { "Template.Parameter.path", "LoadManagement" },
            { "Template.Parameter.name", "ConcurrentLogonsTolerance" },
            { "Template.EditUI", "Obrotro.GroupPolicy.SettingUIs.EditorViews.SimpleNumeric" },
            { "Template.InternalName", "ConcurrentLogonsTolerance" },
            };
    }
}
