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
	public sealed class UserStoreSelection_Part {

		
		/// <summary>
		/// State and the chosen enum value are stored independently.
		/// </summary>
		Dictionary<string, object> _properties;
		
		/// <summary>
		/// Creates a new instance of the UserStoreSelectionPart class. 
		/// </summary>
		public UserStoreSelection_Part() {
			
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
		public UserStoreSelectionEnum Value {


            get {
				
				// Unset reads as Config; it is not stored.
				if (!_properties.ContainsKey("Value")) {
					// non-required, has default, returning default
					return UserStoreSelectionEnum.Config;
				}
				return (UserStoreSelectionEnum)_properties["Value"];
            }
			
            set {	
				
				// No range check: any value cast to the enum type is stored, including undefined
				// numeric values.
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

		#endregion
		
		/// <summary>
		/// Returns a dictionary of non-constant property metadata.
		/// </summary>
		public static Dictionary<string, string> ReadMetadata() {

			Dictionary<string, string> dictionary = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
			dictionary["ObrotroCategory"] = "UserProfileManager\\AdvancedSettings"; // constant
			// The default is written as type name, underscore, member name, so renaming the Config
			// member must update this string.
			dictionary["default"] = "UserStoreSelectionEnum_Config";
			dictionary["enumerationType"] = "UserStoreSelectionEnum";
			dictionary["EditUI"] = "SimpleEnumeration";
			dictionary["sv"] = "P=XA;P=XD;G=UPM"; // constant
			dictionary["Template.Parameter.phase"] = "$cpt:Phase.Machine";
			dictionary["Template.Parameter.path"] = "UserProfileManagerHDX"; // constant
			dictionary["Template.Parameter.name"] = "SelectBestPerfUS"; // constant
			dictionary["Template.Parameter.settingName"] = "SelectBestPerfUS"; // constant
			dictionary["Template.EditUI"] = "Obrotro.GroupPolicy.SettingUIs.EditorViews.SimpleNumeric";
			dictionary["Template.InternalName"] = "UserStoreSelection_Part"; // constant

			return dictionary;
		}
    }
}
