namespace Obrotro.GroupPolicy.GpfxObjects.VdaMiscellanea;

using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Runtime.Serialization;
using Obrotro.GroupPolicy.GpfxObjects.Resources;

/// <summary>
/// Settings class for StorefrontAccountsList.
/// </summary>
[Description("ObrotroGpfxSetting")]
[DataContract]
public sealed class StorefrontAccountsList
{
    /// <summary>
    /// The properties
    /// </summary>
    private readonly Dictionary<string, object> _properties;

    /// <summary>
    /// Initializes a new instance of the <see cref="StorefrontAccountsList"/> class.
    /// </summary>
    /// <param name="initialValues">The initial value of properties.</param>
    public StorefrontAccountsList(Collection<string> initialValues)
    {
        this._properties = new Dictionary<string, object>();
        // The caller's collection is stored by reference, and a null argument makes Values return
        // null.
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
            // The constructor always sets the key, so this branch is a fallback only.
            if (!this._properties.ContainsKey("Values"))
            {
                // A new empty collection is built on each call, so additions to it are lost.
                return new Collection<string>();
            }

            // There is no setter; entries are changed by editing the returned collection.
            return (Collection<string>)this._properties["Values"];
        }
    }

    /// <summary>
    /// Validates this setting of type StorefrontAccountsList.
    /// </summary>
    public void Validate()
    {
    }

    /// <summary>
    /// Returns the metadata of StorefrontAccountsList.
    /// </summary>
    public static Dictionary<string, string> ReadMetadata()
    {
        // "RegistryOperation" set to "AppendList" means the entries are appended to a list.
        return new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase)
        {
            { "ObrotroCategory", "Receiver" },
            { "default", "" },
            { "EditUI", "SimpleMultilineString" },
            { "RegistryOperation", "AppendList" },
            { "sv", "P=XD,7.0,*;G=RECEIVER" },
            { "NamePrefix", "Policies" },
            { "Template.Parameter.phase", "$gpfx:Phase.User" },
            { "Template.Parameter.path", "Receiver\\" },
            { "Template.Parameter.name", "Storefronts" },
            { "Template.EditUI", "Obrotro.GroupPolicy.SettingUIs.EditorViews.SimpleMultiString" },
            { "Template.InternalName", "StorefrontAccountsList" },
            };
    }
}
