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
	public sealed class ProfileContainerInclusionListDir_Part {

		
		/// <summary>
		/// The list is stored by reference under "Values" at construction.
		/// </summary>
		Dictionary<string, object> _properties;
		
		/// <summary>
		/// Creates a new instance of the ProfileContainerInclusionListDirPart class. 
		/// </summary>
		public ProfileContainerInclusionListDir_Part(System.Collections.ObjectModel.Collection<string> initialValues) {
			
			_properties = new System.Collections.Generic.Dictionary<string, object>();
			// The caller's collection is kept as is, so later changes to it show through Values;
			// null is stored too.
			_properties["Values"] = initialValues;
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
		/// Gets the values of the policy setting.
		/// </summary>
		[Description("SettingParameter")]
		[DataMember]
		public System.Collections.ObjectModel.Collection<string> Values {


            get { 
				
				// The constructor always sets "Values", so this fallback is reached only if the
				// key is removed; a fresh empty list is returned each time and edits to it are
				// lost.
				if (!_properties.ContainsKey("Values")) {
					// non-required, returning default
					return new System.Collections.ObjectModel.Collection<string>();
				}
				// Returns the stored instance itself, so callers edit the setting in place; a null
				// from the constructor comes back as null.
				return (System.Collections.ObjectModel.Collection<string>)_properties["Values"];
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
			dictionary["ObrotroCategory"] = "UserProfileManager\\ProfileContainerSettings"; // constant
			dictionary["default"] = "";
			dictionary["EditUI"] = "ToggledMultilineString";
			// Empty is written when the toggle is off, so a disabled list and an empty one look
			// the same.
			dictionary["DisabledValue"] = "";
			dictionary["sv"] = "P=XA;P=XD;G=UPM"; // constant
			dictionary["Template.Parameter.phase"] = "$cpt:Phase.Machine";
			dictionary["Template.Parameter.path"] = "UserProfileManagerHDX\\ProfileContainerInclusionListDir"; // constant
			dictionary["Template.Parameter.name"] = "ProfileContainerInclusionListDir"; // constant
			dictionary["Template.Parameter.settingName"] = "ProfileContainerInclusionListDir"; // constant
			dictionary["Template.EditUI"] = "Obrotro.GroupPolicy.SettingUIs.EditorViews.SimpleMultiString";
			dictionary["Template.InternalName"] = "ProfileContainerInclusionListDir_Part"; // constant

			return dictionary;
		}
    }
}
