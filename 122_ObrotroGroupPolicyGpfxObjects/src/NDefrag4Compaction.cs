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
	public sealed class NDefrag4Compaction {

		
		/// <summary>
		/// Holds only State; this setting has no separate value.
		/// </summary>
		Dictionary<string, object> _properties;
		
		/// <summary>
		/// Creates a new instance of the NDefrag4Compaction class. 
		/// </summary>
		public NDefrag4Compaction() {
			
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
			dictionary["ObrotroCategory"] = "UserProfileManager\\AdvancedSettings"; // constant
			dictionary["UI_EnabledDisabled"] = string.Empty; // constant
			// The editor's default is off; the object itself has no default and stays unset until
			// State is assigned.
			dictionary["default"] = "false";
			dictionary["sv"] = "P=XA;P=XD;G=UPM"; // constant
			dictionary["Template.Parameter.phase"] = "$cpt:Phase.Machine";
			dictionary["Template.Parameter.path"] = "UserProfileManagerHDX"; // constant
			dictionary["Template.Parameter.name"] = "CompactVHDnDefrag"; // constant
			dictionary["Template.Parameter.settingName"] = "CompactVHDnDefrag"; // constant
			dictionary["Template.EditUI"] = "Obrotro.GroupPolicy.SettingUIs.EditorViews.SimpleAllowDeny";
			dictionary["Template.InternalName"] = "NDefrag4Compaction"; // constant

			return dictionary;
		}
    }
}
