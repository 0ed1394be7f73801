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
	public sealed class VhdContainerCapacity_Part {

		
		/// <summary>
		/// Value is held in megabytes or other units decided by the consumer; this class only
		/// enforces range.
		/// </summary>
		Dictionary<string, object> _properties;
		
		/// <summary>
		/// Creates a new instance of the VhdContainerCapacityPart class. 
		/// </summary>
		public VhdContainerCapacity_Part() {
			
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
				
				// Unset reads as 50, which must agree with the "default" metadata entry.
				if (!_properties.ContainsKey("Value")) {
					// non-required, has default, returning default
					return 50;
				}
				return (int)_properties["Value"];
            }
			
            set {
				// Inclusive range 1 to 9999; for example 0 and 10000 throw, 9999 is kept.
				if ((value < 1) ||
					(value > 9999)) {
					
					throw new InvalidOperationException(Resources.UpmSettings.VhdContainerCapacity_Part_ValidationMessage);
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
		/// Does nothing; callers relying on it get no range check.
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
			// Keep these three entries in step with the getter default and setter bounds.
			dictionary["default"] = "50";
			dictionary["ValidationMin"] = "1";
			dictionary["ValidationMax"] = "9999";
			dictionary["ValidationMessage"] = "Resources.UpmSettings.VhdContainerCapacity_Part_ValidationMessage";
			dictionary["sv"] = "P=XA;P=XD;G=UPM"; // constant
			dictionary["Template.Parameter.phase"] = "$cpt:Phase.Machine";
			dictionary["Template.Parameter.path"] = "UserProfileManagerHDX"; // constant
			dictionary["Template.Parameter.name"] = "VhdCapacity"; // constant
			dictionary["Template.Parameter.settingName"] = "VhdCapacity"; // constant
			dictionary["Template.EditUI"] = "Obrotro.GroupPolicy.SettingUIs.EditorViews.SimpleNumeric";
			dictionary["Template.InternalName"] = "VhdContainerCapacity_Part"; // constant

			return dictionary;
		}
    }
}
