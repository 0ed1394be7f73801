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
	public sealed class VhdAutoExpansionThreshold_Part {

		
		/// <summary>
		/// State and the threshold value are stored independently.
		/// </summary>
		Dictionary<string, object> _properties;
		
		/// <summary>
		/// Creates a new instance of the VhdAutoExpansionThresholdPart class. 
		/// </summary>
		public VhdAutoExpansionThreshold_Part() {
			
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
				
				// Unset reads as 90; it is not stored.
				if (!_properties.ContainsKey("Value")) {
					// non-required, has default, returning default
					return 90;
				}
				return (int)_properties["Value"];
            }
			
            set {
				// Unlike the other numeric settings, 0 is allowed here: the range is 0 to 100
				// inclusive.
				if ((value < 0) ||
					(value > 100)) {
					
					throw new InvalidOperationException(Resources.UpmSettings.VhdAutoExpansionThreshold_Part_ValidationMessage);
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
			dictionary["default"] = "90";
			// Minimum 0 here differs from the minimum 1 used by the sibling size settings.
			dictionary["ValidationMin"] = "0";
			dictionary["ValidationMax"] = "100";
			dictionary["ValidationMessage"] = "Resources.UpmSettings.VhdAutoExpansionThreshold_Part_ValidationMessage";
			dictionary["sv"] = "P=XA;P=XD;G=UPM"; // constant
			dictionary["Template.Parameter.phase"] = "$cpt:Phase.Machine";
			dictionary["Template.Parameter.path"] = "UserProfileManagerHDX"; // constant
			dictionary["Template.Parameter.name"] = "AutoExtendThreshold"; // constant
			dictionary["Template.Parameter.settingName"] = "AutoExtendThreshold"; // constant
			dictionary["Template.EditUI"] = "Obrotro.GroupPolicy.SettingUIs.EditorViews.SimpleNumeric";
			dictionary["Template.InternalName"] = "VhdAutoExpansionThreshold_Part"; // constant

			return dictionary;
		}
    }
}
