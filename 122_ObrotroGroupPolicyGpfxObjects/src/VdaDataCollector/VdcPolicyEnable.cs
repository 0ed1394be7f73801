/*
 * Holds a single State value in a private dictionary and returns static metadata describing its
 * default, path and allow/deny editor. Unlike the neighbouring settings there is no separate
 * Value; State itself is marked as the setting parameter.
 */
using System;
using System.ComponentModel;
using System.Runtime.Serialization;
using System.Collections.Generic;

namespace Obrotro.GroupPolicy.GpfxObjects.VdaDataCollector
{
    [DataContract]
    [Description("ObrotroGpfxSetting")]
    public sealed class VdcPolicyEnable
    {
        #region Constructor

        public VdcPolicyEnable()
        {
            _properties = new Dictionary<string, object>();
        }

        #endregion

        #region Properties

        [DataMember]
        [Description("SettingParameter")]
        public State State
        {
            // There is no fallback here: reading before assignment throws KeyNotFoundException, so
            // the metadata "default" of "true" is not applied by this getter.
            get { return (State) _properties["State"]; }
            set { _properties["State"] = value; }
        }

        #endregion

        #region Private Fields

        /// <summary>
        /// Storage for all the Policy Properties data
        /// </summary>
        private readonly Dictionary<string, object> _properties;

        #endregion

        public void Validate()
        {
        }

        /// <summary>
        /// Get additional scripting attributes of this class
        /// </summary>
        /// <returns>A dictionary of name-value pairs</returns>
        public static Dictionary<string, string> ReadMetadata()
        {
            // A new case-insensitive dictionary is built per call; compared with the sibling
            // settings, its "sv" entry is shorter and it adds a UI_EnabledDisabled key.
            var metadata = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase)
            {
                {"ObrotroCategory", "VdaDataCollection"},{"default", "true"},{"UI_EnabledDisabled", string.Empty},{"sv", "P=XD,7.24,*,B;"},{"Template.Parameter.phase", "$cpt:Phase.Machine"},{"Template.Parameter.path", "VdaDataCollection\\VdcFeatureToggle"},{"Template.Parameter.name", "VdcPolicyEnable"},{"Template.EditUI", "Obrotro.GroupPolicy.SettingUIs.EditorViews.SimpleAllowDeny"},{"Template.InternalName", "VdcPolicyEnable"}
            };
            return metadata;
        }
    }
}
