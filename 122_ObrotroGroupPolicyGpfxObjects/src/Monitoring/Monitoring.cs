/*
 * Defines group-policy setting classes for monitoring thresholds, periods, failure levels and
 * on/off switches, each keeping its state and optional parameter value in a private string-keyed
 * dictionary. A caller creates an instance, assigns State (and Value where the class has one)
 * through the property setters, and reads them back. Numeric setters reject out-of-range values
 * with InvalidOperationException before anything is stored. Value getters fall back to a
 * hard-coded default when nothing has been stored, while State getters read the dictionary
 * directly and so need State assigned first. Each class also has a static ReadMetadata that builds
 * a fresh case-insensitive table of descriptive strings, whose default and validation entries
 * mirror the hard-coded defaults and bounds in the property code.
 */
namespace Obrotro.GroupPolicy.GpfxObjects.Monitoring
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Runtime.Serialization;

    /// <summary>
    /// Set the percentage of total CPU usage above which CPU usage is considered excessively high. When the CPU usage is greater than the specified value for the specified amount of time as set by the period policy, an SNMP trap will be sent and an excessive CPU usage event will be logged.
    /// </summary>
    [Description("ObrotroGpfxSetting")]
    [DataContract]
    public sealed class CPUUsageMonitoring_Threshold
    {
        /// <summary>
        /// Backing store for both properties under the keys "State" and "Value". The readonly
        /// modifier fixes only the reference; the setters add or replace entries, and a key is
        /// absent until its setter first runs.
        /// </summary>
        private readonly Dictionary<string, object> _properties;
        
        public CPUUsageMonitoring_Threshold()
        {
            // Starts empty, so on a new instance a State read throws until State is assigned,
            // while a Value read returns the default 95.
            _properties = new Dictionary<string, object>();
        }
        
        [DataMember]
        public StateDefault State 
        {
            // The dictionary indexer throws KeyNotFoundException if State was never assigned,
            // because this getter has no ContainsKey fallback like Value's.
            get { return (StateDefault)_properties["State"]; }
            set { _properties["State"] = value; }
        }

        /// <summary>
        /// Possible values: Numeric
        /// Default value: 95
        /// </summary>
    	[Description("SettingParameter")]
    	[DataMember]
    	public int Value
    	{
            // The ContainsKey check lets a fresh instance return 95, the same figure as the
            // metadata default entry. The cast unboxes the stored object; only the setter below
            // writes this key, so the stored object is always a boxed int.
            get { return _properties.ContainsKey("Value") ? (int)_properties["Value"] : 95; }
            set 
            { 
                // Bounds are inclusive: 0 and 100 are stored, while -1 or 101 throws before the
                // dictionary is touched, so a rejected assignment leaves the previous value in
                // place.
                if (value < 0 || value > 100)
                {
                    throw new System.InvalidOperationException(Resources.Monitoring.Validation_InvalidPercentage);
                }
                _properties["Value"] = value; 
            }
    	}
        
        public void Validate() {}
        public static void Validate(int inputValue) { }
        
        public static Dictionary<string, string> ReadMetadata()
        {
            // Builds a new dictionary on every call, so a caller can change the result without
            // affecting later calls. The OrdinalIgnoreCase comparer means a lookup of "Default" or
            // "VALIDATIONMAX" finds the entries below. ValidationMin, ValidationMax and default
            // repeat the setter bounds and getter fallback, so changing one side without the other
            // makes them disagree.
            return new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase)
            {
                {@"ObrotroCategory", @"VirtualDesktopAgent\CPUUsageMonitoring"},
                {@"default", @"95"},
                {@"ValidationMin", @"0"},
                {@"ValidationMax", @"100"},
                {@"ValidationMessage", @"Resources.Monitoring.Validation_InvalidPercentage"},
                {@"sv", @"P=XD,5.0,5.2"},
                {@"NamePrefix", @"VirtualDesktopAgent"},
                {@"Template.Parameter.phase", @"$gpfx:Phase.Machine"},
                {@"Template.Parameter.path", @"VirtualDesktopAgent\Conditions"},
                {@"Template.Parameter.name", @"CPU_ThresholdPercent"},
                {@"Template.EditUI", @"Obrotro.GroupPolicy.SettingUIs.EditorViews.SimpleNumeric"},
                {@"Template.InternalName", @"CPUUsageMonitoring_Threshold"}
            };
        }
    }

    /// <summary>
    /// Set the time (in seconds) that CPU usage needs to be above the threshold percentage (as set by the threshold policy) to be considered excessive. After this period, an SNMP trap is sent and an excessive CPU usage event is logged.
    /// </summary>
    [Description("ObrotroGpfxSetting")]
    [DataContract]
    public sealed class CPUUsageMonitoring_Period
    {
        /// <summary>
        /// Same layout as the threshold class: "State" and "Value" entries, each missing until
        /// first assigned.
        /// </summary>
        private readonly Dictionary<string, object> _properties;
        
        public CPUUsageMonitoring_Period()
        {
            _properties = new Dictionary<string, object>();
        }
        
        [DataMember]
        public StateDefault State 
        {
            // Throws KeyNotFoundException when read before any assignment to State.
            get { return (StateDefault)_properties["State"]; }
            set { _properties["State"] = value; }
        }

        /// <summary>
        /// Possible values: Numeric
        /// Default value: 60
        /// </summary>
    	[Description("SettingParameter")]
    	[DataMember]
    	public int Value
    	{
            // With nothing stored the getter yields 60, matching the metadata default.
            get { return _properties.ContainsKey("Value") ? (int)_properties["Value"] : 60; }
            set 
            { 
                // Only negatives are rejected: -1 throws, while 0 and any positive int up to
                // int.MaxValue are stored, since there is no upper bound.
                if (value < 0)
                {
                    throw new System.InvalidOperationException(Resources.Monitoring.Validation_MustBePositive);
                }
                _properties["Value"] = value; 
            }
    	}
        
        public void Validate() {}
        public static void Validate(int inputValue) { }
        
        public static Dictionary<string, string> ReadMetadata()
        {
            // There is no ValidationMax entry, matching the setter, which checks only the lower
            // bound.
            return new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase)
            {
                {@"ObrotroCategory", @"VirtualDesktopAgent\CPUUsageMonitoring"},
                {@"default", @"60"},
                {@"ValidationMin", @"0"},
                {@"ValidationMessage", @"Resources.Monitoring.Validation_MustBePositive"},
                {@"sv", @"P=XD,5.0,5.2"},
                {@"NamePrefix", @"VirtualDesktopAgent"},
                {@"Template.Parameter.phase", @"$gpfx:Phase.Machine"},
                {@"Template.Parameter.path", @"VirtualDesktopAgent\Conditions"},
                {@"Template.Parameter.name", @"CPU_PeriodSeconds"},
                {@"Template.EditUI", @"Obrotro.GroupPolicy.SettingUIs.EditorViews.SimpleNumeric"},
                {@"Template.InternalName", @"CPUUsageMonitoring_Period"}
            };
        }
    }

    /// <summary>
    /// Controls whether ICA latency excessive logon latency is reported as an event.
    /// </summary>
    [Description("ObrotroGpfxSetting")]
    [DataContract]
    public sealed class ICALatencyMonitoring_Enable
    {
        /// <summary>
        /// Only the "State" key is ever written here, because this switch class has no Value
        /// property.
        /// </summary>
        private readonly Dictionary<string, object> _properties;
        
        public ICALatencyMonitoring_Enable()
        {
            _properties = new Dictionary<string, object>();
        }
        
        /// <summary>
        /// Possible values: Allowed|Prohibited
        /// Default value: true
        /// </summary>
    	[Description("SettingParameter")]
    	[DataMember]
    	public StateAllowed State
    	{
            // Here State is a StateAllowed and is itself the setting parameter. The metadata
            // default of true is not applied by the getter, so reading State on a new instance
            // throws KeyNotFoundException.
            get { return (StateAllowed)_properties["State"]; }
            set { _properties["State"] = value; }
    	}
        
        public void Validate() {}
        
        public static Dictionary<string, string> ReadMetadata()
        {
            // The phase entry is User for this and the other ICA latency and profile load time
            // settings, while the CPU settings use Machine, so the phase has to be kept per class
            // when entries are copied.
            return new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase)
            {
                {@"ObrotroCategory", @"VirtualDesktopAgent\ICALatencyMonitoring"},
                {@"default", @"true"},
                {@"sv", @"P=XD,5.0,5.2"},
                {@"NamePrefix", @"VirtualDesktopAgent"},
                {@"Template.Parameter.phase", @"$gpfx:Phase.User"},
                {@"Template.Parameter.path", @"VirtualDesktopAgent\Conditions"},
                {@"Template.Parameter.name", @"ICALatency_Enable"},
                {@"Template.EditUI", @"Obrotro.GroupPolicy.SettingUIs.EditorViews.SimpleAllowDeny"},
                {@"Template.InternalName", @"ICALatencyMonitoring_Enable"}
            };
        }
    }

    /// <summary>
    /// Set the ICA latency time (in milliseconds) which must be exceeded to be considered excessive. After a period of time, which is set by the period policy, an event is logged and an SNMP trap is sent.
    /// </summary>
    [Description("ObrotroGpfxSetting")]
    [DataContract]
    public sealed class ICALatencyMonitoring_Threshold
    {
        /// <summary>
        /// Holds "State" and "Value" entries for the latency threshold, both absent on a new
        /// instance.
        /// </summary>
        private readonly Dictionary<string, object> _properties;
        
        public ICALatencyMonitoring_Threshold()
        {
            _properties = new Dictionary<string, object>();
        }
        
        [DataMember]
        public StateDefault State 
        {
            // Reading before assignment throws KeyNotFoundException.
            get { return (StateDefault)_properties["State"]; }
            set { _properties["State"] = value; }
        }

        /// <summary>
        /// Possible values: Numeric
        /// Default value: 200
        /// </summary>
    	[Description("SettingParameter")]
    	[DataMember]
    	public int Value
    	{
            // Falls back to 200 when no value has been stored, the same number as the metadata
            // default.
            get { return _properties.ContainsKey("Value") ? (int)_properties["Value"] : 200; }
            set 
            { 
                // -1 throws InvalidOperationException; 0 and every positive int are stored, since
                // no upper bound is checked.
                if (value < 0)
                {
                    throw new System.InvalidOperationException(Resources.Monitoring.Validation_MustBePositive);
                }
                _properties["Value"] = value; 
            }
    	}
        
        public void Validate() {}
        public static void Validate(int inputValue) { }
        
        public static Dictionary<string, string> ReadMetadata()
        {
            // ValidationMin of 0 mirrors the setter's lower bound. The parameter name here differs
            // from the internal name, so the two entries are not interchangeable.
            return new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase)
            {
                {@"ObrotroCategory", @"VirtualDesktopAgent\ICALatencyMonitoring"},
                {@"default", @"200"},
                {@"ValidationMin", @"0"},
                {@"ValidationMessage", @"Resources.Monitoring.Validation_MustBePositive"},
                {@"sv", @"P=XD,5.0,5.2"},
                {@"NamePrefix", @"VirtualDesktopAgent"},
                {@"Template.Parameter.phase", @"$gpfx:Phase.User"},
                {@"Template.Parameter.path", @"VirtualDesktopAgent\Conditions"},
                {@"Template.Parameter.name", @"ICALatency_ThresholdMs"},
                {@"Template.EditUI", @"Obrotro.GroupPolicy.SettingUIs.EditorViews.SimpleNumeric"},
                {@"Template.InternalName", @"ICALatencyMonitoring_Threshold"}
            };
        }
    }

    /// <summary>
    /// Set the time (in seconds) that ICA latency must exceed the time specified by the threshold policy before it is considered excessive. After this period of time has passed, it is logged as an event and sent as an SNMP trap.
    /// </summary>
    [Description("ObrotroGpfxSetting")]
    [DataContract]
    public sealed class ICALatencyMonitoring_Period
    {
        /// <summary>
        /// Backing store for the latency period's "State" and "Value".
        /// </summary>
        private readonly Dictionary<string, object> _properties;
        
        public ICALatencyMonitoring_Period()
        {
            _properties = new Dictionary<string, object>();
        }
        
        [DataMember]
        public StateDefault State 
        {
            // Throws KeyNotFoundException until State has been set.
            get { return (StateDefault)_properties["State"]; }
            set { _properties["State"] = value; }
        }

        /// <summary>
        /// Possible values: Numeric
        /// Default value: 30
        /// </summary>
    	[Description("SettingParameter")]
    	[DataMember]
    	public int Value
    	{
            // Yields 30 on a fresh instance, matching the metadata default.
            get { return _properties.ContainsKey("Value") ? (int)_properties["Value"] : 30; }
            set 
            { 
                // Rejects only negatives: 0 passes, -5 throws, and a rejected value never reaches
                // the dictionary.
                if (value < 0)
                {
                    throw new System.InvalidOperationException(Resources.Monitoring.Validation_MustBePositive);
                }
                _properties["Value"] = value; 
            }
    	}
        
        public void Validate() {}
        public static void Validate(int inputValue) { }
        
        public static Dictionary<string, string> ReadMetadata()
        {
            // Shares the ICA latency category, path and User phase with the threshold class, and
            // differs from it in the default and the parameter name.
            return new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase)
            {
                {@"ObrotroCategory", @"VirtualDesktopAgent\ICALatencyMonitoring"},
                {@"default", @"30"},
                {@"ValidationMin", @"0"},
                {@"ValidationMessage", @"Resources.Monitoring.Validation_MustBePositive"},
                {@"sv", @"P=XD,5.0,5.2"},
                {@"NamePrefix", @"VirtualDesktopAgent"},
                {@"Template.Parameter.phase", @"$gpfx:Phase.User"},
                {@"Template.Parameter.path", @"VirtualDesktopAgent\Conditions"},
                {@"Template.Parameter.name", @"ICALatency_PeriodSeconds"},
                {@"Template.EditUI", @"Obrotro.GroupPolicy.SettingUIs.EditorViews.SimpleNumeric"},
                {@"Template.InternalName", @"ICALatencyMonitoring_Period"}
            };
        }
    }

    /// <summary>
    /// Log an event when profile load time exceeds a specified amount of time.
    /// </summary>
    [Description("ObrotroGpfxSetting")]
    [DataContract]
    public sealed class ProfileLoadTimeMonitoring_Enable
    {
        /// <summary>
        /// Receives only the "State" entry, since this switch has no parameter value.
        /// </summary>
        private readonly Dictionary<string, object> _properties;
        
        public ProfileLoadTimeMonitoring_Enable()
        {
            _properties = new Dictionary<string, object>();
        }
        
        /// <summary>
        /// Possible values: Allowed|Prohibited
        /// Default value: true
        /// </summary>
    	[Description("SettingParameter")]
    	[DataMember]
    	public StateAllowed State
    	{
            // No fallback to the metadata default of true: an unassigned State throws
            // KeyNotFoundException.
            get { return (StateAllowed)_properties["State"]; }
            set { _properties["State"] = value; }
    	}
        
        public void Validate() {}
        
        public static Dictionary<string, string> ReadMetadata()
        {
            // The parameter name carries a different prefix from the class name, so code matching
            // on one of them will not find the other.
            return new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase)
            {
                {@"ObrotroCategory", @"VirtualDesktopAgent\ProfileLoadTimeMonitoring"},
                {@"default", @"true"},
                {@"sv", @"P=XD,5.0,5.2"},
                {@"NamePrefix", @"VirtualDesktopAgent"},
                {@"Template.Parameter.phase", @"$gpfx:Phase.User"},
                {@"Template.Parameter.path", @"VirtualDesktopAgent\Conditions"},
                {@"Template.Parameter.name", @"UPMLogonTime_Enable"},
                {@"Template.EditUI", @"Obrotro.GroupPolicy.SettingUIs.EditorViews.SimpleAllowDeny"},
                {@"Template.InternalName", @"ProfileLoadTimeMonitoring_Enable"}
            };
        }
    }

    /// <summary>
    /// Set the excessive profile load time threshold. An event is logged when profile load time exceeds the time specified by this policy.
    /// </summary>
    [Description("ObrotroGpfxSetting")]
    [DataContract]
    public sealed class ProfileLoadTimeMonitoring_Threshold
    {
        /// <summary>
        /// Holds the profile load threshold's "State" and "Value".
        /// </summary>
        private readonly Dictionary<string, object> _properties;
        
        public ProfileLoadTimeMonitoring_Threshold()
        {
            _properties = new Dictionary<string, object>();
        }
        
        [DataMember]
        public StateDefault State 
        {
            // Reading State before it is set throws KeyNotFoundException.
            get { return (StateDefault)_properties["State"]; }
            set { _properties["State"] = value; }
        }

        /// <summary>
        /// Possible values: Numeric
        /// Default value: 60
        /// </summary>
    	[Description("SettingParameter")]
    	[DataMember]
    	public int Value
    	{
            // Returns 60 when nothing is stored, the same figure as the metadata default.
            get { return _properties.ContainsKey("Value") ? (int)_properties["Value"] : 60; }
            set 
            { 
                // Negative numbers throw before storage; 0 and larger values, with no ceiling, are
                // kept.
                if (value < 0)
                {
                    throw new System.InvalidOperationException(Resources.Monitoring.Validation_MustBePositive);
                }
                _properties["Value"] = value; 
            }
    	}
        
        public void Validate() {}
        public static void Validate(int inputValue) { }
        
        public static Dictionary<string, string> ReadMetadata()
        {
            // ValidationMin 0 matches the setter check, and there is no ValidationMax entry
            // because the setter has no upper bound.
            return new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase)
            {
                {@"ObrotroCategory", @"VirtualDesktopAgent\ProfileLoadTimeMonitoring"},
                {@"default", @"60"},
                {@"ValidationMin", @"0"},
                {@"ValidationMessage", @"Resources.Monitoring.Validation_MustBePositive"},
                {@"sv", @"P=XD,5.0,5.2"},
                {@"NamePrefix", @"VirtualDesktopAgent"},
                {@"Template.Parameter.phase", @"$gpfx:Phase.User"},
                {@"Template.Parameter.path", @"VirtualDesktopAgent\Conditions"},
                {@"Template.Parameter.name", @"UPMLogonTime_ThresholdSec"},
                {@"Template.EditUI", @"Obrotro.GroupPolicy.SettingUIs.EditorViews.SimpleNumeric"},
                {@"Template.InternalName", @"ProfileLoadTimeMonitoring_Threshold"}
            };
        }
    }

    /// <summary>
    /// Controls resource monitor data collection.
    /// </summary>
    [Description("ObrotroGpfxSetting")]
    [DataContract]
    public sealed class EnableResourceMonitoring
    {
        /// <summary>
        /// Stores only "State" for this on/off setting.
        /// </summary>
        private readonly Dictionary<string, object> _properties;
        
        public EnableResourceMonitoring()
        {
            _properties = new Dictionary<string, object>();
        }
        
        /// <summary>
        /// Possible values: Allowed|Prohibited
        /// Default value: true
        /// </summary>
    	[Description("SettingParameter")]
    	[DataMember]
    	public StateAllowed State
    	{
            // An unassigned State throws KeyNotFoundException rather than returning the metadata
            // default of true.
            get { return (StateAllowed)_properties["State"]; }
            set { _properties["State"] = value; }
    	}
        
        public void Validate() {}
        
        public static Dictionary<string, string> ReadMetadata()
        {
            // Uses the Monitoring path instead of Conditions and a Machine phase, and carries a
            // different sv entry from the CPU and latency settings.
            return new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase)
            {
                {@"ObrotroCategory", @"VirtualDesktopAgent\Monitoring"},
                {@"default", @"true"},
                {@"sv", @"P=XD,7.9,*"},
                {@"NamePrefix", @"VirtualDesktopAgent"},
                {@"Template.Parameter.phase", @"$gpfx:Phase.Machine"},
                {@"Template.Parameter.path", @"VirtualDesktopAgent\Monitoring"},
                {@"Template.Parameter.name", @"EnableResourceMonitoring"},
                {@"Template.EditUI", @"Obrotro.GroupPolicy.SettingUIs.EditorViews.SimpleAllowDeny"},
                {@"Template.InternalName", @"EnableResourceMonitoring"}
            };
        }
    }

    /// <summary>
    /// Controls process failure monitoring.
    /// </summary>
    [Description("ObrotroGpfxSetting")]
    [DataContract]
    public sealed class EnableProcessMonitoring
    {
        /// <summary>
        /// Stores only the "State" entry.
        /// </summary>
        private readonly Dictionary<string, object> _properties;
        
        public EnableProcessMonitoring()
        {
            _properties = new Dictionary<string, object>();
        }
        
        /// <summary>
        /// Possible values: Allowed|Prohibited
        /// Default value: false
        /// </summary>
    	[Description("SettingParameter")]
    	[DataMember]
    	public StateAllowed State
    	{
            // The metadata default here is false, but the getter still throws KeyNotFoundException
            // until State is assigned.
            get { return (StateAllowed)_properties["State"]; }
            set { _properties["State"] = value; }
    	}
        
        public void Validate() {}
        
        public static Dictionary<string, string> ReadMetadata()
        {
            // Same category, path and phase as the resource monitoring switch, with a default of
            // false instead of true.
            return new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase)
            {
                {@"ObrotroCategory", @"VirtualDesktopAgent\Monitoring"},
                {@"default", @"false"},
                {@"sv", @"P=XD,7.9,*"},
                {@"NamePrefix", @"VirtualDesktopAgent"},
                {@"Template.Parameter.phase", @"$gpfx:Phase.Machine"},
                {@"Template.Parameter.path", @"VirtualDesktopAgent\Monitoring"},
                {@"Template.Parameter.name", @"EnableProcessMonitoring"},
                {@"Template.EditUI", @"Obrotro.GroupPolicy.SettingUIs.EditorViews.SimpleAllowDeny"},
                {@"Template.InternalName", @"EnableProcessMonitoring"}
            };
        }
    }

    /// <summary>
    /// Select the events level for application failure monitoring.
    /// </summary>
    [Description("ObrotroGpfxSetting")]
    [DataContract]
    public sealed class SelectedFailureLevel
    {
        /// <summary>
        /// Holds "State" and the selected failure level under "Value".
        /// </summary>
        private readonly Dictionary<string, object> _properties;
        
        public SelectedFailureLevel()
        {
            _properties = new Dictionary<string, object>();
        }
        
        [DataMember]
        public StateDefault State 
        {
            // Throws KeyNotFoundException when State was never set.
            get { return (StateDefault)_properties["State"]; }
            set { _properties["State"] = value; }
        }

        /// <summary>
        /// Possible values: Fault|Error|Warning
        /// Default value: Fault
        /// </summary>
    	[Description("SettingParameter")]
    	[DataMember]
    	public ApplicationFailureLevel Value
    	{
            // Falls back to ApplicationFailureLevel.Fault, matching the "Fault" metadata default
            // and the enumerationType entry.
            get { return _properties.ContainsKey("Value") ? (ApplicationFailureLevel)_properties["Value"] : ApplicationFailureLevel.Fault; }
            // Stores any ApplicationFailureLevel value with no range check, unlike the numeric
            // setters in this namespace.
            set { _properties["Value"] = value; }
    	}
        
        public void Validate() {}
        
        public static Dictionary<string, string> ReadMetadata()
        {
            // The internal name here is EnableAppFailureMonitoring, not the class name, and the
            // ExternalName entry carries the class name. RelatedSettings lists two names separated
            // by a semicolon, and the second, EnableWorkstationVDAFaultMonitoring, names a setting
            // whose own RelatedSettings points back at EnableAppFailureMonitoring, so the link
            // runs both ways through the internal name.
            return new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase)
            {
                {@"ObrotroCategory", @"VirtualDesktopAgent\Monitoring"},
                {@"enumerationType", @"AppFailureLevelEnum"},
                {@"default", @"Fault"},
                {@"EditUI", @"SimpleEnumeration"},
                {@"ExternalName", @"SelectedFailureLevel"},
                {@"RelatedSettings", @"AppFailureExclusionList;EnableWorkstationVDAFaultMonitoring"},
                {@"sv", @"P=XD,7.14,*"},
                {@"Template.Parameter.phase", @"$gpfx:Phase.Machine"},
                {@"Template.Parameter.path", @"VirtualDesktopAgent\Monitoring"},
                {@"Template.Parameter.name", @"EnableAppFailureMonitoring"},
                {@"Template.EditUI", @"Obrotro.GroupPolicy.SettingUIs.EditorViews.SimpleNumeric"},
                {@"Template.InternalName", @"EnableAppFailureMonitoring"}
            };
        }
    }

    /// <summary>
    /// On/off switch in the Monitoring category with a metadata default of false, linked by
    /// RelatedSettings to the setting whose internal name is EnableAppFailureMonitoring.
    /// </summary>
    [Description("ObrotroGpfxSetting")]
    [DataContract]
    public sealed class EnableWorkstationVDAFaultMonitoring
    {
        /// <summary>
        /// Receives only the "State" entry.
        /// </summary>
        private readonly Dictionary<string, object> _properties;
        
        public EnableWorkstationVDAFaultMonitoring()
        {
            _properties = new Dictionary<string, object>();
        }
        
        /// <summary>
        /// Possible values: Allowed|Prohibited
        /// Default value: false
        /// </summary>
    	[Description("SettingParameter")]
    	[DataMember]
    	public StateAllowed State
    	{
            // Reading State on a new instance throws KeyNotFoundException; the false default
            // exists only in the metadata.
            get { return (StateAllowed)_properties["State"]; }
            set { _properties["State"] = value; }
    	}
        
        public void Validate() {}
        
        public static Dictionary<string, string> ReadMetadata()
        {
            // Its sv entry has an extra trailing segment compared with SelectedFailureLevel, and
            // its RelatedSettings names the failure-level setting by that setting's internal name.
            return new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase)
            {
                {@"ObrotroCategory", @"VirtualDesktopAgent\Monitoring"},
                {@"default", @"false"},
                {@"sv", @"P=XD,7.14,*,S;"},
                {@"RelatedSettings", @"EnableAppFailureMonitoring"},
                {@"NamePrefix", @"VirtualDesktopAgent"},
                {@"Template.Parameter.phase", @"$gpfx:Phase.Machine"},
                {@"Template.Parameter.path", @"VirtualDesktopAgent\Monitoring"},
                {@"Template.Parameter.name", @"EnableWorkstationVDAFaultMonitoring"},
                {@"Template.EditUI", @"Obrotro.GroupPolicy.SettingUIs.EditorViews.SimpleAllowDeny"},
                {@"Template.InternalName", @"EnableWorkstationVDAFaultMonitoring"}
            };
        }
    }

    /// <summary>
    /// Determines whether ICA round trip times are sent to Director.
    /// </summary>
    [Description("ObrotroGpfxSetting")]
    [DataContract]
    public sealed class IcaRoundTripCalculation
    {
        /// <summary>
        /// Holds only "State", typed as State rather than StateAllowed or StateDefault.
        /// </summary>
        private readonly Dictionary<string, object> _properties;
        
        public IcaRoundTripCalculation()
        {
            _properties = new Dictionary<string, object>();
        }
        
        [Description("SettingParameter")]
        [DataMember]
        public State State
        {
            // The property shares its name with its type, State, and the cast unboxes to that
            // type; an unassigned key throws KeyNotFoundException.
            get { return (State)_properties["State"]; }
            set { _properties["State"] = value; }
        }
        
        public void Validate() {}
        
        public static Dictionary<string, string> ReadMetadata()
        {
            // Uses the EUEMPolicies prefix and EndUserMonitoring path rather than the
            // VirtualDesktopAgent ones, and its internal name differs from its ExternalName.
            return new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase)
            {
                {@"ObrotroCategory", @"ICA\EndUserMonitoring"},
                {@"default", @"true"},
                {@"UI_EnabledDisabled", string.Empty},
                {@"ExternalName", @"IcaRoundTripCalculation"},
                {@"sv", @"P=XA;P=XD,*,*,B;"},
                {@"NamePrefix", @"EUEMPolicies"},
                {@"Template.Parameter.phase", @"$gpfx:Phase.Machine"},
                {@"Template.Parameter.path", @"EndUserMonitoring"},
                {@"Template.Parameter.name", @"IcaRoundTripCheckEnabled"},
                {@"Template.EditUI", @"Obrotro.GroupPolicy.SettingUIs.EditorViews.SimpleAllowDeny"},
                {@"Template.InternalName", @"IcaRoundTripCheckEnabled"}
            };
        }
    }

    /// <summary>
    /// Set the time interval,in seconds, that the VDA uses to calculate the ICA round trip time.
    /// </summary>
    [Description("ObrotroGpfxSetting")]
    [DataContract]
    public sealed class IcaRoundTripCalculationInterval
    {
        /// <summary>
        /// Holds "State" and the round-trip interval under "Value".
        /// </summary>
        private readonly Dictionary<string, object> _properties;
        
        public IcaRoundTripCalculationInterval()
        {
            _properties = new Dictionary<string, object>();
        }
        
        [DataMember]
        public StateDefault State 
        {
            // Throws KeyNotFoundException until State is assigned.
            get { return (StateDefault)_properties["State"]; }
            set { _properties["State"] = value; }
        }

        /// <summary>
        /// Possible values: Numeric
        /// Default value: 15
        /// </summary>
    	[Description("SettingParameter")]
    	[DataMember]
    	public int Value
    	{
            // A fresh instance reports 15, the same as the metadata default.
            get { return _properties.ContainsKey("Value") ? (int)_properties["Value"] : 15; }
            set 
            { 
                // Inclusive range 1 to 3600: 0 and 3601 throw, while 1 and 3600 are stored. The
                // exception uses its own resource message instead of the shared percentage or
                // positive-number text.
                if (value < 1 || value > 3600)
                {
                    throw new System.InvalidOperationException(Resources.Monitoring.IcaRoundTripCheckPeriod_ValidationMessage);
                }
                _properties["Value"] = value; 
            }
    	}
        
        public void Validate() {}
        public static void Validate(int inputValue) { }
        
        public static Dictionary<string, string> ReadMetadata()
        {
            // ValidationMin 1 and ValidationMax 3600 repeat the setter bounds exactly, so any
            // change to the range has to be made in both places.
            return new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase)
            {
                {@"ObrotroCategory", @"ICA\EndUserMonitoring"},
                {@"default", @"15"},
                {@"ValidationMin", @"1"},
                {@"ValidationMax", @"3600"},
                {@"ValidationMessage", @"Resources.Monitoring.IcaRoundTripCheckPeriod_ValidationMessage"},
                {@"ExternalName", @"IcaRoundTripCalculationInterval"},
                {@"sv", @"P=XA;P=XD,*,*,B;"},
                {@"NamePrefix", @"EUEMPolicies"},
                {@"Template.Parameter.phase", @"$gpfx:Phase.Machine"},
                {@"Template.Parameter.path", @"EndUserMonitoring"},
                {@"Template.Parameter.name", @"IcaRoundTripCheckPeriod"},
                {@"Template.EditUI", @"Obrotro.GroupPolicy.SettingUIs.EditorViews.SimpleNumeric"},
                {@"Template.InternalName", @"IcaRoundTripCheckPeriod"}
            };
        }
    }

    /// <summary>
    /// Specifies whether or not ICA round trip times are sent to the Monitoring service when a session is idle.
    /// </summary>
    [Description("ObrotroGpfxSetting")]
    [DataContract]
    public sealed class IcaRoundTripCalculationWhenIdle
    {
        /// <summary>
        /// Stores only the "State" entry of type State.
        /// </summary>
        private readonly Dictionary<string, object> _properties;
        
        public IcaRoundTripCalculationWhenIdle()
        {
            _properties = new Dictionary<string, object>();
        }
        
        [Description("SettingParameter")]
        [DataMember]
        public State State
        {
            // An unassigned State throws KeyNotFoundException; the getter does not apply the false
            // default from the metadata.
            get { return (State)_properties["State"]; }
            set { _properties["State"] = value; }
        }
        
        public void Validate() {}
        
        public static Dictionary<string, string> ReadMetadata()
        {
            // Shares the prefix, path and Machine phase with the other round-trip settings, and
            // its default of false differs from IcaRoundTripCalculation's true.
            return new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase)
            {
                {@"ObrotroCategory", @"ICA\EndUserMonitoring"},
                {@"default", @"false"},
                {@"UI_EnabledDisabled", string.Empty},
                {@"ExternalName", @"IcaRoundTripCalculationWhenIdle"},
                {@"sv", @"P=XA;P=XD,*,*,B;"},
                {@"NamePrefix", @"EUEMPolicies"},
                {@"Template.Parameter.phase", @"$gpfx:Phase.Machine"},
                {@"Template.Parameter.path", @"EndUserMonitoring"},
                {@"Template.Parameter.name", @"IcaRoundTripCheckWhenIdle"},
                {@"Template.EditUI", @"Obrotro.GroupPolicy.SettingUIs.EditorViews.SimpleAllowDeny"},
                {@"Template.InternalName", @"IcaRoundTripCheckWhenIdle"}
            };
        }
    }
}
