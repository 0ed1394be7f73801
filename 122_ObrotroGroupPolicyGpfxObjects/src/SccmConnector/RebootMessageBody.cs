/*
 * Models a message-text setting: State plus a string Value that defaults to a placeholder token
 * for resource default text. On every read, the getter first rewrites a stored token into the
 * default text, then returns the stored text or, with nothing stored, the token. The setter, the
 * instance Validate (only when State is Enabled) and the static Validate all reject null, blank
 * and over-3072-character text with the same resource message.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.Serialization;

namespace Obrotro.GroupPolicy.GpfxObjects.SccmConnector
{
    [Description(@"ObrotroGpfxSetting")]
    [DataContract]
    public sealed class RebootMessageBody
    {
        #region statepart
        [DataMember]
        public StateDefault State
        {
            // No initial State is stored, so this cast works only after a setter call; otherwise
            // the indexer throws KeyNotFoundException.
            get { return (StateDefault)this._properties["State"]; }
            set
            {
                this._properties["State"] = value;
            }
        }

        #endregion
        #region valuepart
        private const string _name = "RebootMessageBody_Default";
        private const string _code = "#RebootMessageBody_Default#";

        /// <summary>
        /// Uses ordinal equality with the token and fetches the default by resource name; other
        /// input, including null, is returned unchanged.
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
                // Called on each read, before the key check, so both Validate and callers see
                // resolved text whenever a token was stored.
                OnGettingValue();

                if (!this._properties.ContainsKey("Value"))
                {
                    return _code;
                }
                return (string)this._properties["Value"];
            }
            set
            {
                // The trim only decides blankness; length is measured on the text as given, so
                // 3070 letters plus three spaces, 3073 in all, fails.
                if (string.IsNullOrEmpty(value?.Trim()) || value.Length > 3072)
                    throw new InvalidOperationException(Resources.SccmConnector.RebootMessageBodyInvalid_ValidationMessage);
                this._properties["Value"] = value;
            }
        }

        #endregion
        private readonly Dictionary<string, object> _properties;

        public RebootMessageBody()
        {
            this._properties = new Dictionary<string, object>();
        }

        private void OnGettingValue()
        {
            // Only an exact token is replaced; text that merely contains the token is stored and
            // returned as is.
            if (this._properties.ContainsKey("Value") && (string)this._properties["Value"] == _code)
                _properties["Value"] = Resources.SccmConnector.RebootMessageBody_Default;
        }

        public void Validate()
        {
            if (this.State == StateDefault.Enabled)
            {
                // With no Value stored, this checks the token, which passes both conditions.
                if (string.IsNullOrEmpty(this.Value?.Trim()) || this.Value.Length > 3072)
                    throw new InvalidOperationException(Resources.SccmConnector.RebootMessageBodyInvalid_ValidationMessage);
            }
        }

        public static void Validate(string inputValue)
        {
            if (string.IsNullOrEmpty(inputValue?.Trim()) || inputValue.Length > 3072)
                throw new InvalidOperationException(Resources.SccmConnector.ResourceManager.GetString("RebootMessageBodyInvalid_ValidationMessage"));
        }

        public static Dictionary<string, string> ReadMetadata()
        {
            return new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase)
            {
                {@"ObrotroCategory","ConfigMgr"},
                {@"default","#RebootMessageBody_Default#"},
                {@"ValueToValidate","Value"},
                {@"ValidationExpression","string.IsNullOrEmpty(#ValueToValidate#?.Trim()) || #ValueToValidate#.Length > 3072"},
                {@"ValidationMessage","Resources.SccmConnector.RebootMessageBodyInvalid_ValidationMessage"},
                {@"sv","P=XA,6.5,6.5;P=XD,7.1,*,B;"},
                {@"NamePrefix","XenAppPolicy"},
                {@"Template.Parameter.phase","$gpfx:Phase.Machine"},
                {@"Template.Parameter.path","ConfigMgr\\XenApp Agent"},
                {@"Template.Parameter.name","RebootMessageBody"},
                {@"Template.EditUI","Obrotro.GroupPolicy.SettingUIs.EditorViews.SimpleString"},
                {@"Template.InternalName","RebootMessageBody"},
            };
        }
    }
}
