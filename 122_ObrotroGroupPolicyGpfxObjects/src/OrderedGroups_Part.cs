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
	public sealed class OrderedGroups_Part {

		
		/// <summary>
		/// Value is stored under "Value" and State under "State"; either may be absent.
		/// </summary>
		Dictionary<string, object> _properties;
		
		/// <summary>
		/// Creates a new instance of the OrderedGroupsPart class. 
		/// </summary>
		public OrderedGroups_Part() {
			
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
		public string Value {


            get { 
				
				// An unset value reads as the empty string, which also matches the "default" and
				// "DisabledValue" metadata.
				if (!_properties.ContainsKey("Value")) {
					// non-required, returning default
					return "";
				}
				return (string)_properties["Value"];
            }
			
            set {	
				
				// Any string is accepted, including null and empty; a stored null is returned as
				// null rather than the empty default.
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
			dictionary["default"] = "";
			dictionary["EditUI"] = "ToggledString";
			// Empty is also written when the toggle is off, so a disabled setting and an unset one
			// look the same.
			dictionary["DisabledValue"] = "";
			dictionary["sv"] = "P=XA;P=XD;G=UPM"; // constant
			dictionary["Template.Parameter.phase"] = "$cpt:Phase.Machine";
			dictionary["Template.Parameter.path"] = "UserProfileManagerHDX"; // constant
			dictionary["Template.Parameter.name"] = "OrderedGroups"; // constant
			dictionary["Template.Parameter.settingName"] = "OrderedGroups"; // constant
			dictionary["Template.EditUI"] = "Obrotro.GroupPolicy.SettingUIs.EditorViews.SimpleString";
			dictionary["Template.InternalName"] = "OrderedGroups_Part"; // constant

			return dictionary;
		}
    }
}
