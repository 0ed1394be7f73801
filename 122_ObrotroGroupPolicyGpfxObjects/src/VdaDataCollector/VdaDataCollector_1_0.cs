using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Obrotro.GroupPolicy.GpfxObjects.VdaDataCollector
{
	/// <summary>
	/// This setting allows you to set Namespace to 
	///  (ROOT\\ObrotroVda) ObrotroVda is a static 
	/// property which provides information about Obrotro Desktop virtual Agent. This 
	/// feature is only supported on Windows 2008 R2 and Windows 2012 
	/// R2. 
	/// Note: Disabling this setting is not supported.
	/// 
	/// If you disable this setting or do not configure it, the default Namespace is 
	/// (ROOT\\ObrotroVda)
	/// </summary>	
	[DataContract, DescriptionAttribute("ObrotroGpfxSetting")]
	public sealed class NameSpace0039
	{
		/// <summary>
		/// Every value of this setting lives in this dictionary under the keys "State" and "Value".
		/// The dictionary is private and only the two property accessors read or write it, so each
		/// key holds the type its getter casts to.
		/// </summary>
		private readonly Dictionary<string, object> _properties;
		public NameSpace0039 ()
		{
			// The dictionary starts empty, so neither State nor Value has an entry until it is
			// assigned.
			_properties = new Dictionary<string, object>();
}
		
	    /// <summary>
        /// State is a property of the setting which identifies if the itemLevel setting is allow or deny.
        /// </summary>
		[DataMember] public StateDefault State {
			// Reading State before it has been assigned throws KeyNotFoundException, because the
			// indexer is used without a ContainsKey check. Assign State on a new instance before
			// anything reads it.
			get {return ((StateDefault)_properties["State"]);}
			// Assigning again replaces the stored entry, so repeated sets leave one "State" key.
			set {_properties["State"] = value;}	
		}
		

	    /// <summary>
        /// Parameters required while configuring the setting are stored in this property
        /// </summary>
		[DataMember, DescriptionAttribute("SettingParameter")] public string Value {
		    get {
		        // Unlike State, an unset Value does not throw. It reads as an empty string.
		        if ( !_properties.ContainsKey("Value") )
		            return "";
			// If null was assigned, the cast lets the null through, so callers can still receive
			// null from this getter.
			return ((string)_properties["Value"]);
			}
			set {_properties["Value"] = value;}	
		}

		public void Validate()
		{
		}

        public static Dictionary<string, string> ReadMetadata()
		{ 

            // A new dictionary is built on every call, so a caller may change the result without
            // affecting later calls. Keys compare with OrdinalIgnoreCase, so adding an entry whose
            // key differs from an existing one only by case throws ArgumentException when this
            // method runs. In the path entry each doubled backslash is one character, so the
            // stored path reads VdaDataCollection\Config\0039. Its last segment and InternalName
            // both carry 0039, the suffix of the class name.
            return new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase) {
                {"LoopCount", "50"}, 
                {"ObrotroCategory", "VdaDataCollection"}, 
                {"default", ""}, 
                {"sv", "P=XD,7.24,*,B;G=VDC;S=ConfigSlot"}, 
                {"RelatedSettings", "OperationType;ClassName;ClassId;PropertyList"}, 
                {"Template.Parameter.phase", "$cpt:Phase.Machine"}, 
                {"Template.Parameter.path", "VdaDataCollection\\Config\\0039"}, 
                {"Template.Parameter.name", "NameSpace"}, 
                {"Template.EditUI", "Obrotro.GroupPolicy.SettingUIs.EditorViews.SimpleString"}, 
                {"Template.InternalName", "NameSpace0039"}, 
            };
		}
	}

	/// <summary>
	/// This setting allows you to set Namespace to 
	///  (ROOT\\ObrotroVda) ObrotroVda is a static 
	/// property which provides information about Obrotro Desktop virtual Agent. This 
	/// feature is only supported on Windows 2008 R2 and Windows 2012 
	/// R2. 
	/// Note: Disabling this setting is not supported.
	/// 
	/// If you disable this setting or do not configure it, the default Namespace is 
	/// (ROOT\\ObrotroVda)
	/// </summary>	
	[DataContract, DescriptionAttribute("ObrotroGpfxSetting")]
	public sealed class NameSpace0040
	{
		private readonly Dictionary<string, object> _properties;
		public NameSpace0040 ()
		{
			_properties = new Dictionary<string, object>();
}
		
	    /// <summary>
        /// State is a property of the setting which identifies if the itemLevel setting is allow or deny.
        /// </summary>
		[DataMember] public StateDefault State {
			// As in NameSpace0039, reading State before it has been assigned throws
			// KeyNotFoundException.
			get {return ((StateDefault)_properties["State"]);}
			set {_properties["State"] = value;}	
		}
		

	    /// <summary>
        /// Parameters required while configuring the setting are stored in this property
        /// </summary>
		[DataMember, DescriptionAttribute("SettingParameter")] public string Value {
		    get {
		        // An unset Value reads as an empty string, and an assigned null reads back as
		        // null.
		        if ( !_properties.ContainsKey("Value") )
		            return "";
			return ((string)_properties["Value"]);
			}
			set {_properties["Value"] = value;}	
		}

		public void Validate()
		{
		}

        public static Dictionary<string, string> ReadMetadata()
		{ 

            // The entries match NameSpace0039 except the last path segment and InternalName, which
            // both carry 0040, this class's suffix. The path reads VdaDataCollection\Config\0040.
            return new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase) {
                {"LoopCount", "50"}, 
                {"ObrotroCategory", "VdaDataCollection"}, 
                {"default", ""}, 
                {"sv", "P=XD,7.24,*,B;G=VDC;S=ConfigSlot"}, 
                {"RelatedSettings", "OperationType;ClassName;ClassId;PropertyList"}, 
                {"Template.Parameter.phase", "$cpt:Phase.Machine"}, 
                {"Template.Parameter.path", "VdaDataCollection\\Config\\0040"}, 
                {"Template.Parameter.name", "NameSpace"}, 
                {"Template.EditUI", "Obrotro.GroupPolicy.SettingUIs.EditorViews.SimpleString"}, 
                {"Template.InternalName", "NameSpace0040"}, 
            };
		}
	}

	/// <summary>
	/// This setting allows you to set Namespace to 
	///  (ROOT\\ObrotroVda) ObrotroVda is a static 
	/// property which provides information about Obrotro Desktop virtual Agent. This 
	/// feature is only supported on Windows 2008 R2 and Windows 2012 
	/// R2. 
	/// Note: Disabling this setting is not supported.
	/// 
	/// If you disable this setting or do not configure it, the default Namespace is 
	/// (ROOT\\ObrotroVda)
	/// </summary>	
	[DataContract, DescriptionAttribute("ObrotroGpfxSetting")]
	public sealed class NameSpace0041
	{
		private readonly Dictionary<string, object> _properties;
		public NameSpace0041 ()
		{
			_properties = new Dictionary<string, object>();
}
		
	    /// <summary>
        /// State is a property of the setting which identifies if the itemLevel setting is allow or deny.
        /// </summary>
		[DataMember] public StateDefault State {
			// Reading State before it has been assigned throws KeyNotFoundException.
			get {return ((StateDefault)_properties["State"]);}
			set {_properties["State"] = value;}	
		}
		

	    /// <summary>
        /// Parameters required while configuring the setting are stored in this property
        /// </summary>
		[DataMember, DescriptionAttribute("SettingParameter")] public string Value {
		    get {
		        // An unset Value reads as an empty string, and an assigned null reads back as
		        // null.
		        if ( !_properties.ContainsKey("Value") )
		            return "";
			return ((string)_properties["Value"]);
			}
			set {_properties["Value"] = value;}	
		}

		public void Validate()
		{
		}

        public static Dictionary<string, string> ReadMetadata()
		{ 

            // The entries match the other NameSpace slots except the last path segment and
            // InternalName, which carry 0041. The path reads VdaDataCollection\Config\0041.
            return new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase) {
                {"LoopCount", "50"}, 
                {"ObrotroCategory", "VdaDataCollection"}, 
                {"default", ""}, 
                {"sv", "P=XD,7.24,*,B;G=VDC;S=ConfigSlot"}, 
                {"RelatedSettings", "OperationType;ClassName;ClassId;PropertyList"}, 
                {"Template.Parameter.phase", "$cpt:Phase.Machine"}, 
                {"Template.Parameter.path", "VdaDataCollection\\Config\\0041"}, 
                {"Template.Parameter.name", "NameSpace"}, 
                {"Template.EditUI", "Obrotro.GroupPolicy.SettingUIs.EditorViews.SimpleString"}, 
                {"Template.InternalName", "NameSpace0041"}, 
            };
		}
	}

	/// <summary>
	/// This setting allows you to set Namespace to 
	///  (ROOT\\ObrotroVda) ObrotroVda is a static 
	/// property which provides information about Obrotro Desktop virtual Agent. This 
	/// feature is only supported on Windows 2008 R2 and Windows 2012 
	/// R2. 
	/// Note: Disabling this setting is not supported.
	/// 
	/// If you disable this setting or do not configure it, the default Namespace is 
	/// (ROOT\\ObrotroVda)
	/// </summary>	
	[DataContract, DescriptionAttribute("ObrotroGpfxSetting")]
	public sealed class NameSpace0042
	{
		private readonly Dictionary<string, object> _properties;
		public NameSpace0042 ()
		{
			_properties = new Dictionary<string, object>();
}
		
	    /// <summary>
        /// State is a property of the setting which identifies if the itemLevel setting is allow or deny.
        /// </summary>
		[DataMember] public StateDefault State {
			// Reading State before it has been assigned throws KeyNotFoundException.
			get {return ((StateDefault)_properties["State"]);}
			set {_properties["State"] = value;}	
		}
		

	    /// <summary>
        /// Parameters required while configuring the setting are stored in this property
        /// </summary>
		[DataMember, DescriptionAttribute("SettingParameter")] public string Value {
		    get {
		        // An unset Value reads as an empty string, and an assigned null reads back as
		        // null.
		        if ( !_properties.ContainsKey("Value") )
		            return "";
			return ((string)_properties["Value"]);
			}
			set {_properties["Value"] = value;}	
		}

		public void Validate()
		{
		}

        public static Dictionary<string, string> ReadMetadata()
		{ 

            // The entries match the other NameSpace slots except the last path segment and
            // InternalName, which carry 0042. The path reads VdaDataCollection\Config\0042.
            return new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase) {
                {"LoopCount", "50"}, 
                {"ObrotroCategory", "VdaDataCollection"}, 
                {"default", ""}, 
                {"sv", "P=XD,7.24,*,B;G=VDC;S=ConfigSlot"}, 
                {"RelatedSettings", "OperationType;ClassName;ClassId;PropertyList"}, 
                {"Template.Parameter.phase", "$cpt:Phase.Machine"}, 
                {"Template.Parameter.path", "VdaDataCollection\\Config\\0042"}, 
                {"Template.Parameter.name", "NameSpace"}, 
                {"Template.EditUI", "Obrotro.GroupPolicy.SettingUIs.EditorViews.SimpleString"}, 
                {"Template.InternalName", "NameSpace0042"}, 
            };
		}
	}

	/// <summary>
	/// This setting allows you to set Namespace to 
	///  (ROOT\\ObrotroVda) ObrotroVda is a static 
	/// property which provides information about Obrotro Desktop virtual Agent. This 
	/// feature is only supported on Windows 2008 R2 and Windows 2012 
	/// R2. 
	/// Note: Disabling this setting is not supported.
	/// 
	/// If you disable this setting or do not configure it, the default Namespace is 
	/// (ROOT\\ObrotroVda)
	/// </summary>	
	[DataContract, DescriptionAttribute("ObrotroGpfxSetting")]
	public sealed class NameSpace0043
	{
		private readonly Dictionary<string, object> _properties;
		public NameSpace0043 ()
		{
			_properties = new Dictionary<string, object>();
}
		
	    /// <summary>
        /// State is a property of the setting which identifies if the itemLevel setting is allow or deny.
        /// </summary>
		[DataMember] public StateDefault State {
			// Reading State before it has been assigned throws KeyNotFoundException.
			get {return ((StateDefault)_properties["State"]);}
			set {_properties["State"] = value;}	
		}
		

	    /// <summary>
        /// Parameters required while configuring the setting are stored in this property
        /// </summary>
		[DataMember, DescriptionAttribute("SettingParameter")] public string Value {
		    get {
		        // An unset Value reads as an empty string, and an assigned null reads back as
		        // null.
		        if ( !_properties.ContainsKey("Value") )
		            return "";
			return ((string)_properties["Value"]);
			}
			set {_properties["Value"] = value;}	
		}

		public void Validate()
		{
		}

        public static Dictionary<string, string> ReadMetadata()
		{ 

            // The entries match the other NameSpace slots except the last path segment and
            // InternalName, which carry 0043. The path reads VdaDataCollection\Config\0043.
            return new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase) {
                {"LoopCount", "50"}, 
                {"ObrotroCategory", "VdaDataCollection"}, 
                {"default", ""}, 
                {"sv", "P=XD,7.24,*,B;G=VDC;S=ConfigSlot"}, 
                {"RelatedSettings", "OperationType;ClassName;ClassId;PropertyList"}, 
                {"Template.Parameter.phase", "$cpt:Phase.Machine"}, 
                {"Template.Parameter.path", "VdaDataCollection\\Config\\0043"}, 
                {"Template.Parameter.name", "NameSpace"}, 
                {"Template.EditUI", "Obrotro.GroupPolicy.SettingUIs.EditorViews.SimpleString"}, 
                {"Template.InternalName", "NameSpace0043"}, 
            };
		}
	}

	/// <summary>
	/// This setting allows you to set Namespace to 
	///  (ROOT\\ObrotroVda) ObrotroVda is a static 
	/// property which provides information about Obrotro Desktop virtual Agent. This 
	/// feature is only supported on Windows 2008 R2 and Windows 2012 
	/// R2. 
	/// Note: Disabling this setting is not supported.
	/// 
	/// If you disable this setting or do not configure it, the default Namespace is 
	/// (ROOT\\ObrotroVda)
	/// </summary>	
	[DataContract, DescriptionAttribute("ObrotroGpfxSetting")]
	public sealed class NameSpace0044
	{
		private readonly Dictionary<string, object> _properties;
		public NameSpace0044 ()
		{
			_properties = new Dictionary<string, object>();
}
		
	    /// <summary>
        /// State is a property of the setting which identifies if the itemLevel setting is allow or deny.
        /// </summary>
		[DataMember] public StateDefault State {
			// Reading State before it has been assigned throws KeyNotFoundException.
			get {return ((StateDefault)_properties["State"]);}
			set {_properties["State"] = value;}	
		}
		

	    /// <summary>
        /// Parameters required while configuring the setting are stored in this property
        /// </summary>
		[DataMember, DescriptionAttribute("SettingParameter")] public string Value {
		    get {
		        // An unset Value reads as an empty string, and an assigned null reads back as
		        // null.
		        if ( !_properties.ContainsKey("Value") )
		            return "";
			return ((string)_properties["Value"]);
			}
			set {_properties["Value"] = value;}	
		}

		public void Validate()
		{
		}

        public static Dictionary<string, string> ReadMetadata()
		{ 

            // The entries match the other NameSpace slots except the last path segment and
            // InternalName, which carry 0044. The path reads VdaDataCollection\Config\0044.
            return new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase) {
                {"LoopCount", "50"}, 
                {"ObrotroCategory", "VdaDataCollection"}, 
                {"default", ""}, 
                {"sv", "P=XD,7.24,*,B;G=VDC;S=ConfigSlot"}, 
                {"RelatedSettings", "OperationType;ClassName;ClassId;PropertyList"}, 
                {"Template.Parameter.phase", "$cpt:Phase.Machine"}, 
                {"Template.Parameter.path", "VdaDataCollection\\Config\\0044"}, 
                {"Template.Parameter.name", "NameSpace"}, 
                {"Template.EditUI", "Obrotro.GroupPolicy.SettingUIs.EditorViews.SimpleString"}, 
                {"Template.InternalName", "NameSpace0044"}, 
            };
		}
	}

	/// <summary>
	/// This setting allows you to set Namespace to 
	///  (ROOT\\ObrotroVda) ObrotroVda is a static 
	/// property which provides information about Obrotro Desktop virtual Agent. This 
	/// feature is only supported on Windows 2008 R2 and Windows 2012 
	/// R2. 
	/// Note: Disabling this setting is not supported.
	/// 
	/// If you disable this setting or do not configure it, the default Namespace is 
	/// (ROOT\\ObrotroVda)
	/// </summary>	
	[DataContract, DescriptionAttribute("ObrotroGpfxSetting")]
	public sealed class NameSpace0045
	{
		private readonly Dictionary<string, object> _properties;
		public NameSpace0045 ()
		{
			_properties = new Dictionary<string, object>();
}
		
	    /// <summary>
        /// State is a property of the setting which identifies if the itemLevel setting is allow or deny.
        /// </summary>
		[DataMember] public StateDefault State {
			// Reading State before it has been assigned throws KeyNotFoundException.
			get {return ((StateDefault)_properties["State"]);}
			set {_properties["State"] = value;}	
		}
		

	    /// <summary>
        /// Parameters required while configuring the setting are stored in this property
        /// </summary>
		[DataMember, DescriptionAttribute("SettingParameter")] public string Value {
		    get {
		        // An unset Value reads as an empty string, and an assigned null reads back as
		        // null.
		        if ( !_properties.ContainsKey("Value") )
		            return "";
			return ((string)_properties["Value"]);
			}
			set {_properties["Value"] = value;}	
		}

		public void Validate()
		{
		}

        public static Dictionary<string, string> ReadMetadata()
		{ 

            // The entries match the other NameSpace slots except the last path segment and
            // InternalName, which carry 0045. The path reads VdaDataCollection\Config\0045.
            return new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase) {
                {"LoopCount", "50"}, 
                {"ObrotroCategory", "VdaDataCollection"}, 
                {"default", ""}, 
                {"sv", "P=XD,7.24,*,B;G=VDC;S=ConfigSlot"}, 
                {"RelatedSettings", "OperationType;ClassName;ClassId;PropertyList"}, 
                {"Template.Parameter.phase", "$cpt:Phase.Machine"}, 
                {"Template.Parameter.path", "VdaDataCollection\\Config\\0045"}, 
                {"Template.Parameter.name", "NameSpace"}, 
                {"Template.EditUI", "Obrotro.GroupPolicy.SettingUIs.EditorViews.SimpleString"}, 
                {"Template.InternalName", "NameSpace0045"}, 
            };
		}
	}

	/// <summary>
	/// This setting allows you to set Namespace to 
	///  (ROOT\\ObrotroVda) ObrotroVda is a static 
	/// property which provides information about Obrotro Desktop virtual Agent. This 
	/// feature is only supported on Windows 2008 R2 and Windows 2012 
	/// R2. 
	/// Note: Disabling this setting is not supported.
	/// 
	/// If you disable this setting or do not configure it, the default Namespace is 
	/// (ROOT\\ObrotroVda)
	/// </summary>	
	[DataContract, DescriptionAttribute("ObrotroGpfxSetting")]
	public sealed class NameSpace0046
	{
		private readonly Dictionary<string, object> _properties;
		public NameSpace0046 ()
		{
			_properties = new Dictionary<string, object>();
}
		
	    /// <summary>
        /// State is a property of the setting which identifies if the itemLevel setting is allow or deny.
        /// </summary>
		[DataMember] public StateDefault State {
			// Reading State before it has been assigned throws KeyNotFoundException.
			get {return ((StateDefault)_properties["State"]);}
			set {_properties["State"] = value;}	
		}
		

	    /// <summary>
        /// Parameters required while configuring the setting are stored in this property
        /// </summary>
		[DataMember, DescriptionAttribute("SettingParameter")] public string Value {
		    get {
		        // An unset Value reads as an empty string, and an assigned null reads back as
		        // null.
		        if ( !_properties.ContainsKey("Value") )
		            return "";
			return ((string)_properties["Value"]);
			}
			set {_properties["Value"] = value;}	
		}

		public void Validate()
		{
		}

        public static Dictionary<string, string> ReadMetadata()
		{ 

            // The entries match the other NameSpace slots except the last path segment and
            // InternalName, which carry 0046. The path reads VdaDataCollection\Config\0046.
            return new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase) {
                {"LoopCount", "50"}, 
                {"ObrotroCategory", "VdaDataCollection"}, 
                {"default", ""}, 
                {"sv", "P=XD,7.24,*,B;G=VDC;S=ConfigSlot"}, 
                {"RelatedSettings", "OperationType;ClassName;ClassId;PropertyList"}, 
                {"Template.Parameter.phase", "$cpt:Phase.Machine"}, 
                {"Template.Parameter.path", "VdaDataCollection\\Config\\0046"}, 
                {"Template.Parameter.name", "NameSpace"}, 
                {"Template.EditUI", "Obrotro.GroupPolicy.SettingUIs.EditorViews.SimpleString"}, 
                {"Template.InternalName", "NameSpace0046"}, 
            };
		}
	}

	/// <summary>
	/// This setting allows you to set Namespace to 
	///  (ROOT\\ObrotroVda) ObrotroVda is a static 
	/// property which provides information about Obrotro Desktop virtual Agent. This 
	/// feature is only supported on Windows 2008 R2 and Windows 2012 
	/// R2. 
	/// Note: Disabling this setting is not supported.
	/// 
	/// If you disable this setting or do not configure it, the default Namespace is 
	/// (ROOT\\ObrotroVda)
	/// </summary>	
	[DataContract, DescriptionAttribute("ObrotroGpfxSetting")]
	public sealed class NameSpace0047
	{
		private readonly Dictionary<string, object> _properties;
		public NameSpace0047 ()
		{
			_properties = new Dictionary<string, object>();
}
		
	    /// <summary>
        /// State is a property of the setting which identifies if the itemLevel setting is allow or deny.
        /// </summary>
		[DataMember] public StateDefault State {
			// Reading State before it has been assigned throws KeyNotFoundException.
			get {return ((StateDefault)_properties["State"]);}
			set {_properties["State"] = value;}	
		}
		

	    /// <summary>
        /// Parameters required while configuring the setting are stored in this property
        /// </summary>
		[DataMember, DescriptionAttribute("SettingParameter")] public string Value {
		    get {
		        // An unset Value reads as an empty string, and an assigned null reads back as
		        // null.
		        if ( !_properties.ContainsKey("Value") )
		            return "";
			return ((string)_properties["Value"]);
			}
			set {_properties["Value"] = value;}	
		}

		public void Validate()
		{
		}

        public static Dictionary<string, string> ReadMetadata()
		{ 

            // The entries match the other NameSpace slots except the last path segment and
            // InternalName, which carry 0047. The path reads VdaDataCollection\Config\0047.
            return new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase) {
                {"LoopCount", "50"}, 
                {"ObrotroCategory", "VdaDataCollection"}, 
                {"default", ""}, 
                {"sv", "P=XD,7.24,*,B;G=VDC;S=ConfigSlot"}, 
                {"RelatedSettings", "OperationType;ClassName;ClassId;PropertyList"}, 
                {"Template.Parameter.phase", "$cpt:Phase.Machine"}, 
                {"Template.Parameter.path", "VdaDataCollection\\Config\\0047"}, 
                {"Template.Parameter.name", "NameSpace"}, 
                {"Template.EditUI", "Obrotro.GroupPolicy.SettingUIs.EditorViews.SimpleString"}, 
                {"Template.InternalName", "NameSpace0047"}, 
            };
		}
	}

	/// <summary>
	/// This setting allows you to set Namespace to 
	///  (ROOT\\ObrotroVda) ObrotroVda is a static 
	/// property which provides information about Obrotro Desktop virtual Agent. This 
	/// feature is only supported on Windows 2008 R2 and Windows 2012 
	/// R2. 
	/// Note: Disabling this setting is not supported.
	/// 
	/// If you disable this setting or do not configure it, the default Namespace is 
	/// (ROOT\\ObrotroVda)
	/// </summary>	
	[DataContract, DescriptionAttribute("ObrotroGpfxSetting")]
	public sealed class NameSpace0048
	{
		private readonly Dictionary<string, object> _properties;
		public NameSpace0048 ()
		{
			_properties = new Dictionary<string, object>();
}
		
	    /// <summary>
        /// State is a property of the setting which identifies if the itemLevel setting is allow or deny.
        /// </summary>
		[DataMember] public StateDefault State {
			// Reading State before it has been assigned throws KeyNotFoundException.
			get {return ((StateDefault)_properties["State"]);}
			set {_properties["State"] = value;}	
		}
		

	    /// <summary>
        /// Parameters required while configuring the setting are stored in this property
        /// </summary>
		[DataMember, DescriptionAttribute("SettingParameter")] public string Value {
		    get {
		        // An unset Value reads as an empty string, and an assigned null reads back as
		        // null.
		        if ( !_properties.ContainsKey("Value") )
		            return "";
			return ((string)_properties["Value"]);
			}
			set {_properties["Value"] = value;}	
		}

		public void Validate()
		{
		}

        public static Dictionary<string, string> ReadMetadata()
		{ 

            // The entries match the other NameSpace slots except the last path segment and
            // InternalName, which carry 0048. The path reads VdaDataCollection\Config\0048.
            return new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase) {
                {"LoopCount", "50"}, 
                {"ObrotroCategory", "VdaDataCollection"}, 
                {"default", ""}, 
                {"sv", "P=XD,7.24,*,B;G=VDC;S=ConfigSlot"}, 
                {"RelatedSettings", "OperationType;ClassName;ClassId;PropertyList"}, 
                {"Template.Parameter.phase", "$cpt:Phase.Machine"}, 
                {"Template.Parameter.path", "VdaDataCollection\\Config\\0048"}, 
                {"Template.Parameter.name", "NameSpace"}, 
                {"Template.EditUI", "Obrotro.GroupPolicy.SettingUIs.EditorViews.SimpleString"}, 
                {"Template.InternalName", "NameSpace0048"}, 
            };
		}
	}

	/// <summary>
	/// This setting allows you to set Namespace to 
	///  (ROOT\\ObrotroVda) ObrotroVda is a static 
	/// property which provides information about Obrotro Desktop virtual Agent. This 
	/// feature is only supported on Windows 2008 R2 and Windows 2012 
	/// R2. 
	/// Note: Disabling this setting is not supported.
	/// 
	/// If you disable this setting or do not configure it, the default Namespace is 
	/// (ROOT\\ObrotroVda)
	/// </summary>	
	[DataContract, DescriptionAttribute("ObrotroGpfxSetting")]
	public sealed class NameSpace0049
	{
		private readonly Dictionary<string, object> _properties;
		public NameSpace0049 ()
		{
			_properties = new Dictionary<string, object>();
}
		
	    /// <summary>
        /// State is a property of the setting which identifies if the itemLevel setting is allow or deny.
        /// </summary>
		[DataMember] public StateDefault State {
			// Reading State before it has been assigned throws KeyNotFoundException.
			get {return ((StateDefault)_properties["State"]);}
			set {_properties["State"] = value;}	
		}
		

	    /// <summary>
        /// Parameters required while configuring the setting are stored in this property
        /// </summary>
		[DataMember, DescriptionAttribute("SettingParameter")] public string Value {
		    get {
		        // An unset Value reads as an empty string, and an assigned null reads back as
		        // null.
		        if ( !_properties.ContainsKey("Value") )
		            return "";
			return ((string)_properties["Value"]);
			}
			set {_properties["Value"] = value;}	
		}

		public void Validate()
		{
		}

        public static Dictionary<string, string> ReadMetadata()
		{ 

            // The entries match the other NameSpace slots except the last path segment and
            // InternalName, which carry 0049. The path reads VdaDataCollection\Config\0049.
            return new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase) {
                {"LoopCount", "50"}, 
                {"ObrotroCategory", "VdaDataCollection"}, 
                {"default", ""}, 
                {"sv", "P=XD,7.24,*,B;G=VDC;S=ConfigSlot"}, 
                {"RelatedSettings", "OperationType;ClassName;ClassId;PropertyList"}, 
                {"Template.Parameter.phase", "$cpt:Phase.Machine"}, 
                {"Template.Parameter.path", "VdaDataCollection\\Config\\0049"}, 
                {"Template.Parameter.name", "NameSpace"}, 
                {"Template.EditUI", "Obrotro.GroupPolicy.SettingUIs.EditorViews.SimpleString"}, 
                {"Template.InternalName", "NameSpace0049"}, 
            };
		}
	}
}
