/*
 * Defines two session interactivity settings: LossTolerantModeAvailable, with a single
 * StateAllowed value, and LossTolerantThresholds, with a StateDefault plus a string Value.
 * LossTolerantThresholds is the only class in this document that checks its input. Its Value
 * setter, its instance Validate and its static Validate(string) each call
 * Validators.IsLossThresholdsValid and throw InvalidOperationException with the
 * LossThresholds_Invalid resource text when that returns false. Both classes keep their values in
 * a private dictionary and return a new case-insensitive metadata table from ReadMetadata.
 */
namespace Obrotro.GroupPolicy.GpfxObjects.UserExperience
{
    using System;
    using System.Collections.Generic;
    using Obrotro.GroupPolicy.GpfxObjects.Resources;
    using System.ComponentModel;
    using System.Runtime.Serialization;

    [Description("ObrotroGpfxSetting")]
    [DataContract]
    public sealed class LossTolerantModeAvailable
    {
		#region Private fields
		private Dictionary<string, object> _properties;
		#endregion

        public LossTolerantModeAvailable()
		{
			_properties = new Dictionary<string, object>();
		}

        [DataMember]
		[Description("SettingParameter")]
		public StateAllowed State
		{
            get
			{
				// Throws KeyNotFoundException if read before assignment.
				return (StateAllowed)_properties["State"];
			}
            set
			{
				_properties["State"] = value;
			}
		}
	
		public void Validate()
		{
		}

        public static Dictionary<string, string> ReadMetadata()
		{
			Dictionary<string,string> metadata = new Dictionary<string,string>(StringComparer.OrdinalIgnoreCase);
			// The category is the bare "ICA" root, while LossTolerantThresholds below uses
			// ICA\SessionInteractivity.
			if (metadata.ContainsKey("ObrotroCategory") == false)
				metadata.Add("ObrotroCategory", "ICA");
			if (metadata.ContainsKey("default") == false)
				metadata.Add("default", "true");
			if (metadata.ContainsKey("sv") == false)
				metadata.Add("sv", "P=XD,7.25,*,B;");
			if (metadata.ContainsKey("NamePrefix") == false)
				metadata.Add("NamePrefix", "UXPolicies");
			if (metadata.ContainsKey("Template.Parameter.phase") == false)
				metadata.Add("Template.Parameter.phase", "$gpfx:Phase.User");
			if (metadata.ContainsKey("Template.Parameter.path") == false)
				metadata.Add("Template.Parameter.path", "UXPolicies");
			if (metadata.ContainsKey("Template.Parameter.name") == false)
				metadata.Add("Template.Parameter.name", "LossTolerantModeAvailable");
			if (metadata.ContainsKey("Template.EditUI") == false)
				metadata.Add("Template.EditUI", "Obrotro.GroupPolicy.SettingUIs.EditorViews.SimpleAllowDeny");
			if (metadata.ContainsKey("Template.InternalName") == false)
				metadata.Add("Template.InternalName", "LossTolerantModeAvailable");
			return metadata;
		}
	}

    [Description("ObrotroGpfxSetting")]
    [DataContract]
    public sealed class LossTolerantThresholds
    {
		#region Private fields
		private Dictionary<string, object> _properties;
		#endregion

        public LossTolerantThresholds()
		{
			_properties = new Dictionary<string, object>();
		}

        [DataMember]
		public StateDefault State
		{
            get
			{
				return (StateDefault)_properties["State"];
			}
            set
			{
				_properties["State"] = value;
			}
		}
	
        [DataMember]
		[Description("SettingParameter")]
		public string Value
		{
            get
			{
				if (_properties.ContainsKey("Value") == false)
				{
					// An unset Value reads as this string, identical to the "default" entry in
					// ReadMetadata; the fallback is not stored.
					return "loss,5;latency,300;";
				}
				return (string)_properties["Value"];
			}
            set
			{
				// The check runs before the store, so a rejected string leaves any earlier value,
				// or else the fallback, in place while the exception propagates to the caller.
				if (Validators.IsLossThresholdsValid(value) == false)
				{
					throw new InvalidOperationException(Obrotro.GroupPolicy.GpfxObjects.Resources.UserExperience.LossThresholds_Invalid);
				}

				_properties["Value"] = value;
			}
		}
	
		public void Validate()
		{
			// Reading State here throws KeyNotFoundException if it was never set. For any state
			// other than Enabled, the method returns without looking at Value.
			if (State == StateDefault.Enabled)
			{
				// this.Value falls back to the default string, so an enabled instance with no
				// stored Value checks "loss,5;latency,300;".
				if (Validators.IsLossThresholdsValid(this.Value) == false)
				{
					throw new InvalidOperationException(Obrotro.GroupPolicy.GpfxObjects.Resources.UserExperience.LossThresholds_Invalid);
				}
			}
		}

		/// <summary>
		/// Checks an arbitrary string without an instance, using the same predicate and exception
		/// type; the message comes from ResourceManager.GetString for the same resource name.
		/// </summary>
		public static void Validate(string inputValue)
		{
			if (Validators.IsLossThresholdsValid(inputValue) == false)
			{
				throw new InvalidOperationException(Obrotro.GroupPolicy.GpfxObjects.Resources.UserExperience.ResourceManager.GetString("LossThresholds_Invalid"));
			}
		}

        public static Dictionary<string, string> ReadMetadata()
		{
			Dictionary<string,string> metadata = new Dictionary<string,string>(StringComparer.OrdinalIgnoreCase);
			if (metadata.ContainsKey("ObrotroCategory") == false)
				metadata.Add("ObrotroCategory", "ICA\\SessionInteractivity");
			if (metadata.ContainsKey("default") == false)
				metadata.Add("default", "loss,5;latency,300;");
			if (metadata.ContainsKey("EditUI") == false)
				metadata.Add("EditUI", "LossTolerantThresholds");
			// ValueToValidate holds the property name Value. The ValidationExpression text below
			// contains the #ValueToValidate# placeholder and the same Validators call that the
			// setter makes.
			if (metadata.ContainsKey("ValueToValidate") == false)
				metadata.Add("ValueToValidate", "Value");
			if (metadata.ContainsKey("ValidationExpression") == false)
				metadata.Add("ValidationExpression", "!Validators.IsLossThresholdsValid(#ValueToValidate#)");
			if (metadata.ContainsKey("ValidationMessage") == false)
				metadata.Add("ValidationMessage", "Resources.UserExperience.LossThresholds_Invalid");
			if (metadata.ContainsKey("sv") == false)
				metadata.Add("sv", "P=XD,7.25,*,B;");
			if (metadata.ContainsKey("NamePrefix") == false)
				metadata.Add("NamePrefix", "UXPolicies");
			if (metadata.ContainsKey("Template.Parameter.phase") == false)
				metadata.Add("Template.Parameter.phase", "$gpfx:Phase.User");
			if (metadata.ContainsKey("Template.Parameter.path") == false)
				metadata.Add("Template.Parameter.path", "UXPolicies");
			if (metadata.ContainsKey("Template.Parameter.name") == false)
				metadata.Add("Template.Parameter.name", "LossTolerantThresholds");
			if (metadata.ContainsKey("Template.EditUI") == false)
				metadata.Add("Template.EditUI", "Obrotro.GroupPolicy.SettingUIs.EditorViews.SimpleString");
			if (metadata.ContainsKey("Template.InternalName") == false)
				metadata.Add("Template.InternalName", "LossTolerantThresholds");
			return metadata;
		}
	}
}
