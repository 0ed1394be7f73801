/*
 * Holds a message-text setting whose default is a placeholder token rather than literal text. An
 * unset Value reads back as the token, and a token that was stored is replaced in the dictionary
 * by the resource default text the next time Value is read. The setter and both Validate methods
 * require text that is neither null nor whitespace-only and at most 3072 characters, with the
 * instance check running only while State is Enabled. LocalizedValue resolves the token for
 * callers holding a bare string.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.Serialization;

namespace Obrotro.GroupPolicy.GpfxObjects.SccmConnector
{
    [Description(@"ObrotroGpfxSetting")]
    [DataContract]
    public sealed class FinalForceLogoffMessageBody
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
        private const string _name = "FinalForceLogoffMessageBody_Default";
        private const string _code = "#FinalForceLogoffMessageBody_Default#";

        /// <summary>
        /// Resolves the placeholder through the ResourceManager by resource name; any other string,
        /// null included, is returned unchanged.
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
                // Swaps a stored placeholder for the default text first, so the branch below
                // returns the token only when nothing is stored.
                OnGettingValue();

                if (!this._properties.ContainsKey("Value"))
                {
                    return _code;
                }
                return (string)this._properties["Value"];
            }
            set
            {
                // Length counts the untrimmed text: "   " fails as blank, " hi " passes as 4
                // characters, and 3073 characters fail even if padded with spaces. The placeholder
                // token itself passes.
                if (string.IsNullOrEmpty(value?.Trim()) || value.Length > 3072)
                    throw new InvalidOperationException(Resources.SccmConnector.FinalForceLogoffMessageBodyInvalid_ValidationMessage);
                this._properties["Value"] = value;
            }
        }

        #endregion
        private readonly Dictionary<string, object> _properties;

        public FinalForceLogoffMessageBody()
        {
            this._properties = new Dictionary<string, object>();
        }

        private void OnGettingValue()
        {
            // Writing the resolved text back means the lookup happens once per stored token, and
            // later reads skip it.
            if (this._properties.ContainsKey("Value") && (string)this._properties["Value"] == _code)
                _properties["Value"] = Resources.SccmConnector.FinalForceLogoffMessageBody_Default;
        }

        public void Validate()
        {
            if (this.State == StateDefault.Enabled)
            {
                // Reads Value up to twice, each time through the getter; with nothing stored, the
                // placeholder is what gets checked, and it passes.
                if (string.IsNullOrEmpty(this.Value?.Trim()) || this.Value.Length > 3072)
                    throw new InvalidOperationException(Resources.SccmConnector.FinalForceLogoffMessageBodyInvalid_ValidationMessage);
            }
        }

        public static void Validate(string inputValue)
        {
            if (string.IsNullOrEmpty(inputValue?.Trim()) || inputValue.Length > 3072)
                throw new InvalidOperationException(Resources.SccmConnector.ResourceManager.GetString("FinalForceLogoffMessageBodyInvalid_ValidationMessage"));
        }

        public static Dictionary<string, string> ReadMetadata()
        {
            return new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase)
            {
                {@"ObrotroCategory","ConfigMgr"},
                {@"default","#FinalForceLogoffMessageBody_Default#"},
                {@"ValueToValidate","Value"},
                {@"ValidationExpression","string.IsNullOrEmpty(#ValueToValidate#?.Trim()) || #ValueToValidate#.Length > 3072"},
                {@"ValidationMessage","Resources.SccmConnector.FinalForceLogoffMessageBodyInvalid_ValidationMessage"},
                {@"sv","P=XA,6.5,6.5;P=XD,7.1,*,B;"},
                {@"NamePrefix","XenAppPolicy"},
                {@"Template.Parameter.phase","$gpfx:Phase.Machine"},
                {@"Template.Parameter.path","ConfigMgr\\XenApp Agent"},
                {@"Template.Parameter.name","FinalForceLogoffMessageBody"},
                {@"Template.EditUI","Obrotro.GroupPolicy.SettingUIs.EditorViews.SimpleString"},
                {@"Template.InternalName","FinalForceLogoffMessageBody"},
            };
        }
    }
}
