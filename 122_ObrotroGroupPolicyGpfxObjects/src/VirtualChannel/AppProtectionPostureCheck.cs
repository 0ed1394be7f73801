namespace Obrotro.GroupPolicy.GpfxObjects.VirtualChannel;

using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Runtime.Serialization;
using Obrotro.GroupPolicy.GpfxObjects.Resources;

/// <summary>
/// Settings class for AppProtectionPostureCheck.
/// </summary>
[Description("ObrotroGpfxSetting")]
[DataContract]
public sealed class AppProtectionPostureCheck
{
    /// <summary>
    /// The properties
    /// </summary>
    private readonly Dictionary<string, object> _properties;

    /// <summary>
    /// Initializes a new instance of the <see cref="AppProtectionPostureCheck"/> class.
    /// </summary>
    /// <param name="initialValues">The initial value of properties.</param>
    public AppProtectionPostureCheck(Collection<string> initialValues)
    {
        this._properties = new Dictionary<string, object>();
        // The caller's collection is stored as given, so later changes to it show through Values.
        // A null argument is stored as null, and Values then returns null.
        this._properties["Values"] = initialValues;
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
    /// Gets or sets the Values.
    /// </summary>
    [Description("SettingParameter")]
    [DataMember]
    public Collection<string> Values
    {
        get
        {
            // The key is always set by the constructor, so this fallback is reached only if the
            // entry is removed elsewhere.
            if (!this._properties.ContainsKey("Values"))
            {
                // A fresh collection is built on each call, so items added to it are not kept.
                return new Collection<string>();
            }

            // Values has no setter; callers change the list in place through the returned
            // collection.
            return (Collection<string>)this._properties["Values"];
        }
    }

    /// <summary>
    /// Validates this setting of type AppProtectionPostureCheck.
    /// </summary>
    public void Validate()
    {
    }

    /// <summary>
    /// Returns the metadata of AppProtectionPostureCheck.
    /// </summary>
    public static Dictionary<string, string> ReadMetadata()
    {
        return new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase)
        {
            { "ObrotroCategory", @"ICA\AppProtection" },
            { "default", string.Empty },
            { "sv", "P=XD,7.39,*,B;" },
            { "Template.Parameter.phase", "$gpfx:Phase.Machine" },
            { "Template.Parameter.path", "AppProtectionPolicies" },
            { "Template.Parameter.name", "AppProtectionPostureCheck" },
            { "Template.EditUI", "Obrotro.GroupPolicy.SettingUIs.EditorViews.SimpleMultiString" },
            { "Template.InternalName", "AppProtectionPostureCheck" },
            };
    }
}
