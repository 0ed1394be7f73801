/*
 * Stores a message-body setting where a placeholder token stands in for resource default text
 * until real text is assigned. The Value getter resolves a stored token into the default text and
 * writes it back; otherwise it returns the stored text or, if none, the token. Text must not be
 * null or whitespace-only and may hold up to 3072 characters. This is checked on assignment, by
 * the instance Validate while State is Enabled, and by the static Validate.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.Serialization;

namespace Obrotro.GroupPolicy.GpfxObjects.SccmConnector
{
    [Description(@"ObrotroGpfxSetting")]
    [DataContract]
    public sealed class ForceLogoffMessageBody
    {
        #region statepart
        [DataMember]
        public StateDefault State
        {
            // Reading State before it is assigned throws KeyNotFoundException from the dictionary.
            get { return (StateDefault)this._properties["State"]; }
            set
            {
                this._properties["State"] = value;
            }
        }

        #endregion
        #region valuepart
        private const string _name = "ForceLogoffMessageBody_Default";
        private const string _code = "#ForceLogoffMessageBody_Default#";

        /// <summary>
        /// Gives callers holding only a string the display text: the token becomes the resource
        /// looked up by name, and anything else is left untouched.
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
                OnGettingValue();

                if (!this._properties.ContainsKey("Value"))
                {
                    // Returned unresolved, because OnGettingValue only rewrites a token that is
                    // actually stored.
                    return _code;
                }
                return (string)this._properties["Value"];
            }
            set
            {
                // A value of 3072 characters passes and one of 3073 fails, with leading and
                // trailing spaces counted; a value of only tabs or spaces fails as blank.
                if (string.IsNullOrEmpty(value?.Trim()) || value.Length > 3072)
                    throw new InvalidOperationException(Resources.SccmConnector.ForceLogoffMessageBodyInvalid_ValidationMessage);
                this._properties["Value"] = value;
            }
        }

        #endregion
        private readonly Dictionary<string, object> _properties;

        public ForceLogoffMessageBody()
        {
            this._properties = new Dictionary<string, object>();
        }

        private void OnGettingValue()
        {
            // Replaces the token in place, so after one read the dictionary holds the default text
            // and the token is gone.
            if (this._properties.ContainsKey("Value") && (string)this._properties["Value"] == _code)
                _properties["Value"] = Resources.SccmConnector.ForceLogoffMessageBody_Default;
        }

        public void Validate()
        {
            if (this.State == StateDefault.Enabled)
            {
                if (string.IsNullOrEmpty(this.Value?.Trim()) || this.Value.Length > 3072)
                    throw new InvalidOperationException(Resources.SccmConnector.ForceLogoffMessageBodyInvalid_ValidationMessage);
            }
        }

        public static void Validate(string inputValue)
        {
            if (string.IsNullOrEmpty(inputValue?.Trim()) || inputValue.Length > 3072)
                throw new InvalidOperationException(Resources.SccmConnector.ResourceManager.GetString("ForceLogoffMessageBodyInvalid_ValidationMessage"));
        }

        public static Dictionary<string, string> ReadMetadata()
        {
            // Built fresh on each call with case-insensitive keys; its default is the token, not
            // the resolved text, which LocalizedValue turns into display text.
            return new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase)
            {
                {@"ObrotroCategory","ConfigMgr"},
                {@"default","#ForceLogoffMessageBody_Default#"},
                {@"ValueToValidate","Value"},
                {@"ValidationExpression","string.IsNullOrEmpty(#ValueToValidate#?.Trim()) || #ValueToValidate#.Length > 3072"},
                {@"ValidationMessage","Resources.SccmConnector.ForceLogoffMessageBodyInvalid_ValidationMessage"},
                {@"sv","P=XA,6.5,6.5;P=XD,7.1,*,M;"},
                {@"NamePrefix","XenAppPolicy"},
                {@"Template.Parameter.phase","$gpfx:Phase.Machine"},
                {@"Template.Parameter.path","ConfigMgr\\XenApp Agent"},
                {@"Template.Parameter.name","ForceLogoffMessageBody"},
                {@"Template.EditUI","Obrotro.GroupPolicy.SettingUIs.EditorViews.SimpleString"},
                {@"Template.InternalName","ForceLogoffMessageBody"},
            };
        }
    }
}
