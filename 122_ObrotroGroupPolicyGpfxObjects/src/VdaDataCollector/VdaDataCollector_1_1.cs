using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Obrotro.GroupPolicy.GpfxObjects.VdaDataCollector
{
	/// <summary>
	/// This setting allows you to set Query Condition to 
	/// Select * from __InstanceModificationEvent WITHIN 5 Where TargetInstance ISA 
	/// &#39;__InstanceModificationEvent&#39; AND 
	/// TargetInstance.__CLASS=&#39;VdaConfig&#39;
	/// 
	/// Note: Disabling this setting is not supported.
	///  
	/// If you disable this setting or do not configure it, the default Query Condition is Select 
	/// * from __InstanceModificationEvent WITHIN 5 Where TargetInstance ISA 
	/// &#39;__InstanceModificationEvent&#39; AND 
	/// TargetInstance.__CLASS=&#39;VdaConfig&#39;
	/// </summary>	
	[DataContract, DescriptionAttribute("ObrotroGpfxSetting")]
	public sealed class QueryCondition0000
	{
		/// <summary>
		/// State and Value are kept in this private dictionary under fixed keys, and only the
		/// property accessors below touch it. Each key therefore holds the type its getter casts
		/// to.
		/// </summary>
		private readonly Dictionary<string, object> _properties;
		public QueryCondition0000 ()
		{
			// The dictionary starts empty, so no entry exists until a property is assigned.
			_properties = new Dictionary<string, object>();
}
		
	    /// <summary>
        /// State is a property of the setting which identifies if the itemLevel setting is allow or deny.
        /// </summary>
		[DataMember] public StateDefault State {
			// Reading State before it has been assigned throws KeyNotFoundException, because the
			// indexer is used without a ContainsKey check.
			get {return ((StateDefault)_properties["State"]);}
			set {_properties["State"] = value;}	
		}
		

	    /// <summary>
        /// Parameters required while configuring the setting are stored in this property
        /// </summary>
		[DataMember, DescriptionAttribute("SettingParameter")] public string Value {
		    get {
		        // A missing Value yields an empty string instead of an exception. A stored null
		        // comes back as null.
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

            // A fresh dictionary is returned on each call, so callers may change it freely. Keys
            // compare with OrdinalIgnoreCase, so an added key that differs from an existing one
            // only by case throws ArgumentException here. RelatedSettings lists NameSpace between
            // OperationType and ClassName, which the NameSpace slots leave out of their own list.
            // The path reads VdaDataCollection\Config\0000. This is the same Config folder the
            // NameSpace slots use, but Template.Parameter.name is QueryCondition instead of
            // NameSpace.
            return new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase) {
                {"LoopCount", "50"}, 
                {"ObrotroCategory", "VdaDataCollection"}, 
                {"default", ""}, 
                {"sv", "P=XD,7.24,*,B;G=VDC;S=ConfigSlot"}, 
                {"RelatedSettings", "OperationType;NameSpace;ClassName;ClassId;PropertyList"}, 
                {"Template.Parameter.phase", "$cpt:Phase.Machine"}, 
                {"Template.Parameter.path", "VdaDataCollection\\Config\\0000"}, 
                {"Template.Parameter.name", "QueryCondition"}, 
                {"Template.EditUI", "Obrotro.GroupPolicy.SettingUIs.EditorViews.SimpleString"}, 
                {"Template.InternalName", "QueryCondition0000"}, 
            };
		}
	}

	/// <summary>
	/// This setting allows you to set Query Condition to 
	/// Select * from __InstanceModificationEvent WITHIN 5 Where TargetInstance ISA 
	/// &#39;__InstanceModificationEvent&#39; AND 
	/// TargetInstance.__CLASS=&#39;VdaConfig&#39;
	/// 
	/// Note: Disabling this setting is not supported.
	///  
	/// If you disable this setting or do not configure it, the default Query Condition is Select 
	/// * from __InstanceModificationEvent WITHIN 5 Where TargetInstance ISA 
	/// &#39;__InstanceModificationEvent&#39; AND 
	/// TargetInstance.__CLASS=&#39;VdaConfig&#39;
	/// </summary>	
	[DataContract, DescriptionAttribute("ObrotroGpfxSetting")]
	public sealed class QueryCondition0001
	{
		private readonly Dictionary<string, object> _properties;
		public QueryCondition0001 ()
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

            // The entries match QueryCondition0000 except the last path segment and InternalName,
            // which both carry 0001, this class's suffix. The path reads
            // VdaDataCollection\Config\0001.
            return new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase) {
                {"LoopCount", "50"}, 
                {"ObrotroCategory", "VdaDataCollection"}, 
                {"default", ""}, 
                {"sv", "P=XD,7.24,*,B;G=VDC;S=ConfigSlot"}, 
                {"RelatedSettings", "OperationType;NameSpace;ClassName;ClassId;PropertyList"}, 
                {"Template.Parameter.phase", "$cpt:Phase.Machine"}, 
                {"Template.Parameter.path", "VdaDataCollection\\Config\\0001"}, 
                {"Template.Parameter.name", "QueryCondition"}, 
                {"Template.EditUI", "Obrotro.GroupPolicy.SettingUIs.EditorViews.SimpleString"}, 
                {"Template.InternalName", "QueryCondition0001"}, 
            };
		}
	}

	/// <summary>
	/// This setting allows you to set Query Condition to 
	/// Select * from __InstanceModificationEvent WITHIN 5 Where TargetInstance ISA 
	/// &#39;__InstanceModificationEvent&#39; AND 
	/// TargetInstance.__CLASS=&#39;VdaConfig&#39;
	/// 
	/// Note: Disabling this setting is not supported.
	///  
	/// If you disable this setting or do not configure it, the default Query Condition is Select 
	/// * from __InstanceModificationEvent WITHIN 5 Where TargetInstance ISA 
	/// &#39;__InstanceModificationEvent&#39; AND 
	/// TargetInstance.__CLASS=&#39;VdaConfig&#39;
	/// </summary>	
	[DataContract, DescriptionAttribute("ObrotroGpfxSetting")]
	public sealed class QueryCondition0002
	{
		private readonly Dictionary<string, object> _properties;
		public QueryCondition0002 ()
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

            // The entries match the other QueryCondition slots except the last path segment and
            // InternalName, which carry 0002. The path reads VdaDataCollection\Config\0002.
            return new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase) {
                {"LoopCount", "50"}, 
                {"ObrotroCategory", "VdaDataCollection"}, 
                {"default", ""}, 
                {"sv", "P=XD,7.24,*,B;G=VDC;S=ConfigSlot"}, 
                {"RelatedSettings", "OperationType;NameSpace;ClassName;ClassId;PropertyList"}, 
                {"Template.Parameter.phase", "$cpt:Phase.Machine"}, 
                {"Template.Parameter.path", "VdaDataCollection\\Config\\0002"}, 
                {"Template.Parameter.name", "QueryCondition"}, 
                {"Template.EditUI", "Obrotro.GroupPolicy.SettingUIs.EditorViews.SimpleString"}, 
                {"Template.InternalName", "QueryCondition0002"}, 
            };
		}
	}

	/// <summary>
	/// This setting allows you to set Query Condition to 
	/// Select * from __InstanceModificationEvent WITHIN 5 Where TargetInstance ISA 
	/// &#39;__InstanceModificationEvent&#39; AND 
	/// TargetInstance.__CLASS=&#39;VdaConfig&#39;
	/// 
	/// Note: Disabling this setting is not supported.
	///  
	/// If you disable this setting or do not configure it, the default Query Condition is Select 
	/// * from __InstanceModificationEvent WITHIN 5 Where TargetInstance ISA 
	/// &#39;__InstanceModificationEvent&#39; AND 
	/// TargetInstance.__CLASS=&#39;VdaConfig&#39;
	/// </summary>	
	[DataContract, DescriptionAttribute("ObrotroGpfxSetting")]
	public sealed class QueryCondition0003
	{
		private readonly Dictionary<string, object> _properties;
		public QueryCondition0003 ()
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

            // The entries match the other QueryCondition slots except the last path segment and
            // InternalName, which carry 0003. The path reads VdaDataCollection\Config\0003.
            return new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase) {
                {"LoopCount", "50"}, 
                {"ObrotroCategory", "VdaDataCollection"}, 
                {"default", ""}, 
                {"sv", "P=XD,7.24,*,B;G=VDC;S=ConfigSlot"}, 
                {"RelatedSettings", "OperationType;NameSpace;ClassName;ClassId;PropertyList"}, 
                {"Template.Parameter.phase", "$cpt:Phase.Machine"}, 
                {"Template.Parameter.path", "VdaDataCollection\\Config\\0003"}, 
                {"Template.Parameter.name", "QueryCondition"}, 
                {"Template.EditUI", "Obrotro.GroupPolicy.SettingUIs.EditorViews.SimpleString"}, 
                {"Template.InternalName", "QueryCondition0003"}, 
            };
		}
	}

	/// <summary>
	/// This setting allows you to set Query Condition to 
	/// Select * from __InstanceModificationEvent WITHIN 5 Where TargetInstance ISA 
	/// &#39;__InstanceModificationEvent&#39; AND 
	/// TargetInstance.__CLASS=&#39;VdaConfig&#39;
	/// 
	/// Note: Disabling this setting is not supported.
	///  
	/// If you disable this setting or do not configure it, the default Query Condition is Select 
	/// * from __InstanceModificationEvent WITHIN 5 Where TargetInstance ISA 
	/// &#39;__InstanceModificationEvent&#39; AND 
	/// TargetInstance.__CLASS=&#39;VdaConfig&#39;
	/// </summary>	
	[DataContract, DescriptionAttribute("ObrotroGpfxSetting")]
	public sealed class QueryCondition0004
	{
		private readonly Dictionary<string, object> _properties;
		public QueryCondition0004 ()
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

            // The entries match the other QueryCondition slots except the last path segment and
            // InternalName, which carry 0004. The path reads VdaDataCollection\Config\0004.
            return new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase) {
                {"LoopCount", "50"}, 
                {"ObrotroCategory", "VdaDataCollection"}, 
                {"default", ""}, 
                {"sv", "P=XD,7.24,*,B;G=VDC;S=ConfigSlot"}, 
                {"RelatedSettings", "OperationType;NameSpace;ClassName;ClassId;PropertyList"}, 
                {"Template.Parameter.phase", "$cpt:Phase.Machine"}, 
                {"Template.Parameter.path", "VdaDataCollection\\Config\\0004"}, 
                {"Template.Parameter.name", "QueryCondition"}, 
                {"Template.EditUI", "Obrotro.GroupPolicy.SettingUIs.EditorViews.SimpleString"}, 
                {"Template.InternalName", "QueryCondition0004"}, 
            };
		}
	}

	/// <summary>
	/// This setting allows you to set Query Condition to 
	/// Select * from __InstanceModificationEvent WITHIN 5 Where TargetInstance ISA 
	/// &#39;__InstanceModificationEvent&#39; AND 
	/// TargetInstance.__CLASS=&#39;VdaConfig&#39;
	/// 
	/// Note: Disabling this setting is not supported.
	///  
	/// If you disable this setting or do not configure it, the default Query Condition is Select 
	/// * from __InstanceModificationEvent WITHIN 5 Where TargetInstance ISA 
	/// &#39;__InstanceModificationEvent&#39; AND 
	/// TargetInstance.__CLASS=&#39;VdaConfig&#39;
	/// </summary>	
	[DataContract, DescriptionAttribute("ObrotroGpfxSetting")]
	public sealed class QueryCondition0005
	{
		private readonly Dictionary<string, object> _properties;
		public QueryCondition0005 ()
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

            // The entries match the other QueryCondition slots except the last path segment and
            // InternalName, which carry 0005. The path reads VdaDataCollection\Config\0005.
            return new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase) {
                {"LoopCount", "50"}, 
                {"ObrotroCategory", "VdaDataCollection"}, 
                {"default", ""}, 
                {"sv", "P=XD,7.24,*,B;G=VDC;S=ConfigSlot"}, 
                {"RelatedSettings", "OperationType;NameSpace;ClassName;ClassId;PropertyList"}, 
                {"Template.Parameter.phase", "$cpt:Phase.Machine"}, 
                {"Template.Parameter.path", "VdaDataCollection\\Config\\0005"}, 
                {"Template.Parameter.name", "QueryCondition"}, 
                {"Template.EditUI", "Obrotro.GroupPolicy.SettingUIs.EditorViews.SimpleString"}, 
                {"Template.InternalName", "QueryCondition0005"}, 
            };
		}
	}

	/// <summary>
	/// This setting allows you to set Query Condition to 
	/// Select * from __InstanceModificationEvent WITHIN 5 Where TargetInstance ISA 
	/// &#39;__InstanceModificationEvent&#39; AND 
	/// TargetInstance.__CLASS=&#39;VdaConfig&#39;
	/// 
	/// Note: Disabling this setting is not supported.
	///  
	/// If you disable this setting or do not configure it, the default Query Condition is Select 
	/// * from __InstanceModificationEvent WITHIN 5 Where TargetInstance ISA 
	/// &#39;__InstanceModificationEvent&#39; AND 
	/// TargetInstance.__CLASS=&#39;VdaConfig&#39;
	/// </summary>	
	[DataContract, DescriptionAttribute("ObrotroGpfxSetting")]
	public sealed class QueryCondition0006
	{
		private readonly Dictionary<string, object> _properties;
		public QueryCondition0006 ()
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

            // The entries match the other QueryCondition slots except the last path segment and
            // InternalName, which carry 0006. The path reads VdaDataCollection\Config\0006.
            return new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase) {
                {"LoopCount", "50"}, 
                {"ObrotroCategory", "VdaDataCollection"}, 
                {"default", ""}, 
                {"sv", "P=XD,7.24,*,B;G=VDC;S=ConfigSlot"}, 
                {"RelatedSettings", "OperationType;NameSpace;ClassName;ClassId;PropertyList"}, 
                {"Template.Parameter.phase", "$cpt:Phase.Machine"}, 
                {"Template.Parameter.path", "VdaDataCollection\\Config\\0006"}, 
                {"Template.Parameter.name", "QueryCondition"}, 
                {"Template.EditUI", "Obrotro.GroupPolicy.SettingUIs.EditorViews.SimpleString"}, 
                {"Template.InternalName", "QueryCondition0006"}, 
            };
		}
	}

}
