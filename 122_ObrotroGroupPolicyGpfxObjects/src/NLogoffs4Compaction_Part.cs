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
	public sealed class NLogoffs4Compaction_Part {

		
		/// <summary>
		/// All state lives in this map rather than in fields; a key that was never set means
		/// "unset", which the getters treat differently per property.
		/// </summary>
		Dictionary<string, object> _properties;
		
		/// <summary>
		/// Creates a new instance of the NLogoffs4CompactionPart class. 
		/// </summary>
		public NLogoffs4Compaction_Part() {
			
			_properties = new System.Collections.Generic.Dictionary<string, object>();
		}
		
		/// <summary>
		/// Gets or sets the state of the policy setting.
		/// </summary>
		[DataMember]
		public StateDefault State {


            // No entry exists until State is assigned, so reading it first throws
            // KeyNotFoundException; there is no default for State.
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
				
				// An absent key yields 5 without storing it, so the default is never written back
				// into the map.
				if (!_properties.ContainsKey("Value")) {
					// non-required, has default, returning default
					return 5;
				}
				return (int)_properties["Value"];
            }
			
            set {
				// Bounds are inclusive: 1 and 100 are accepted, 0 and 101 throw, and the stored
				// value is left unchanged on failure.
				if ((value < 1) ||
					(value > 100)) {
					
					throw new InvalidOperationException(Resources.UpmSettings.NLogoffs4Compaction_Part_ValidationMessage);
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
		/// The argument is not checked here; range checking happens only in the Value setter.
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
			// These strings must match the getter default and the setter bounds, since the editor
			// reads them instead of the code.
			dictionary["default"] = "5";
			dictionary["ValidationMin"] = "1";
			dictionary["ValidationMax"] = "100";
			dictionary["ValidationMessage"] = "Resources.UpmSettings.NLogoffs4Compaction_Part_ValidationMessage";
			// The same string appears on every setting in this set.
			dictionary["sv"] = "P=XA;P=XD;G=UPM"; // constant
			dictionary["Template.Parameter.phase"] = "$cpt:Phase.Machine";
			dictionary["Template.Parameter.path"] = "UserProfileManagerHDX"; // constant
			dictionary["Template.Parameter.name"] = "CompactVHDIterations"; // constant
			dictionary["Template.Parameter.settingName"] = "CompactVHDIterations"; // constant
			dictionary["Template.EditUI"] = "Obrotro.GroupPolicy.SettingUIs.EditorViews.SimpleNumeric";
			dictionary["Template.InternalName"] = "NLogoffs4Compaction_Part"; // constant

			return dictionary;
		}
    }
}
