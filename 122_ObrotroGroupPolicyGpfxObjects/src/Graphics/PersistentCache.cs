/*
 * Holds a persistent-cache size policy setting, with its enabled/default state, in a private
 * dictionary keyed "State" and "Value". The Value setter checks bounds before storing, and the
 * getter falls back to three million when the key is absent. ReadMetadata gives other code the
 * matching default, bounds and category.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.Serialization;
using Obrotro.Diagnostics.Tracing;

namespace Obrotro.GroupPolicy.GpfxObjects.Graphics
{
    /// <summary>
    /// Specify the maximum number of bitmaps that can be kept in the persistent cache. 
    /// </summary>
    [Description("ObrotroGpfxSetting")]
    [DataContract]
    public sealed class PersistentCache
    {
        private readonly Dictionary<string, object> _properties;

        public PersistentCache()
        {
            _properties = new Dictionary<string, object>();
        }

        [DataMember]
        public StateDefault State
        {
            // Reading State before it has been set throws KeyNotFoundException, since no default
            // is supplied.
            get { return (StateDefault)_properties["State"]; }
            set { _properties["State"] = value; }
        }

        /// <summary>
        /// Specify the maximum number of bitmaps that can be kept in the persistent cache
        /// </summary>
        [Description("SettingParameter")]
        [DataMember]
        public int Value
        {
            get
            {
                if (!_properties.ContainsKey("Value"))
                {
                    // A fallback of three million, the same figure as the metadata's "default". It
                    // is not stored.
                    return 3000000;
                }
                return (int)_properties["Value"];
            }
            set
            {
                // Together these bounds admit 0 through int.MaxValue, which the metadata writes as
                // 0x7fffffff. A negative count such as -1 throws before anything is stored.
                if (value < 0 || value > int.MaxValue)
                {
                    throw new InvalidOperationException(Resources.Graphics.PersistentCache_ValidationMessage);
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

        public static Dictionary<string, string> ReadMetadata()
        {
            // The category path places this setting under caching, not the general graphics or
            // visual display groups. A new case-insensitive dictionary is returned on each call.
            return new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase) { { "ObrotroCategory", "ICA\\Graphics\\Caching" }, { "default", "3000000" }, { "ValidationMin", "0" }, { "ValidationMax", "0x7fffffff" }, { "ValidationMessage", "Resources.Graphics.PersistentCache_ValidationMessage" }, { "sv", "P=XA;P=XD,*,7.15,B;" }, { "NamePrefix", "GraphicsPolicies" }, { "Template.Parameter.phase", "$cpt:Phase.Machine" }, { "Template.Parameter.path", "GraphicsPolicies" }, { "Template.Parameter.name", "PersistentCache" }, { "Template.EditUI", "Obrotro.GroupPolicy.SettingUIs.EditorViews.SimpleNumeric" }, { "Template.InternalName", "PersistentCache" } };
        }
    }
}
