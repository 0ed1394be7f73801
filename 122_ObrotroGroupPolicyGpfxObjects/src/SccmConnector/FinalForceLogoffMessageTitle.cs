/*
 * Keeps a title-text setting whose unset Value is a placeholder token standing for resource
 * default text. Reading Value first turns a stored token into that text and writes it back into
 * the dictionary, then falls back to the token when nothing is stored. Text must be non-blank and
 * no longer than 80 characters, checked by the setter, by the instance Validate when State is
 * Enabled, and by the static Validate. LocalizedValue and ReadMetadata expose the token for
 * callers outside an instance.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.Serialization;

namespace Obrotro.GroupPolicy.GpfxObjects.SccmConnector
{
    [Description(@"ObrotroGpfxSetting")]
    [DataContract]
    public sealed class FinalForceLogoffMessageTitle
    {
        #region statepart
        [DataMember]
        public StateDefault State
        {
            get { return (StateDefault)this._properties["State"]; }
            set
            {
                this._properties["State"] = value;
            }
        }

        #endregion
        #region valuepart
        private const string _name = "FinalForceLogoffMessageTitle_Default";
        private const string _code = "#FinalForceLogoffMessageTitle_Default#";

        /// <summary>
        /// Only an exact, case-sensitive match with the token is resolved by resource name;
        /// everything else comes back as given.
        /// </summary>
        public static string LocalizedValue(string s)
        {
            if (s == _code)
                return Resources.SccmConnector.ResourceManager.GetString(_name);
            return s;
        }

        [Description(@"SettingParameter")]
        [DataMember]
        public string Value
        {
            get
            {
                // Must run before the ContainsKey test so that a stored token is never returned
                // from the getter.
                OnGettingValue();

                if (!this._properties.ContainsKey("Value"))
                {
                    return _code;
                }
                return (string)this._properties["Value"];
            }
            set
            {
                // Blank means null, empty or whitespace-only. The 80-character limit applies to
                // the untrimmed text, so 78 letters plus two spaces pass and 81 characters fail.
                if (string.IsNullOrEmpty(value?.Trim()) || value.Length > 80)
                    throw new InvalidOperationException(Resources.SccmConnector.FinalForceLogoffMessageTitleInvalid_ValidationMessage);
                this._properties["Value"] = value;
            }
        }

        #endregion
        private readonly Dictionary<string, object> _properties;

        public FinalForceLogoffMessageTitle()
        {
            this._properties = new Dictionary<string, object>();
        }

        private void OnGettingValue()
        {
            // Uses the typed resource property of the same name that LocalizedValue fetches by
            // key.
            if (this._properties.ContainsKey("Value") && (string)this._properties["Value"] == _code)
                _properties["Value"] = Resources.SccmConnector.FinalForceLogoffMessageTitle_Default;
        }

        public void Validate()
        {
            if (this.State == StateDefault.Enabled)
            {
                // An unset Value is tested as the token, which is short and non-blank, so enabling
                // the setting without text still passes.
                if (string.IsNullOrEmpty(this.Value?.Trim()) || this.Value.Length > 80)
                    throw new InvalidOperationException(Resources.SccmConnector.FinalForceLogoffMessageTitleInvalid_ValidationMessage);
            }
        }

        public static void Validate(string inputValue)
        {
            if (string.IsNullOrEmpty(inputValue?.Trim()) || inputValue.Length > 80)
                throw new InvalidOperationException(Resources.SccmConnector.ResourceManager.GetString("FinalForceLogoffMessageTitleInvalid_ValidationMessage"));
        }

        public static Dictionary<string, string> ReadMetadata()
        {
            return new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase)
            {
                {@"ObrotroCategory","ConfigMgr"},
                {@"default","#FinalForceLogoffMessageTitle_Default#"},
                {@"ValueToValidate","Value"},
                {@"ValidationExpression","string.IsNullOrEmpty(#ValueToValidate#?.Trim()) || #ValueToValidate#.Length > 80"},
                {@"ValidationMessage","Resources.SccmConnector.FinalForceLogoffMessageTitleInvalid_ValidationMessage"},
                {@"sv","P=XA,6.5,6.5;P=XD,7.1,*,B;"},
                {@"NamePrefix","XenAppPolicy"},
                {@"Template.Parameter.phase","$gpfx:Phase.Machine"},
                {@"Template.Parameter.path","ConfigMgr\\XenApp Agent"},
                {@"Template.Parameter.name","FinalForceLogoffMessageTitle"},
                {@"Template.EditUI","Obrotro.GroupPolicy.SettingUIs.EditorViews.SimpleString"},
                {@"Template.InternalName","FinalForceLogoffMessageTitle"},
            };
        }
    }
}
