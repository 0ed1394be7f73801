namespace Obrotro.GroupPolicy.GpfxObjects.VirtualChannel;

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.Serialization;
using Obrotro.GroupPolicy.GpfxObjects.Resources;

/// <summary>
/// Settings class for VirtualChannelWhiteListLogThrottling.
/// </summary>
[Description("ObrotroGpfxSetting")]
[DataContract]
public sealed class VirtualChannelWhiteListLogThrottling
{
    /// <summary>
    /// The properties
    /// </summary>
    private readonly Dictionary<string, object> _properties;

    /// <summary>
    /// Initializes a new instance of the <see cref="VirtualChannelWhiteListLogThrottling"/> class.
    /// </summary>
    public VirtualChannelWhiteListLogThrottling()
    {
        // State has no default, so reading State before it is set throws KeyNotFoundException;
        // only Value falls back when absent.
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
            // An unset Value reads as 2, matching the "default" entry in ReadMetadata, so the
            // getter and the editor agree without storing anything.
            if (!this._properties.ContainsKey("Value"))
            {
                return 2;
            }

            return (int)this._properties["Value"];
        }

        set
        {
            // Accepts 1 through 24 inclusive; the bounds must stay equal to ValidationMin and
            // ValidationMax in ReadMetadata.
            if (value < 1 || value > 24)
            {
                throw new InvalidOperationException(global::Obrotro.GroupPolicy.GpfxObjects.Resources.VirtualChannel.VirtualChannelWhiteListLogThrottling_ValidationMessage);
            }

            this._properties["Value"] = value;
        }
    }

    /// <summary>
    /// Validates this setting of type VirtualChannelWhiteListLogThrottling.
    /// </summary>
    public void Validate()
    {
    }

    /// <summary>
    /// Validates the value of this setting of type VirtualChannelWhiteListLogThrottling.
    /// </summary>
    /// <param name="inputValue">The value of this setting.</param>
    public static void Validate(int inputValue)
    {
    }

    /// <summary>
    /// Returns the metadata of VirtualChannelWhiteListLogThrottling.
    /// </summary>
    public static Dictionary<string, string> ReadMetadata()
    {
        // Keys compare case-insensitively, so "Default" and "default" find the same entry.
        return new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase)
        {
            { "ObrotroCategory", "ICA" },
            { "default", "2" },
            { "ValidationMin", "1" },
            { "ValidationMax", "24" },
            { "ValidationMessage", "Resources.VirtualChannel.VirtualChannelWhiteListLogThrottling_ValidationMessage" },
            { "sv", "P=XD,7.39,*,B;" },
            { "RelatedSettings", "VirtualChannelWhiteList;VirtualChannelWhiteListLogging" },
            { "NamePrefix", "VCPolicies" },
            { "Template.Parameter.phase", "$gpfx:Phase.Machine" },
            { "Template.Parameter.path", "VCPolicies" },
            { "Template.Parameter.name", "VirtualChannelWhiteListLogThrottling" },
            { "Template.EditUI", "Obrotro.GroupPolicy.SettingUIs.EditorViews.SimpleNumeric" },
            { "Template.InternalName", "VirtualChannelWhiteListLogThrottling" },
            };
    }
}
