using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Obrotro.GroupPolicy.GpfxObjects { 

	/// <summary>
	/// Obrotro GPO setting domain object. This class is serializable to XML.
	/// </summary>
	[Description("ObrotroGpfxSetting")]
	[DataContract]
	public sealed class VhdAutoExpansionLimit_Part {

		
		/// <summary>
		/// State and the limit value are stored independently.
		/// </summary>
		Dictionary<string, object> _properties;
		
		/// <summary>
		/// Creates a new instance of the VhdAutoExpansionLimitPart class. 
		/// </summary>
		public VhdAutoExpansionLimit_Part() {
			
			_properties = new System.Collections.Generic.Dictionary<string, object>();
		}
		
		/// <summary>
		/// Gets or sets the state of the policy setting.
		/// </summary>
		[DataMember]
		public StateDefault State {


            // Throws KeyNotFoundException if read before State has been assigned.
            get { return (StateDefault)_properties["State"]; }
            set { _properties["State"] = value; }
        }
		
		/// <summary>
		/// Gets or sets the value of the policy setting.
		/// </summary>
		[Description("SettingParameter")]
		[DataMember]
		public int Value {


            get {
				
				// Unset reads as 80; it is not stored.
				if (!_properties.ContainsKey("Value")) {
					// non-required, has default, returning default
					return 80;
				}
				return (int)_properties["Value"];
            }
			
            set {
				// Inclusive range 1 to 9999; nothing here compares the limit with the capacity or
				// increment settings.
				if ((value < 1) ||
					(value > 9999)) {
					
					throw new InvalidOperationException(Resources.UpmSettings.VhdAutoExpansionLimit_Part_ValidationMessage);
				}
				_properties["Value"] = value;
            }
        }
		#region SettingVsUICheck


	
		#endregion
        #region Validation


		/// <summary>
        /// Run validation
        /// </summary>
		public void Validate() {
			
		}
		
		/// <summary>
		/// Does nothing; only the Value setter enforces the range.
		/// </summary>
		public static void Validate(int inputValue){
			
		}

		#endregion
		
		/// <summary>
		/// Returns a dictionary of non-constant property metadata.
		/// </summary>
		public static Dictionary<string, string> ReadMetadata() {

			Dictionary<string, string> dictionary = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
			dictionary["ObrotroCategory"] = "UserProfileManager\\AdvancedSettings"; // constant
			// Keep in step with the getter default of 80 and the setter bounds.
			dictionary["default"] = "80";
			dictionary["ValidationMin"] = "1";
			dictionary["ValidationMax"] = "9999";
			dictionary["ValidationMessage"] = "Resources.UpmSettings.VhdAutoExpansionLimit_Part_ValidationMessage";
			dictionary["sv"] = "P=XA;P=XD;G=UPM"; // constant
			dictionary["Template.Parameter.phase"] = "$cpt:Phase.Machine";
			dictionary["Template.Parameter.path"] = "UserProfileManagerHDX"; // constant
			dictionary["Template.Parameter.name"] = "AutoExtendLimit"; // constant
			dictionary["Template.Parameter.settingName"] = "AutoExtendLimit"; // constant
			dictionary["Template.EditUI"] = "Obrotro.GroupPolicy.SettingUIs.EditorViews.SimpleNumeric";
			dictionary["Template.InternalName"] = "VhdAutoExpansionLimit_Part"; // constant

			return dictionary;
		}
    }
}
