#pragma warning disable 1591

namespace Obrotro.GroupPolicy.GpfxObjects.Resources {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Obrotro.DevTools.ResXFileCodeGenerator.ResXFileCodeGeneratorExPublicStatic", "6.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public sealed class Monitoring {
        
        private static global::System.Resources.ResourceManager _resourceManager;
        
        private static global::System.Globalization.CultureInfo _culture;
        
        static Monitoring () {
            _resourceManager = new global::System.Resources.ResourceManager("Obrotro.GroupPolicy.GpfxObjects.Resources.Monitoring", typeof(Monitoring).Assembly);
        }
        
        private Monitoring() {
        }

        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                return _resourceManager;
            }
        }
        
        /// <summary>
        ///   Overrides the current thread's CurrentUICulture property for all
        ///   resource lookups using this strongly typed resource class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            get {
                return _culture;
            }
            set {
                _culture = value;
            }
        }

        
        public static string Category_VirtualDesktopAgent {
            get {
                return Monitoring.RawResources.Category_VirtualDesktopAgent;
            }
        }

        public static string Validation_InvalidPercentage {
            get {
                return Monitoring.RawResources.Validation_InvalidPercentage;
            }
        }

        public static string Validation_MustBePositive {
            get {
                return Monitoring.RawResources.Validation_MustBePositive;
            }
        }

        public static string Category_CPUUsageMonitoring {
            get {
                return Monitoring.RawResources.Category_CPUUsageMonitoring;
            }
        }

        public static string Category_ICALatencyMonitoring {
            get {
                return Monitoring.RawResources.Category_ICALatencyMonitoring;
            }
        }

        public static string Category_ProfileLoadTimeMonitoring {
            get {
                return Monitoring.RawResources.Category_ProfileLoadTimeMonitoring;
            }
        }

        public static string CPUUsageMonitoring_Enable_Explanation {
            get {
                return Monitoring.RawResources.CPUUsageMonitoring_Enable_Explanation;
            }
        }

        public static string CPUUsageMonitoring_Enable_Name {
            get {
                return Monitoring.RawResources.CPUUsageMonitoring_Enable_Name;
            }
        }

        public static string CPUUsageMonitoring_Period_Explanation {
            get {
                return Monitoring.RawResources.CPUUsageMonitoring_Period_Explanation;
            }
        }

        public static string CPUUsageMonitoring_Period_Name {
            get {
                return Monitoring.RawResources.CPUUsageMonitoring_Period_Name;
            }
        }

        public static string CPUUsageMonitoring_Threshold_Explanation {
            get {
                return Monitoring.RawResources.CPUUsageMonitoring_Threshold_Explanation;
            }
        }

        public static string CPUUsageMonitoring_Threshold_Name {
            get {
                return Monitoring.RawResources.CPUUsageMonitoring_Threshold_Name;
            }
        }

        public static string ICALatencyMonitoring_Enable_Explanation {
            get {
                return Monitoring.RawResources.ICALatencyMonitoring_Enable_Explanation;
            }
        }

        public static string ICALatencyMonitoring_Enable_Name {
            get {
                return Monitoring.RawResources.ICALatencyMonitoring_Enable_Name;
            }
        }

        public static string ICALatencyMonitoring_Period_Explanation {
            get {
                return Monitoring.RawResources.ICALatencyMonitoring_Period_Explanation;
            }
        }

        public static string ICALatencyMonitoring_Period_Name {
            get {
                return Monitoring.RawResources.ICALatencyMonitoring_Period_Name;
            }
        }

        public static string ICALatencyMonitoring_Threshold_Explanation {
            get {
                return Monitoring.RawResources.ICALatencyMonitoring_Threshold_Explanation;
            }
        }

        public static string ICALatencyMonitoring_Threshold_Name {
            get {
                return Monitoring.RawResources.ICALatencyMonitoring_Threshold_Name;
            }
        }

        public static string ProfileLoadTimeMonitoring_Enable_Explanation {
            get {
                return Monitoring.RawResources.ProfileLoadTimeMonitoring_Enable_Explanation;
            }
        }

        public static string ProfileLoadTimeMonitoring_Enable_Name {
            get {
                return Monitoring.RawResources.ProfileLoadTimeMonitoring_Enable_Name;
            }
        }

        public static string ProfileLoadTimeMonitoring_Threshold_Explanation {
            get {
                return Monitoring.RawResources.ProfileLoadTimeMonitoring_Threshold_Explanation;
            }
        }

        public static string ProfileLoadTimeMonitoring_Threshold_Name {
            get {
                return Monitoring.RawResources.ProfileLoadTimeMonitoring_Threshold_Name;
            }
        }

        public static string CPUUsageMonitoring_Period_Units {
            get {
                return Monitoring.RawResources.CPUUsageMonitoring_Period_Units;
            }
        }

        public static string CPUUsageMonitoring_Threshold_Units {
            get {
                return Monitoring.RawResources.CPUUsageMonitoring_Threshold_Units;
            }
        }

        public static string ICALatencyMonitoring_Period_Units {
            get {
                return Monitoring.RawResources.ICALatencyMonitoring_Period_Units;
            }
        }

        public static string ICALatencyMonitoring_Threshold_Units {
            get {
                return Monitoring.RawResources.ICALatencyMonitoring_Threshold_Units;
            }
        }

        public static string ProfileLoadTimeMonitoring_Threshold_Units {
            get {
                return Monitoring.RawResources.ProfileLoadTimeMonitoring_Threshold_Units;
            }
        }

        public static string EnableProcessMonitoring_Explanation {
            get {
                return Monitoring.RawResources.EnableProcessMonitoring_Explanation;
            }
        }

        public static string EnableProcessMonitoring_Name {
            get {
                return Monitoring.RawResources.EnableProcessMonitoring_Name;
            }
        }

        public static string EnableResourceMonitoring_Explanation {
            get {
                return Monitoring.RawResources.EnableResourceMonitoring_Explanation;
            }
        }

        public static string EnableResourceMonitoring_Name {
            get {
                return Monitoring.RawResources.EnableResourceMonitoring_Name;
            }
        }

        public static string Category_Monitoring {
            get {
                return Monitoring.RawResources.Category_Monitoring;
            }
        }

        public static string Category_EndUserMonitoring {
            get {
                return Monitoring.RawResources.Category_EndUserMonitoring;
            }
        }

        public static string Category_ICA {
            get {
                return Monitoring.RawResources.Category_ICA;
            }
        }

        public static string IcaRoundTripCheckEnabled_AllowedDescription {
            get {
                return Monitoring.RawResources.IcaRoundTripCheckEnabled_AllowedDescription;
            }
        }

        public static string IcaRoundTripCheckEnabled_Explanation {
            get {
                return Monitoring.RawResources.IcaRoundTripCheckEnabled_Explanation;
            }
        }

        public static string IcaRoundTripCheckEnabled_Name {
            get {
                return Monitoring.RawResources.IcaRoundTripCheckEnabled_Name;
            }
        }

        public static string IcaRoundTripCheckEnabled_ProhibitedDescription {
            get {
                return Monitoring.RawResources.IcaRoundTripCheckEnabled_ProhibitedDescription;
            }
        }

        public static string IcaRoundTripCheckPeriod_Explanation {
            get {
                return Monitoring.RawResources.IcaRoundTripCheckPeriod_Explanation;
            }
        }

        public static string IcaRoundTripCheckPeriod_Name {
            get {
                return Monitoring.RawResources.IcaRoundTripCheckPeriod_Name;
            }
        }

        public static string IcaRoundTripCheckPeriod_Units {
            get {
                return Monitoring.RawResources.IcaRoundTripCheckPeriod_Units;
            }
        }

        public static string IcaRoundTripCheckPeriod_ValidationMessage {
            get {
                return Monitoring.RawResources.IcaRoundTripCheckPeriod_ValidationMessage;
            }
        }

        public static string IcaRoundTripCheckWhenIdle_AllowedDescription {
            get {
                return Monitoring.RawResources.IcaRoundTripCheckWhenIdle_AllowedDescription;
            }
        }

        public static string IcaRoundTripCheckWhenIdle_Explanation {
            get {
                return Monitoring.RawResources.IcaRoundTripCheckWhenIdle_Explanation;
            }
        }

        public static string IcaRoundTripCheckWhenIdle_Name {
            get {
                return Monitoring.RawResources.IcaRoundTripCheckWhenIdle_Name;
            }
        }

        public static string IcaRoundTripCheckWhenIdle_ProhibitedDescription {
            get {
                return Monitoring.RawResources.IcaRoundTripCheckWhenIdle_ProhibitedDescription;
            }
        }

        public static string AppFailureExclusionList_Explanation {
            get {
                return Monitoring.RawResources.AppFailureExclusionList_Explanation;
            }
        }

        public static string AppFailureExclusionList_Name {
            get {
                return Monitoring.RawResources.AppFailureExclusionList_Name;
            }
        }

        public static string AppFailureLevelEnum_Both {
            get {
                return Monitoring.RawResources.AppFailureLevelEnum_Both;
            }
        }

        public static string AppFailureLevelEnum_Error {
            get {
                return Monitoring.RawResources.AppFailureLevelEnum_Error;
            }
        }

        public static string AppFailureLevelEnum_Fault {
            get {
                return Monitoring.RawResources.AppFailureLevelEnum_Fault;
            }
        }

        public static string AppFailureLevelEnum_None {
            get {
                return Monitoring.RawResources.AppFailureLevelEnum_None;
            }
        }

        public static string EnableAppFailureMonitoring_Explanation {
            get {
                return Monitoring.RawResources.EnableAppFailureMonitoring_Explanation;
            }
        }

        public static string EnableAppFailureMonitoring_Name {
            get {
                return Monitoring.RawResources.EnableAppFailureMonitoring_Name;
            }
        }

        public static string EnableWorkstationVDAFaultMonitoring_Explanation {
            get {
                return Monitoring.RawResources.EnableWorkstationVDAFaultMonitoring_Explanation;
            }
        }

        public static string EnableWorkstationVDAFaultMonitoring_Name {
            get {
                return Monitoring.RawResources.EnableWorkstationVDAFaultMonitoring_Name;
            }
        }

        public static string AppFailureExclusionList_ValidationMessage {
            get {
                return Monitoring.RawResources.AppFailureExclusionList_ValidationMessage;
            }
        }
            [System.CodeDom.Compiler.GeneratedCodeAttribute("Obrotro.DevTools.ResXFileCodeGenerator.ResXFileCodeGeneratorExPublicStatic", "6.0.0.0")]
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public sealed class RawResources {
                
                private RawResources() {
                }

                public static string Category_VirtualDesktopAgent {
                    get {
                        return Monitoring.ResourceManager.GetString("Category_VirtualDesktopAgent", Monitoring.Culture);
                    }
                }
                
                public static string Validation_InvalidPercentage {
                    get {
                        return Monitoring.ResourceManager.GetString("Validation_InvalidPercentage", Monitoring.Culture);
                    }
                }
                
                public static string Validation_MustBePositive {
                    get {
                        return Monitoring.ResourceManager.GetString("Validation_MustBePositive", Monitoring.Culture);
                    }
                }
                
                public static string Category_CPUUsageMonitoring {
                    get {
                        return Monitoring.ResourceManager.GetString("Category_CPUUsageMonitoring", Monitoring.Culture);
                    }
                }
                
                public static string Category_ICALatencyMonitoring {
                    get {
                        return Monitoring.ResourceManager.GetString("Category_ICALatencyMonitoring", Monitoring.Culture);
                    }
                }
                
                public static string Category_ProfileLoadTimeMonitoring {
                    get {
                        return Monitoring.ResourceManager.GetString("Category_ProfileLoadTimeMonitoring", Monitoring.Culture);
                    }
                }
                
                public static string CPUUsageMonitoring_Enable_Explanation {
                    get {
                        return Monitoring.ResourceManager.GetString("CPUUsageMonitoring_Enable_Explanation", Monitoring.Culture);
                    }
                }
                
                public static string CPUUsageMonitoring_Enable_Name {
                    get {
                        return Monitoring.ResourceManager.GetString("CPUUsageMonitoring_Enable_Name", Monitoring.Culture);
                    }
                }
                
                public static string CPUUsageMonitoring_Period_Explanation {
                    get {
                        return Monitoring.ResourceManager.GetString("CPUUsageMonitoring_Period_Explanation", Monitoring.Culture);
                    }
                }
                
                public static string CPUUsageMonitoring_Period_Name {
                    get {
                        return Monitoring.ResourceManager.GetString("CPUUsageMonitoring_Period_Name", Monitoring.Culture);
                    }
                }
                
                public static string CPUUsageMonitoring_Threshold_Explanation {
                    get {
                        return Monitoring.ResourceManager.GetString("CPUUsageMonitoring_Threshold_Explanation", Monitoring.Culture);
                    }
                }
                
                public static string CPUUsageMonitoring_Threshold_Name {
                    get {
                        return Monitoring.ResourceManager.GetString("CPUUsageMonitoring_Threshold_Name", Monitoring.Culture);
                    }
                }
                
                public static string ICALatencyMonitoring_Enable_Explanation {
                    get {
                        return Monitoring.ResourceManager.GetString("ICALatencyMonitoring_Enable_Explanation", Monitoring.Culture);
                    }
                }
                
                public static string ICALatencyMonitoring_Enable_Name {
                    get {
                        return Monitoring.ResourceManager.GetString("ICALatencyMonitoring_Enable_Name", Monitoring.Culture);
                    }
                }
                
                public static string ICALatencyMonitoring_Period_Explanation {
                    get {
                        return Monitoring.ResourceManager.GetString("ICALatencyMonitoring_Period_Explanation", Monitoring.Culture);
                    }
                }
                
                public static string ICALatencyMonitoring_Period_Name {
                    get {
                        return Monitoring.ResourceManager.GetString("ICALatencyMonitoring_Period_Name", Monitoring.Culture);
                    }
                }
                
                public static string ICALatencyMonitoring_Threshold_Explanation {
                    get {
                        return Monitoring.ResourceManager.GetString("ICALatencyMonitoring_Threshold_Explanation", Monitoring.Culture);
                    }
                }
                
                public static string ICALatencyMonitoring_Threshold_Name {
                    get {
                        return Monitoring.ResourceManager.GetString("ICALatencyMonitoring_Threshold_Name", Monitoring.Culture);
                    }
                }
                
                public static string ProfileLoadTimeMonitoring_Enable_Explanation {
                    get {
                        return Monitoring.ResourceManager.GetString("ProfileLoadTimeMonitoring_Enable_Explanation", Monitoring.Culture);
                    }
                }
                
                public static string ProfileLoadTimeMonitoring_Enable_Name {
                    get {
                        return Monitoring.ResourceManager.GetString("ProfileLoadTimeMonitoring_Enable_Name", Monitoring.Culture);
                    }
                }
                
                public static string ProfileLoadTimeMonitoring_Threshold_Explanation {
                    get {
                        return Monitoring.ResourceManager.GetString("ProfileLoadTimeMonitoring_Threshold_Explanation", Monitoring.Culture);
                    }
                }
                
                public static string ProfileLoadTimeMonitoring_Threshold_Name {
                    get {
                        return Monitoring.ResourceManager.GetString("ProfileLoadTimeMonitoring_Threshold_Name", Monitoring.Culture);
                    }
                }
                
                public static string CPUUsageMonitoring_Period_Units {
                    get {
                        return Monitoring.ResourceManager.GetString("CPUUsageMonitoring_Period_Units", Monitoring.Culture);
                    }
                }
                
                public static string CPUUsageMonitoring_Threshold_Units {
                    get {
                        return Monitoring.ResourceManager.GetString("CPUUsageMonitoring_Threshold_Units", Monitoring.Culture);
                    }
                }
                
                public static string ICALatencyMonitoring_Period_Units {
                    get {
                        return Monitoring.ResourceManager.GetString("ICALatencyMonitoring_Period_Units", Monitoring.Culture);
                    }
                }
                
                public static string ICALatencyMonitoring_Threshold_Units {
                    get {
                        return Monitoring.ResourceManager.GetString("ICALatencyMonitoring_Threshold_Units", Monitoring.Culture);
                    }
                }
                
                public static string ProfileLoadTimeMonitoring_Threshold_Units {
                    get {
                        return Monitoring.ResourceManager.GetString("ProfileLoadTimeMonitoring_Threshold_Units", Monitoring.Culture);
                    }
                }
                
                public static string EnableProcessMonitoring_Explanation {
                    get {
                        return Monitoring.ResourceManager.GetString("EnableProcessMonitoring_Explanation", Monitoring.Culture);
                    }
                }
                
                public static string EnableProcessMonitoring_Name {
                    get {
                        return Monitoring.ResourceManager.GetString("EnableProcessMonitoring_Name", Monitoring.Culture);
                    }
                }
                
                public static string EnableResourceMonitoring_Explanation {
                    get {
                        return Monitoring.ResourceManager.GetString("EnableResourceMonitoring_Explanation", Monitoring.Culture);
                    }
                }
                
                public static string EnableResourceMonitoring_Name {
                    get {
                        return Monitoring.ResourceManager.GetString("EnableResourceMonitoring_Name", Monitoring.Culture);
                    }
                }
                
                public static string Category_Monitoring {
                    get {
                        return Monitoring.ResourceManager.GetString("Category_Monitoring", Monitoring.Culture);
                    }
                }
                
                public static string Category_EndUserMonitoring {
                    get {
                        return Monitoring.ResourceManager.GetString("Category_EndUserMonitoring", Monitoring.Culture);
                    }
                }
                
                public static string Category_ICA {
                    get {
                        return Monitoring.ResourceManager.GetString("Category_ICA", Monitoring.Culture);
                    }
                }
                
                public static string IcaRoundTripCheckEnabled_AllowedDescription {
                    get {
                        return Monitoring.ResourceManager.GetString("IcaRoundTripCheckEnabled_AllowedDescription", Monitoring.Culture);
                    }
                }
                
                public static string IcaRoundTripCheckEnabled_Explanation {
                    get {
                        return Monitoring.ResourceManager.GetString("IcaRoundTripCheckEnabled_Explanation", Monitoring.Culture);
                    }
                }
                
                public static string IcaRoundTripCheckEnabled_Name {
                    get {
                        return Monitoring.ResourceManager.GetString("IcaRoundTripCheckEnabled_Name", Monitoring.Culture);
                    }
                }
                
                public static string IcaRoundTripCheckEnabled_ProhibitedDescription {
                    get {
                        return Monitoring.ResourceManager.GetString("IcaRoundTripCheckEnabled_ProhibitedDescription", Monitoring.Culture);
                    }
                }
                
                public static string IcaRoundTripCheckPeriod_Explanation {
                    get {
                        return Monitoring.ResourceManager.GetString("IcaRoundTripCheckPeriod_Explanation", Monitoring.Culture);
                    }
                }
                
                public static string IcaRoundTripCheckPeriod_Name {
                    get {
                        return Monitoring.ResourceManager.GetString("IcaRoundTripCheckPeriod_Name", Monitoring.Culture);
                    }
                }
                
                public static string IcaRoundTripCheckPeriod_Units {
                    get {
                        return Monitoring.ResourceManager.GetString("IcaRoundTripCheckPeriod_Units", Monitoring.Culture);
                    }
                }
                
                public static string IcaRoundTripCheckPeriod_ValidationMessage {
                    get {
                        return Monitoring.ResourceManager.GetString("IcaRoundTripCheckPeriod_ValidationMessage", Monitoring.Culture);
                    }
                }
                
                public static string IcaRoundTripCheckWhenIdle_AllowedDescription {
                    get {
                        return Monitoring.ResourceManager.GetString("IcaRoundTripCheckWhenIdle_AllowedDescription", Monitoring.Culture);
                    }
                }
                
                public static string IcaRoundTripCheckWhenIdle_Explanation {
                    get {
                        return Monitoring.ResourceManager.GetString("IcaRoundTripCheckWhenIdle_Explanation", Monitoring.Culture);
                    }
                }
                
                public static string IcaRoundTripCheckWhenIdle_Name {
                    get {
                        return Monitoring.ResourceManager.GetString("IcaRoundTripCheckWhenIdle_Name", Monitoring.Culture);
                    }
                }
                
                public static string IcaRoundTripCheckWhenIdle_ProhibitedDescription {
                    get {
                        return Monitoring.ResourceManager.GetString("IcaRoundTripCheckWhenIdle_ProhibitedDescription", Monitoring.Culture);
                    }
                }
                
                public static string AppFailureExclusionList_Explanation {
                    get {
                        return Monitoring.ResourceManager.GetString("AppFailureExclusionList_Explanation", Monitoring.Culture);
                    }
                }
                
                public static string AppFailureExclusionList_Name {
                    get {
                        return Monitoring.ResourceManager.GetString("AppFailureExclusionList_Name", Monitoring.Culture);
                    }
                }
                
                public static string AppFailureLevelEnum_Both {
                    get {
                        return Monitoring.ResourceManager.GetString("AppFailureLevelEnum_Both", Monitoring.Culture);
                    }
                }
                
                public static string AppFailureLevelEnum_Error {
                    get {
                        return Monitoring.ResourceManager.GetString("AppFailureLevelEnum_Error", Monitoring.Culture);
                    }
                }
                
                public static string AppFailureLevelEnum_Fault {
                    get {
                        return Monitoring.ResourceManager.GetString("AppFailureLevelEnum_Fault", Monitoring.Culture);
                    }
                }
                
                public static string AppFailureLevelEnum_None {
                    get {
                        return Monitoring.ResourceManager.GetString("AppFailureLevelEnum_None", Monitoring.Culture);
                    }
                }
                
                public static string EnableAppFailureMonitoring_Explanation {
                    get {
                        return Monitoring.ResourceManager.GetString("EnableAppFailureMonitoring_Explanation", Monitoring.Culture);
                    }
                }
                
                public static string EnableAppFailureMonitoring_Name {
                    get {
                        return Monitoring.ResourceManager.GetString("EnableAppFailureMonitoring_Name", Monitoring.Culture);
                    }
                }
                
                public static string EnableWorkstationVDAFaultMonitoring_Explanation {
                    get {
                        return Monitoring.ResourceManager.GetString("EnableWorkstationVDAFaultMonitoring_Explanation", Monitoring.Culture);
                    }
                }
                
                public static string EnableWorkstationVDAFaultMonitoring_Name {
                    get {
                        return Monitoring.ResourceManager.GetString("EnableWorkstationVDAFaultMonitoring_Name", Monitoring.Culture);
                    }
                }

                public static string AppFailureExclusionList_ValidationMessage {
                    get {
                        return Monitoring.ResourceManager.GetString("AppFailureExclusionList_ValidationMessage", Monitoring.Culture);
                    }
                }
        }
    }
}

#pragma warning restore 1591
