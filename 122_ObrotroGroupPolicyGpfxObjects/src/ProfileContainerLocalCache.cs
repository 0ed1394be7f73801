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
	public sealed class ProfileContainerLocalCache {

		
		/// <summary>
		/// Holds only State; the on/off choice is the whole setting.
		/// </summary>
		Dictionary<string, object> _properties;
		
		/// <summary>
		/// Creates a new instance of the ProfileContainerLocalCache class. 
		/// </summary>
		public ProfileContainerLocalCache() {
			
			_properties = new System.Collections.Generic.Dictionary<string, object>();
		}
		
		/// <summary>
		/// Gets or sets the state of the policy setting.
		/// </summary>
		[Description("SettingParameter")]
		[DataMember]
		public State State {


            // Throws KeyNotFoundException if read before State has been assigned.
            get { return (State)_properties["State"]; }
            set { _properties["State"] = value; }
        }
		#region SettingVsUICheck


		/// <summary>
        /// Run validation
        /// </summary>
		public void Validate() {
			
		}

	
		#endregion
        #region Validation


		#endregion
		
		/// <summary>
		/// Returns a dictionary of non-constant property metadata.
		/// </summary>
		public static Dictionary<string, string> ReadMetadata() {

			Dictionary<string, string> dictionary = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
			dictionary["ObrotroCategory"] = "UserProfileManager\\ProfileContainerSettings"; // constant
			dictionary["UI_EnabledDisabled"] = string.Empty; // constant
			// The editor default "false" is metadata only; the State getter does not fall back to
			// it.
			dictionary["default"] = "false";
			dictionary["sv"] = "P=XA;P=XD;G=UPM"; // constant
			dictionary["Template.Parameter.phase"] = "$cpt:Phase.Machine";
			dictionary["Template.Parameter.path"] = "UserProfileManagerHDX"; // constant
			dictionary["Template.Parameter.name"] = "ProfileContainerLocalCache"; // constant
			dictionary["Template.Parameter.settingName"] = "ProfileContainerLocalCache"; // constant
			dictionary["Template.EditUI"] = "Obrotro.GroupPolicy.SettingUIs.EditorViews.SimpleAllowDeny";
			dictionary["Template.InternalName"] = "ProfileContainerLocalCache"; // constant

			return dictionary;
		}
    }
}
