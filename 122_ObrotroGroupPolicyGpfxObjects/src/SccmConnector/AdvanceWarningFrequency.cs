/*
 * Keeps one time-span setting as a State and a string Value in a private dictionary keyed by
 * property name, and checks the text against a days.hours:minutes:seconds pattern. The setter
 * rejects bad text at once. The instance Validate repeats the check only while State is Enabled,
 * and the static Validate tests raw input with no object. The pattern also appears as expression
 * text in ReadMetadata, so all four copies must change together.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.Serialization;
using System.Text.RegularExpressions;

namespace Obrotro.GroupPolicy.GpfxObjects.SccmConnector
{
    [Description(@"ObrotroGpfxSetting")]
    [DataContract]
    public sealed class AdvanceWarningFrequency
    {
        #region statepart
        [DataMember]
        public StateDefault State
        {
            // The dictionary starts empty, so reading State before it is assigned throws
            // KeyNotFoundException, and Validate fails the same way.
            get { return (StateDefault)this._properties["State"]; }
            set
            {
                this._properties["State"] = value;
            }
        }

        #endregion
        #region valuepart
        
        [Description(@"SettingParameter")]
        [DataMember]
        public string Value
        {
            get
            {
                if (!this._properties.ContainsKey("Value"))
                {
                    return "01:00:00";
                }
                return (string)this._properties["Value"];
            }
            set
            {
                // Accepts optional whitespace, an optional day count of one to three digits plus a
                // dot, hours 0-23, minutes 0-59 and a required seconds part: "01:00:00" and
                // "2.03:15:00" pass, while "1:00" and "24:00:00" fail. A null value makes
                // Regex.IsMatch throw ArgumentNullException.
                if (!Regex.IsMatch(value, @"^\s*?(([0-9]?[0-9]?[0-9])\.)?([0-1]?[0-9]|2[0-3]):[0-5]?[0-9](:[0-5]?[0-9])\s*$"))
                    throw new InvalidOperationException(Resources.SccmConnector.AdvanceWarningPeriodInvalid_ValidationMessage);
                this._properties["Value"] = value;
            }
        }

        #endregion
        private readonly Dictionary<string, object> _properties;

        public AdvanceWarningFrequency()
        {
            this._properties = new Dictionary<string, object>();
        }

        public void Validate()
        {
            // Only an enabled setting is checked; an unset Value reads as the default "01:00:00",
            // which matches.
            if (this.State == StateDefault.Enabled)
            {
                if (!Regex.IsMatch(this.Value, @"^\s*?(([0-9]?[0-9]?[0-9])\.)?([0-1]?[0-9]|2[0-3]):[0-5]?[0-9](:[0-5]?[0-9])\s*$"))
                    throw new InvalidOperationException(Resources.SccmConnector.AdvanceWarningPeriodInvalid_ValidationMessage);
            }
        }

        public static void Validate(string inputValue)
        {
            if (!Regex.IsMatch(inputValue, @"^\s*?(([0-9]?[0-9]?[0-9])\.)?([0-1]?[0-9]|2[0-3]):[0-5]?[0-9](:[0-5]?[0-9])\s*$"))
                throw new InvalidOperationException(Resources.SccmConnector.ResourceManager.GetString("AdvanceWarningPeriodInvalid_ValidationMessage"));
        }

        public static Dictionary<string, string> ReadMetadata()
        {
            // Returns a new case-insensitive dictionary on each call; the expression text mirrors
            // the coded check, with #ValueToValidate# where the property named by ValueToValidate
            // goes.
            return new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase)
            {
                {@"ObrotroCategory","ConfigMgr"},
                {@"default","01:00:00"},
                {@"ValueToValidate","Value"},
                {@"ValidationExpression","!System.Text.RegularExpressions.Regex.IsMatch(#ValueToValidate#, @\"^\\s*?(([0-9]?[0-9]?[0-9])\\.)?([0-1]?[0-9]|2[0-3]):[0-5]?[0-9](:[0-5]?[0-9])\\s*$\")"},
                {@"ValidationMessage","Resources.SccmConnector.AdvanceWarningPeriodInvalid_ValidationMessage"},
                {@"sv","P=XA,6.5,6.5;P=XD,7.1,*,M;"},
                {@"NamePrefix","XenAppPolicy"},
                {@"Template.Parameter.phase","$gpfx:Phase.Machine"},
                {@"Template.Parameter.path","ConfigMgr\\XenApp Agent"},
                {@"Template.Parameter.name","AdvanceWarningFrequency"},
                {@"Template.EditUI","Obrotro.GroupPolicy.SettingUIs.EditorViews.SimpleString"},
                {@"Template.InternalName","AdvanceWarningFrequency"},
            };
        }
    }
}
