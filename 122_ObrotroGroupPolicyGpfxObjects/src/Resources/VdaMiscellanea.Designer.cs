namespace Obrotro.GroupPolicy.GpfxObjects.Resources {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Obrotro.DevTools.ResXFileCodeGenerator.ResXFileCodeGeneratorExPublicStatic", "6.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public sealed class VdaMiscellanea {
        private static global::System.Resources.ResourceManager _resourceManager;
        
        private static global::System.Globalization.CultureInfo _culture;

        /// <summary>
        ///   Initializes strongly typed resource class.
        /// </summary>
        static VdaMiscellanea() {
            _resourceManager = new global::System.Resources.ResourceManager("Obrotro.GroupPolicy.GpfxObjects.Resources.VdaMiscellanea", typeof(VdaMiscellanea).Assembly);
        }

        private VdaMiscellanea() {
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

        public static string Category_Receiver {
            get {
                return VdaMiscellanea.RawResources.Category_Receiver;
            }
        }
        
        public static string StorefrontAccountsList_Explanation {
            get {
                return VdaMiscellanea.RawResources.StorefrontAccountsList_Explanation;
            }
        }

        public static string StorefrontAccountsList_Name {
            get {
                return VdaMiscellanea.RawResources.StorefrontAccountsList_Name;
            }
        }
        
        public static string AppVServers_Explanation {
            get {
                return VdaMiscellanea.RawResources.AppVServers_Explanation;
            }
        }

        public static string AppVServers_Name {
            get {
                return VdaMiscellanea.RawResources.AppVServers_Name;
            }
        }

        public static string Category_AppV {
            get {
                return VdaMiscellanea.RawResources.Category_AppV;
            }
        }

        public static string Category_PowerAndCapacityManagement {
            get {
                return VdaMiscellanea.RawResources.Category_PowerAndCapacityManagement;
            }
        }
        
        public static string FarmNameInvalid_ValidationMessage {
            get {
                return VdaMiscellanea.RawResources.FarmNameInvalid_ValidationMessage;
            }
        }

        public static string FarmName_Explanation {
            get {
                return VdaMiscellanea.RawResources.FarmName_Explanation;
            }
        }
        
        public static string FarmName_Name {
            get {
                return VdaMiscellanea.RawResources.FarmName_Name;
            }
        }
        
        public static string WorkloadNameInvalid_ValidationMessage {
            get {
                return VdaMiscellanea.RawResources.WorkloadNameInvalid_ValidationMessage;
            }
        }

        public static string WorkloadName_Explanation {
            get {
                return VdaMiscellanea.RawResources.WorkloadName_Explanation;
            }
        }
        
        public static string WorkloadName_Name {
            get {
                return VdaMiscellanea.RawResources.WorkloadName_Name;
            }
        }
        
        public static string Category_HDX3DPro {
            get {
                return VdaMiscellanea.RawResources.Category_HDX3DPro;
            }
        }

        public static string Category_LoadManagement {
            get {
                return VdaMiscellanea.RawResources.Category_LoadManagement;
            }
        }
        
        public static string Category_VirtualIP {
            get {
                return VdaMiscellanea.RawResources.Category_VirtualIP;
            }
        }
        
        public static string ConcurrentLogonsTolerance_DisabledDescription {
            get {
                return VdaMiscellanea.RawResources.ConcurrentLogonsTolerance_DisabledDescription;
            }
        }

        public static string ConcurrentLogonsTolerance_EnabledDescription {
            get {
                return VdaMiscellanea.RawResources.ConcurrentLogonsTolerance_EnabledDescription;
            }
        }

        public static string ConcurrentLogonsTolerance_Explanation {
            get {
                return VdaMiscellanea.RawResources.ConcurrentLogonsTolerance_Explanation;
            }
        }

        public static string ConcurrentLogonsTolerance_Name {
            get {
                return VdaMiscellanea.RawResources.ConcurrentLogonsTolerance_Name;
            }
        }

        public static string ConcurrentLogonsTolerance_ValueTextBoxLabel {
            get {
                return VdaMiscellanea.RawResources.ConcurrentLogonsTolerance_ValueTextBoxLabel;
            }
        }
        
        public static string CPUUsageExcludedProcessPriority_DisabledDescription {
            get {
                return VdaMiscellanea.RawResources.CPUUsageExcludedProcessPriority_DisabledDescription;
            }
        }

        public static string CPUUsageExcludedProcessPriority_EnabledDescription {
            get {
                return VdaMiscellanea.RawResources.CPUUsageExcludedProcessPriority_EnabledDescription;
            }
        }

        public static string CPUUsageExcludedProcessPriority_Explanation {
            get {
                return VdaMiscellanea.RawResources.CPUUsageExcludedProcessPriority_Explanation;
            }
        }

        public static string CPUUsageExcludedProcessPriority_Name {
            get {
                return VdaMiscellanea.RawResources.CPUUsageExcludedProcessPriority_Name;
            }
        }

        public static string CPUUsageExcludedProcessPriority_ValueTextBoxLabel {
            get {
                return VdaMiscellanea.RawResources.CPUUsageExcludedProcessPriority_ValueTextBoxLabel;
            }
        }
        
        public static string CPUUsageProcessPriorityClass_BelowNormalOrLow {
            get {
                return VdaMiscellanea.RawResources.CPUUsageProcessPriorityClass_BelowNormalOrLow;
            }
        }

        public static string CPUUsageProcessPriorityClass_Disabled {
            get {
                return VdaMiscellanea.RawResources.CPUUsageProcessPriorityClass_Disabled;
            }
        }

        public static string CPUUsageProcessPriorityClass_Low {
            get {
                return VdaMiscellanea.RawResources.CPUUsageProcessPriorityClass_Low;
            }
        }
        
        public static string CPUUsage_DisabledDescription {
            get {
                return VdaMiscellanea.RawResources.CPUUsage_DisabledDescription;
            }
        }

        public static string CPUUsage_EnabledDescription {
            get {
                return VdaMiscellanea.RawResources.CPUUsage_EnabledDescription;
            }
        }

        public static string CPUUsage_Explanation {
            get {
                return VdaMiscellanea.RawResources.CPUUsage_Explanation;
            }
        }

        public static string CPUUsage_Name {
            get {
                return VdaMiscellanea.RawResources.CPUUsage_Name;
            }
        }

        public static string CPUUsage_ValueTextBoxLabel {
            get {
                return VdaMiscellanea.RawResources.CPUUsage_ValueTextBoxLabel;
            }
        }
        
        public static string Disabled {
            get {
                return VdaMiscellanea.RawResources.Disabled;
            }
        }

        public static string DiskUsage_DisabledDescription {
            get {
                return VdaMiscellanea.RawResources.DiskUsage_DisabledDescription;
            }
        }

        public static string DiskUsage_EnabledDescription {
            get {
                return VdaMiscellanea.RawResources.DiskUsage_EnabledDescription;
            }
        }

        public static string DiskUsage_Explanation {
            get {
                return VdaMiscellanea.RawResources.DiskUsage_Explanation;
            }
        }

        public static string DiskUsage_Name {
            get {
                return VdaMiscellanea.RawResources.DiskUsage_Name;
            }
        }

        public static string DiskUsage_ValueTextBoxLabel {
            get {
                return VdaMiscellanea.RawResources.DiskUsage_ValueTextBoxLabel;
            }
        }
        
        public static string EnableEnhancedCompatibility_AllowedDescription {
            get {
                return VdaMiscellanea.RawResources.EnableEnhancedCompatibility_AllowedDescription;
            }
        }

        public static string EnableEnhancedCompatibility_Explanation {
            get {
                return VdaMiscellanea.RawResources.EnableEnhancedCompatibility_Explanation;
            }
        }

        public static string EnableEnhancedCompatibility_Name {
            get {
                return VdaMiscellanea.RawResources.EnableEnhancedCompatibility_Name;
            }
        }

        public static string EnableEnhancedCompatibility_ProhibitedDescription {
            get {
                return VdaMiscellanea.RawResources.EnableEnhancedCompatibility_ProhibitedDescription;
            }
        }
        
        public static string EnableLossless_Explanation {
            get {
                return VdaMiscellanea.RawResources.EnableLossless_Explanation;
            }
        }

        public static string EnableLossless_Name {
            get {
                return VdaMiscellanea.RawResources.EnableLossless_Name;
            }
        }
        
        public static string EnableVirtualLoopbackSupport_AllowedDescription {
            get {
                return VdaMiscellanea.RawResources.EnableVirtualLoopbackSupport_AllowedDescription;
            }
        }

        public static string EnableVirtualLoopbackSupport_Explanation {
            get {
                return VdaMiscellanea.RawResources.EnableVirtualLoopbackSupport_Explanation;
            }
        }

        public static string EnableVirtualLoopbackSupport_Name {
            get {
                return VdaMiscellanea.RawResources.EnableVirtualLoopbackSupport_Name;
            }
        }

        public static string EnableVirtualLoopbackSupport_ProhibitedDescription {
            get {
                return VdaMiscellanea.RawResources.EnableVirtualLoopbackSupport_ProhibitedDescription;
            }
        }
        
        public static string EnhancedCompatibilityProgramsList_Explanation {
            get {
                return VdaMiscellanea.RawResources.EnhancedCompatibilityProgramsList_Explanation;
            }
        }

        public static string EnhancedCompatibilityProgramsList_Name {
            get {
                return VdaMiscellanea.RawResources.EnhancedCompatibilityProgramsList_Name;
            }
        }
        
        public static string Error_MemoryBaseOutOfRange {
            get {
                return VdaMiscellanea.RawResources.Error_MemoryBaseOutOfRange;
            }
        }

        public static string Error_UsageOutOfRange {
            get {
                return VdaMiscellanea.RawResources.Error_UsageOutOfRange;
            }
        }
        
        public static string Error_ValueMustBePositive {
            get {
                return VdaMiscellanea.RawResources.Error_ValueMustBePositive;
            }
        }

        public static string FilterAdapterAddressesProgramsList_Explanation {
            get {
                return VdaMiscellanea.RawResources.FilterAdapterAddressesProgramsList_Explanation;
            }
        }

        public static string FilterAdapterAddressesProgramsList_Name {
            get {
                return VdaMiscellanea.RawResources.FilterAdapterAddressesProgramsList_Name;
            }
        }

        public static string FilterAdapterAddresses_AllowedDescription {
            get {
                return VdaMiscellanea.RawResources.FilterAdapterAddresses_AllowedDescription;
            }
        }

        public static string FilterAdapterAddresses_Explanation {
            get {
                return VdaMiscellanea.RawResources.FilterAdapterAddresses_Explanation;
            }
        }

        public static string FilterAdapterAddresses_Name {
            get {
                return VdaMiscellanea.RawResources.FilterAdapterAddresses_Name;
            }
        }
        
        public static string FilterAdapterAddresses_ProhibitedDescription {
            get {
                return VdaMiscellanea.RawResources.FilterAdapterAddresses_ProhibitedDescription;
            }
        }

        public static string MaximumNumberOfSessions_DisabledDescription {
            get {
                return VdaMiscellanea.RawResources.MaximumNumberOfSessions_DisabledDescription;
            }
        }

        public static string MaximumNumberOfSessions_EnabledDescription {
            get {
                return VdaMiscellanea.RawResources.MaximumNumberOfSessions_EnabledDescription;
            }
        }

        public static string MaximumNumberOfSessions_Explanation {
            get {
                return VdaMiscellanea.RawResources.MaximumNumberOfSessions_Explanation;
            }
        }

        public static string MaximumNumberOfSessions_Name {
            get {
                return VdaMiscellanea.RawResources.MaximumNumberOfSessions_Name;
            }
        }

        public static string MaximumNumberOfSessions_ValueTextBoxLabel {
            get {
                return VdaMiscellanea.RawResources.MaximumNumberOfSessions_ValueTextBoxLabel;
            }
        }
        
        public static string ProGraphics_MaxLabel {
            get {
                return VdaMiscellanea.RawResources.ProGraphics_MaxLabel;
            }
        }

        public static string MemoryUsageBaseLoad_DisabledDescription {
            get {
                return VdaMiscellanea.RawResources.MemoryUsageBaseLoad_DisabledDescription;
            }
        }

        public static string MemoryUsageBaseLoad_EnabledDescription {
            get {
                return VdaMiscellanea.RawResources.MemoryUsageBaseLoad_EnabledDescription;
            }
        }

        public static string MemoryUsageBaseLoad_Explanation {
            get {
                return VdaMiscellanea.RawResources.MemoryUsageBaseLoad_Explanation;
            }
        }

        public static string MemoryUsageBaseLoad_Name {
            get {
                return VdaMiscellanea.RawResources.MemoryUsageBaseLoad_Name;
            }
        }

        public static string MemoryUsageBaseLoad_ValueTextBoxLabel {
            get {
                return VdaMiscellanea.RawResources.MemoryUsageBaseLoad_ValueTextBoxLabel;
            }
        }
        
        public static string MemoryUsage_DisabledDescription {
            get {
                return VdaMiscellanea.RawResources.MemoryUsage_DisabledDescription;
            }
        }

        public static string MemoryUsage_EnabledDescription {
            get {
                return VdaMiscellanea.RawResources.MemoryUsage_EnabledDescription;
            }
        }

        public static string MemoryUsage_Explanation {
            get {
                return VdaMiscellanea.RawResources.MemoryUsage_Explanation;
            }
        }

        public static string MemoryUsage_Name {
            get {
                return VdaMiscellanea.RawResources.MemoryUsage_Name;
            }
        }

        public static string MemoryUsage_ValueTextBoxLabel {
            get {
                return VdaMiscellanea.RawResources.MemoryUsage_ValueTextBoxLabel;
            }
        }
        
        public static string MinMax_Quality(int min, int max) {
            return string.Format(Culture, VdaMiscellanea.RawResources.MinMax_Quality, min, max);
        }

        public static string ProGraphics_MinLabel {
            get {
                return VdaMiscellanea.RawResources.ProGraphics_MinLabel;
            }
        }
        
        public static string ProGraphics_Explanation {
            get {
                return VdaMiscellanea.RawResources.ProGraphics_Explanation;
            }
        }

        public static string ProGraphics_Name {
            get {
                return VdaMiscellanea.RawResources.ProGraphics_Name;
            }
        }
        
        public static string MinMax_InvalidValues {
            get {
                return VdaMiscellanea.RawResources.MinMax_InvalidValues;
            }
        }
        
        public static string VirtualLoopbackProgramsList_Explanation {
            get {
                return VdaMiscellanea.RawResources.VirtualLoopbackProgramsList_Explanation;
            }
        }

        public static string VirtualLoopbackProgramsList_Name {
            get {
                return VdaMiscellanea.RawResources.VirtualLoopbackProgramsList_Name;
            }
        }
        
        public static string IsolationGroup_Explanation {
            get {
                return VdaMiscellanea.RawResources.IsolationGroup_Explanation;
            }
        }

        public static string IsolationGroup_Name {
            get {
                return VdaMiscellanea.RawResources.IsolationGroup_Name;
            }
        }
        
        public static string ApplicationStartDetails_Explanation {
            get {
                return VdaMiscellanea.RawResources.ApplicationStartDetails_Explanation;
            }
        }

        public static string ApplicationStartDetails_Name {
            get {
                return VdaMiscellanea.RawResources.ApplicationStartDetails_Name;
            }
        }

        public static string Category_AppLibrary {
            get {
                return VdaMiscellanea.RawResources.Category_AppLibrary;
            }
        }
        
        public static string Category_UplConfiguration {
            get {
                return VdaMiscellanea.RawResources.Category_UplConfiguration;
            }
        }
        
        public static string UplRepositoryPath_Name {
            get {
                return VdaMiscellanea.RawResources.UplRepositoryPath_Name;
            }
        }

        public static string UplUserLayerSizeInGb_Name {
            get {
                return VdaMiscellanea.RawResources.UplUserLayerSizeInGb_Name;
            }
        }
        
        public static string UplRepositoryPath_Explanation {
            get {
                return VdaMiscellanea.RawResources.UplRepositoryPath_Explanation;
            }
        }

        public static string UplUserLayerSizeInGb_Explanation {
            get {
                return VdaMiscellanea.RawResources.UplUserLayerSizeInGb_Explanation;
            }
        }
        
        public static string UplRepositoryPath_ValidationMessage {
            get {
                return VdaMiscellanea.RawResources.UplRepositoryPath_ValidationMessage;
            }
        }
        
        public static string UplUserLayerSizeInGb_ValidationMessage {
            get {
                return VdaMiscellanea.RawResources.UplUserLayerSizeInGb_ValidationMessage;
            }
        }

        public static string Category_WemConfiguration {
            get {
                return VdaMiscellanea.RawResources.Category_WemConfiguration;
            }
        }

        public static string WemCloudConnectorList_Name {
            get {
                return VdaMiscellanea.RawResources.WemCloudConnectorList_Name;
            }
        }
        
        public static string WemCloudConnectorList_Explanation {
            get {
                return VdaMiscellanea.RawResources.WemCloudConnectorList_Explanation;
            }
        }
        
        public static string UplUserExclusions_Name {
            get {
                return VdaMiscellanea.RawResources.UplUserExclusions_Name;
            }
        }
        
        public static string UplUserExclusions_Explanation {
            get {
                return VdaMiscellanea.RawResources.UplUserExclusions_Explanation;
            }
        }
        
        public static string UplGroupsUsingCustomizedUserLayerSize_Explanation {
            get {
                return VdaMiscellanea.RawResources.UplGroupsUsingCustomizedUserLayerSize_Explanation;
            }
        }
        
        public static string UplGroupsUsingCustomizedUserLayerSize_Name {
            get {
                return VdaMiscellanea.RawResources.UplGroupsUsingCustomizedUserLayerSize_Name;
            }
        }
        
        public static string UplCustomizedUserLayerSizeInGb_Explanation {
            get {
                return VdaMiscellanea.RawResources.UplCustomizedUserLayerSizeInGb_Explanation;
            }
        }

        public static string UplCustomizedUserLayerSizeInGb_Name {
            get {
                return VdaMiscellanea.RawResources.UplCustomizedUserLayerSizeInGb_Name;
            }
        }
        
        public static string UplCustomizedUserLayerSizeInGb_ValidationMessage {
            get {
                return VdaMiscellanea.RawResources.UplCustomizedUserLayerSizeInGb_ValidationMessage;
            }
        }

        public static string UserLayerCompactionEnabled_Explanation {
            get {
                return VdaMiscellanea.RawResources.UserLayerCompactionEnabled_Explanation;
            }
        }
        
        public static string UserLayerCompactionEnabled_Name {
            get {
                return VdaMiscellanea.RawResources.UserLayerCompactionEnabled_Name;
            }
        }

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Obrotro.DevTools.ResXFileCodeGenerator.ResXFileCodeGeneratorExPublicStatic", "6.0.0.0")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public sealed class RawResources {
            
            private RawResources() {
            }
            
            public static string Category_Receiver {
                get {
                    return VdaMiscellanea.ResourceManager.GetString("Category_Receiver", VdaMiscellanea.Culture);
                }
            }
            
            public static string StorefrontAccountsList_Explanation {
                get {
                    return VdaMiscellanea.ResourceManager.GetString("StorefrontAccountsList_Explanation", VdaMiscellanea.Culture);
                }
            }
            
            public static string StorefrontAccountsList_Name {
                get {
                    return VdaMiscellanea.ResourceManager.GetString("StorefrontAccountsList_Name", VdaMiscellanea.Culture);
                }
            }
            
            public static string AppVServers_Explanation {
                get {
                    return VdaMiscellanea.ResourceManager.GetString("AppVServers_Explanation", VdaMiscellanea.Culture);
                }
            }
            
            public static string AppVServers_Name {
                get {
                    return VdaMiscellanea.ResourceManager.GetString("AppVServers_Name", VdaMiscellanea.Culture);
                }
            }
            
            public static string Category_AppV {
                get {
                    return VdaMiscellanea.ResourceManager.GetString("Category_AppV", VdaMiscellanea.Culture);
                }
            }
            
            public static string Category_PowerAndCapacityManagement {
                get {
                    return VdaMiscellanea.ResourceManager.GetString("Category_PowerAndCapacityManagement", VdaMiscellanea.Culture);
                }
            }
            
            public static string FarmNameInvalid_ValidationMessage {
                get {
                    return VdaMiscellanea.ResourceManager.GetString("FarmNameInvalid_ValidationMessage", VdaMiscellanea.Culture);
                }
            }
            
            public static string FarmName_Explanation {
                get {
                    return VdaMiscellanea.ResourceManager.GetString("FarmName_Explanation", VdaMiscellanea.Culture);
                }
            }
            
            public static string FarmName_Name {
                get {
                    return VdaMiscellanea.ResourceManager.GetString("FarmName_Name", VdaMiscellanea.Culture);
                }
            }
            
            public static string WorkloadNameInvalid_ValidationMessage {
                get {
                    return VdaMiscellanea.ResourceManager.GetString("WorkloadNameInvalid_ValidationMessage", VdaMiscellanea.Culture);
                }
            }
            
            public static string WorkloadName_Explanation {
                get {
                    return VdaMiscellanea.ResourceManager.GetString("WorkloadName_Explanation", VdaMiscellanea.Culture);
                }
            }
            
            public static string WorkloadName_Name {
                get {
                    return VdaMiscellanea.ResourceManager.GetString("WorkloadName_Name", VdaMiscellanea.Culture);
                }
            }
            
            public static string Category_HDX3DPro {
                get {
                    return VdaMiscellanea.ResourceManager.GetString("Category_HDX3DPro", VdaMiscellanea.Culture);
                }
            }
            
            public static string Category_LoadManagement {
                get {
                    return VdaMiscellanea.ResourceManager.GetString("Category_LoadManagement", VdaMiscellanea.Culture);
                }
            }
            
            public static string Category_VirtualIP {
                get {
                    return VdaMiscellanea.ResourceManager.GetString("Category_VirtualIP", VdaMiscellanea.Culture);
                }
            }
            
            public static string ConcurrentLogonsTolerance_DisabledDescription {
                get {
                    return VdaMiscellanea.ResourceManager.GetString("ConcurrentLogonsTolerance_DisabledDescription", VdaMiscellanea.Culture);
                }
            }
            
            public static string ConcurrentLogonsTolerance_EnabledDescription {
                get {
                    return VdaMiscellanea.ResourceManager.GetString("ConcurrentLogonsTolerance_EnabledDescription", VdaMiscellanea.Culture);
                }
            }
            
            public static string ConcurrentLogonsTolerance_Explanation {
                get {
                    return VdaMiscellanea.ResourceManager.GetString("ConcurrentLogonsTolerance_Explanation", VdaMiscellanea.Culture);
                }
            }
            
            public static string ConcurrentLogonsTolerance_FormattedValue {
                get {
                    return VdaMiscellanea.ResourceManager.GetString("ConcurrentLogonsTolerance_FormattedValue", VdaMiscellanea.Culture);
                }
            }
            
            public static string ConcurrentLogonsTolerance_Name {
                get {
                    return VdaMiscellanea.ResourceManager.GetString("ConcurrentLogonsTolerance_Name", VdaMiscellanea.Culture);
                }
            }
            
            public static string ConcurrentLogonsTolerance_ValueTextBoxLabel {
                get {
                    return VdaMiscellanea.ResourceManager.GetString("ConcurrentLogonsTolerance_ValueTextBoxLabel", VdaMiscellanea.Culture);
                }
            }
            
            public static string CPUUsageExcludedProcessPriority_DisabledDescription {
                get {
                    return VdaMiscellanea.ResourceManager.GetString("CPUUsageExcludedProcessPriority_DisabledDescription", VdaMiscellanea.Culture);
                }
            }
            
            public static string CPUUsageExcludedProcessPriority_EnabledDescription {
                get {
                    return VdaMiscellanea.ResourceManager.GetString("CPUUsageExcludedProcessPriority_EnabledDescription", VdaMiscellanea.Culture);
                }
            }
            
            public static string CPUUsageExcludedProcessPriority_Explanation {
                get {
                    return VdaMiscellanea.ResourceManager.GetString("CPUUsageExcludedProcessPriority_Explanation", VdaMiscellanea.Culture);
                }
            }
            
            public static string CPUUsageExcludedProcessPriority_FormattedValue {
                get {
                    return VdaMiscellanea.ResourceManager.GetString("CPUUsageExcludedProcessPriority_FormattedValue", VdaMiscellanea.Culture);
                }
            }
            
            public static string CPUUsageExcludedProcessPriority_Name {
                get {
                    return VdaMiscellanea.ResourceManager.GetString("CPUUsageExcludedProcessPriority_Name", VdaMiscellanea.Culture);
                }
            }
            
            public static string CPUUsageExcludedProcessPriority_ValueTextBoxLabel {
                get {
                    return VdaMiscellanea.ResourceManager.GetString("CPUUsageExcludedProcessPriority_ValueTextBoxLabel", VdaMiscellanea.Culture);
                }
            }
            
            public static string CPUUsageProcessPriorityClass_BelowNormalOrLow {
                get {
                    return VdaMiscellanea.ResourceManager.GetString("CPUUsageProcessPriorityClass_BelowNormalOrLow", VdaMiscellanea.Culture);
                }
            }
            
            public static string CPUUsageProcessPriorityClass_Disabled {
                get {
                    return VdaMiscellanea.ResourceManager.GetString("CPUUsageProcessPriorityClass_Disabled", VdaMiscellanea.Culture);
                }
            }
            
            public static string CPUUsageProcessPriorityClass_Low {
                get {
                    return VdaMiscellanea.ResourceManager.GetString("CPUUsageProcessPriorityClass_Low", VdaMiscellanea.Culture);
                }
            }
            
            public static string CPUUsage_DisabledDescription {
                get {
                    return VdaMiscellanea.ResourceManager.GetString("CPUUsage_DisabledDescription", VdaMiscellanea.Culture);
                }
            }
            
            public static string CPUUsage_EnabledDescription {
                get {
                    return VdaMiscellanea.ResourceManager.GetString("CPUUsage_EnabledDescription", VdaMiscellanea.Culture);
                }
            }
            
            public static string CPUUsage_Explanation {
                get {
                    return VdaMiscellanea.ResourceManager.GetString("CPUUsage_Explanation", VdaMiscellanea.Culture);
                }
            }
            
            public static string CPUUsage_FormattedValue {
                get {
                    return VdaMiscellanea.ResourceManager.GetString("CPUUsage_FormattedValue", VdaMiscellanea.Culture);
                }
            }
            
            public static string CPUUsage_Name {
                get {
                    return VdaMiscellanea.ResourceManager.GetString("CPUUsage_Name", VdaMiscellanea.Culture);
                }
            }
            
            public static string CPUUsage_ValueTextBoxLabel {
                get {
                    return VdaMiscellanea.ResourceManager.GetString("CPUUsage_ValueTextBoxLabel", VdaMiscellanea.Culture);
                }
            }
            
            public static string Disabled {
                get {
                    return VdaMiscellanea.ResourceManager.GetString("Disabled", VdaMiscellanea.Culture);
                }
            }
            
            public static string DiskUsage_DisabledDescription {
                get {
                    return VdaMiscellanea.ResourceManager.GetString("DiskUsage_DisabledDescription", VdaMiscellanea.Culture);
                }
            }
            
            public static string DiskUsage_EnabledDescription {
                get {
                    return VdaMiscellanea.ResourceManager.GetString("DiskUsage_EnabledDescription", VdaMiscellanea.Culture);
                }
            }
            
            public static string DiskUsage_Explanation {
                get {
                    return VdaMiscellanea.ResourceManager.GetString("DiskUsage_Explanation", VdaMiscellanea.Culture);
                }
            }
            
            public static string DiskUsage_FormattedValue {
                get {
                    return VdaMiscellanea.ResourceManager.GetString("DiskUsage_FormattedValue", VdaMiscellanea.Culture);
                }
            }
            
            public static string DiskUsage_Name {
                get {
                    return VdaMiscellanea.ResourceManager.GetString("DiskUsage_Name", VdaMiscellanea.Culture);
                }
            }
            
            public static string DiskUsage_ValueTextBoxLabel {
                get {
                    return VdaMiscellanea.ResourceManager.GetString("DiskUsage_ValueTextBoxLabel", VdaMiscellanea.Culture);
                }
            }
            
            public static string EnableEnhancedCompatibility_AllowedDescription {
                get {
                    return VdaMiscellanea.ResourceManager.GetString("EnableEnhancedCompatibility_AllowedDescription", VdaMiscellanea.Culture);
                }
            }
            
            public static string EnableEnhancedCompatibility_Explanation {
                get {
                    return VdaMiscellanea.ResourceManager.GetString("EnableEnhancedCompatibility_Explanation", VdaMiscellanea.Culture);
                }
            }
            
            public static string EnableEnhancedCompatibility_Name {
                get {
                    return VdaMiscellanea.ResourceManager.GetString("EnableEnhancedCompatibility_Name", VdaMiscellanea.Culture);
                }
            }
            
            public static string EnableEnhancedCompatibility_ProhibitedDescription {
                get {
                    return VdaMiscellanea.ResourceManager.GetString("EnableEnhancedCompatibility_ProhibitedDescription", VdaMiscellanea.Culture);
                }
            }
            
            public static string EnableLossless_Explanation {
                get {
                    return VdaMiscellanea.ResourceManager.GetString("EnableLossless_Explanation", VdaMiscellanea.Culture);
                }
            }
            
            public static string EnableLossless_Name {
                get {
                    return VdaMiscellanea.ResourceManager.GetString("EnableLossless_Name", VdaMiscellanea.Culture);
                }
            }
            
            public static string EnableVirtualLoopbackSupport_AllowedDescription {
                get {
                    return VdaMiscellanea.ResourceManager.GetString("EnableVirtualLoopbackSupport_AllowedDescription", VdaMiscellanea.Culture);
                }
            }
            
            public static string EnableVirtualLoopbackSupport_Explanation {
                get {
                    return VdaMiscellanea.ResourceManager.GetString("EnableVirtualLoopbackSupport_Explanation", VdaMiscellanea.Culture);
                }
            }
            
            public static string EnableVirtualLoopbackSupport_Name {
                get {
                    return VdaMiscellanea.ResourceManager.GetString("EnableVirtualLoopbackSupport_Name", VdaMiscellanea.Culture);
                }
            }
            
            public static string EnableVirtualLoopbackSupport_ProhibitedDescription {
                get {
                    return VdaMiscellanea.ResourceManager.GetString("EnableVirtualLoopbackSupport_ProhibitedDescription", VdaMiscellanea.Culture);
                }
            }
            
            public static string EnhancedCompatibilityProgramsList_Explanation {
                get {
                    return VdaMiscellanea.ResourceManager.GetString("EnhancedCompatibilityProgramsList_Explanation", VdaMiscellanea.Culture);
                }
            }
            
            public static string EnhancedCompatibilityProgramsList_Name {
                get {
                    return VdaMiscellanea.ResourceManager.GetString("EnhancedCompatibilityProgramsList_Name", VdaMiscellanea.Culture);
                }
            }
            
            public static string Error_MemoryBaseOutOfRange {
                get {
                    return VdaMiscellanea.ResourceManager.GetString("Error_MemoryBaseOutOfRange", VdaMiscellanea.Culture);
                }
            }
            
            public static string Error_UsageOutOfRange {
                get {
                    return VdaMiscellanea.ResourceManager.GetString("Error_UsageOutOfRange", VdaMiscellanea.Culture);
                }
            }
            
            public static string Error_ValueMustBePositive {
                get {
                    return VdaMiscellanea.ResourceManager.GetString("Error_ValueMustBePositive", VdaMiscellanea.Culture);
                }
            }
            
            public static string FilterAdapterAddressesProgramsList_Explanation {
                get {
                    return VdaMiscellanea.ResourceManager.GetString("FilterAdapterAddressesProgramsList_Explanation", VdaMiscellanea.Culture);
                }
            }
            
            public static string FilterAdapterAddressesProgramsList_Name {
                get {
                    return VdaMiscellanea.ResourceManager.GetString("FilterAdapterAddressesProgramsList_Name", VdaMiscellanea.Culture);
                }
            }
            
            public static string FilterAdapterAddresses_AllowedDescription {
                get {
                    return VdaMiscellanea.ResourceManager.GetString("FilterAdapterAddresses_AllowedDescription", VdaMiscellanea.Culture);
                }
            }
            
            public static string FilterAdapterAddresses_Explanation {
                get {
                    return VdaMiscellanea.ResourceManager.GetString("FilterAdapterAddresses_Explanation", VdaMiscellanea.Culture);
                }
            }
            
            public static string FilterAdapterAddresses_Name {
                get {
                    return VdaMiscellanea.ResourceManager.GetString("FilterAdapterAddresses_Name", VdaMiscellanea.Culture);
                }
            }
            
            public static string FilterAdapterAddresses_ProhibitedDescription {
                get {
                    return VdaMiscellanea.ResourceManager.GetString("FilterAdapterAddresses_ProhibitedDescription", VdaMiscellanea.Culture);
                }
            }
            
            public static string MaximumNumberOfSessions_DisabledDescription {
                get {
                    return VdaMiscellanea.ResourceManager.GetString("MaximumNumberOfSessions_DisabledDescription", VdaMiscellanea.Culture);
                }
            }
            
            public static string MaximumNumberOfSessions_EnabledDescription {
                get {
                    return VdaMiscellanea.ResourceManager.GetString("MaximumNumberOfSessions_EnabledDescription", VdaMiscellanea.Culture);
                }
            }
            
            public static string MaximumNumberOfSessions_Explanation {
                get {
                    return VdaMiscellanea.ResourceManager.GetString("MaximumNumberOfSessions_Explanation", VdaMiscellanea.Culture);
                }
            }
            
            public static string MaximumNumberOfSessions_FormattedValue {
                get {
                    return VdaMiscellanea.ResourceManager.GetString("MaximumNumberOfSessions_FormattedValue", VdaMiscellanea.Culture);
                }
            }
            
            public static string MaximumNumberOfSessions_Name {
                get {
                    return VdaMiscellanea.ResourceManager.GetString("MaximumNumberOfSessions_Name", VdaMiscellanea.Culture);
                }
            }
            
            public static string MaximumNumberOfSessions_ValueTextBoxLabel {
                get {
                    return VdaMiscellanea.ResourceManager.GetString("MaximumNumberOfSessions_ValueTextBoxLabel", VdaMiscellanea.Culture);
                }
            }
            
            public static string ProGraphics_MaxLabel {
                get {
                    return VdaMiscellanea.ResourceManager.GetString("ProGraphics_MaxLabel", VdaMiscellanea.Culture);
                }
            }
            
            public static string MemoryUsageBaseLoad_DisabledDescription {
                get {
                    return VdaMiscellanea.ResourceManager.GetString("MemoryUsageBaseLoad_DisabledDescription", VdaMiscellanea.Culture);
                }
            }
            
            public static string MemoryUsageBaseLoad_EnabledDescription {
                get {
                    return VdaMiscellanea.ResourceManager.GetString("MemoryUsageBaseLoad_EnabledDescription", VdaMiscellanea.Culture);
                }
            }
            
            public static string MemoryUsageBaseLoad_Explanation {
                get {
                    return VdaMiscellanea.ResourceManager.GetString("MemoryUsageBaseLoad_Explanation", VdaMiscellanea.Culture);
                }
            }
            
            public static string MemoryUsageBaseLoad_FormattedValue {
                get {
                    return VdaMiscellanea.ResourceManager.GetString("MemoryUsageBaseLoad_FormattedValue", VdaMiscellanea.Culture);
                }
            }
            
            public static string MemoryUsageBaseLoad_Name {
                get {
                    return VdaMiscellanea.ResourceManager.GetString("MemoryUsageBaseLoad_Name", VdaMiscellanea.Culture);
                }
            }
            
            public static string MemoryUsageBaseLoad_ValueTextBoxLabel {
                get {
                    return VdaMiscellanea.ResourceManager.GetString("MemoryUsageBaseLoad_ValueTextBoxLabel", VdaMiscellanea.Culture);
                }
            }
            
            public static string MemoryUsage_DisabledDescription {
                get {
                    return VdaMiscellanea.ResourceManager.GetString("MemoryUsage_DisabledDescription", VdaMiscellanea.Culture);
                }
            }
            
            public static string MemoryUsage_EnabledDescription {
                get {
                    return VdaMiscellanea.ResourceManager.GetString("MemoryUsage_EnabledDescription", VdaMiscellanea.Culture);
                }
            }
            
            public static string MemoryUsage_Explanation {
                get {
                    return VdaMiscellanea.ResourceManager.GetString("MemoryUsage_Explanation", VdaMiscellanea.Culture);
                }
            }
            
            public static string MemoryUsage_FormattedValue {
                get {
                    return VdaMiscellanea.ResourceManager.GetString("MemoryUsage_FormattedValue", VdaMiscellanea.Culture);
                }
            }
            
            public static string MemoryUsage_Name {
                get {
                    return VdaMiscellanea.ResourceManager.GetString("MemoryUsage_Name", VdaMiscellanea.Culture);
                }
            }
            
            public static string MemoryUsage_ValueTextBoxLabel {
                get {
                    return VdaMiscellanea.ResourceManager.GetString("MemoryUsage_ValueTextBoxLabel", VdaMiscellanea.Culture);
                }
            }
            
            public static string MinMax_Quality {
                get {
                    return VdaMiscellanea.ResourceManager.GetString("MinMax_Quality", VdaMiscellanea.Culture);
                }
            }
            
            public static string ProGraphics_MinLabel {
                get {
                    return VdaMiscellanea.ResourceManager.GetString("ProGraphics_MinLabel", VdaMiscellanea.Culture);
                }
            }
            
            public static string ProGraphics_Explanation {
                get {
                    return VdaMiscellanea.ResourceManager.GetString("ProGraphics_Explanation", VdaMiscellanea.Culture);
                }
            }
            
            public static string ProGraphics_Name {
                get {
                    return VdaMiscellanea.ResourceManager.GetString("ProGraphics_Name", VdaMiscellanea.Culture);
                }
            }
            
            public static string MinMax_InvalidValues {
                get {
                    return VdaMiscellanea.ResourceManager.GetString("MinMax_InvalidValues", VdaMiscellanea.Culture);
                }
            }
            
            public static string VirtualLoopbackProgramsList_Explanation {
                get {
                    return VdaMiscellanea.ResourceManager.GetString("VirtualLoopbackProgramsList_Explanation", VdaMiscellanea.Culture);
                }
            }
            
            public static string VirtualLoopbackProgramsList_Name {
                get {
                    return VdaMiscellanea.ResourceManager.GetString("VirtualLoopbackProgramsList_Name", VdaMiscellanea.Culture);
                }
            }
            
            public static string IsolationGroup_Explanation {
                get {
                    return VdaMiscellanea.ResourceManager.GetString("IsolationGroup_Explanation", VdaMiscellanea.Culture);
                }
            }
            
            public static string IsolationGroup_Name {
                get {
                    return VdaMiscellanea.ResourceManager.GetString("IsolationGroup_Name", VdaMiscellanea.Culture);
                }
            }
            
            public static string ApplicationStartDetails_Explanation {
                get {
                    return VdaMiscellanea.ResourceManager.GetString("ApplicationStartDetails_Explanation", VdaMiscellanea.Culture);
                }
            }
            
            public static string ApplicationStartDetails_Name {
                get {
                    return VdaMiscellanea.ResourceManager.GetString("ApplicationStartDetails_Name", VdaMiscellanea.Culture);
                }
            }
            
            public static string Category_AppLibrary {
                get {
                    return VdaMiscellanea.ResourceManager.GetString("Category_AppLibrary", VdaMiscellanea.Culture);
                }
            }
            
            public static string Category_UplConfiguration {
                get {
                    return VdaMiscellanea.ResourceManager.GetString("Category_UplConfiguration", VdaMiscellanea.Culture);
                }
            }
            
            public static string UplRepositoryPath_Name {
                get {
                    return VdaMiscellanea.ResourceManager.GetString("UplRepositoryPath_Name", VdaMiscellanea.Culture);
                }
            }
            
            public static string UplUserLayerSizeInGb_Name {
                get {
                    return VdaMiscellanea.ResourceManager.GetString("UplUserLayerSizeInGb_Name", VdaMiscellanea.Culture);
                }
            }
            
            public static string UplRepositoryPath_Explanation {
                get {
                    return VdaMiscellanea.ResourceManager.GetString("UplRepositoryPath_Explanation", VdaMiscellanea.Culture);
                }
            }
            
            public static string UplUserLayerSizeInGb_Explanation {
                get {
                    return VdaMiscellanea.ResourceManager.GetString("UplUserLayerSizeInGb_Explanation", VdaMiscellanea.Culture);
                }
            }
            
            public static string UplRepositoryPath_ValidationMessage {
                get {
                    return VdaMiscellanea.ResourceManager.GetString("UplRepositoryPath_ValidationMessage", VdaMiscellanea.Culture);
                }
            }
            
            public static string UplUserLayerSizeInGb_ValidationMessage {
                get {
                    return VdaMiscellanea.ResourceManager.GetString("UplUserLayerSizeInGb_ValidationMessage", VdaMiscellanea.Culture);
                }
            }
            
            public static string Category_WemConfiguration {
                get {
                    return VdaMiscellanea.ResourceManager.GetString("Category_WemConfiguration", VdaMiscellanea.Culture);
                }
            }
            
            public static string WemCloudConnectorList_Name {
                get {
                    return VdaMiscellanea.ResourceManager.GetString("WemCloudConnectorList_Name", VdaMiscellanea.Culture);
                }
            }
            
            public static string WemCloudConnectorList_Explanation {
                get {
                    return VdaMiscellanea.ResourceManager.GetString("WemCloudConnectorList_Explanation", VdaMiscellanea.Culture);
                }
            }
            
            public static string UplUserExclusions_Name {
                get {
                    return VdaMiscellanea.ResourceManager.GetString("UplUserExclusions_Name", VdaMiscellanea.Culture);
                }
            }
            
            public static string UplUserExclusions_Explanation {
                get {
                    return VdaMiscellanea.ResourceManager.GetString("UplUserExclusions_Explanation", VdaMiscellanea.Culture);
                }
            }
            
            public static string UplGroupsUsingCustomizedUserLayerSize_Explanation {
                get {
                    return VdaMiscellanea.ResourceManager.GetString("UplGroupsUsingCustomizedUserLayerSize_Explanation", VdaMiscellanea.Culture);
                }
            }
            
            public static string UplGroupsUsingCustomizedUserLayerSize_Name {
                get {
                    return VdaMiscellanea.ResourceManager.GetString("UplGroupsUsingCustomizedUserLayerSize_Name", VdaMiscellanea.Culture);
                }
            }
            
            public static string UplCustomizedUserLayerSizeInGb_Explanation {
                get {
                    return VdaMiscellanea.ResourceManager.GetString("UplCustomizedUserLayerSizeInGb_Explanation", VdaMiscellanea.Culture);
                }
            }
            
            public static string UplCustomizedUserLayerSizeInGb_Name {
                get {
                    return VdaMiscellanea.ResourceManager.GetString("UplCustomizedUserLayerSizeInGb_Name", VdaMiscellanea.Culture);
                }
            }
            
            public static string UplCustomizedUserLayerSizeInGb_ValidationMessage {
                get {
                    return VdaMiscellanea.ResourceManager.GetString("UplCustomizedUserLayerSizeInGb_ValidationMessage", VdaMiscellanea.Culture);
                }
            }
            
            public static string UserLayerCompactionEnabled_Explanation {
                get {
                    return VdaMiscellanea.ResourceManager.GetString("UserLayerCompactionEnabled_Explanation", VdaMiscellanea.Culture);
                }
            }
            
            public static string UserLayerCompactionEnabled_Name {
                get {
                    return VdaMiscellanea.ResourceManager.GetString("UserLayerCompactionEnabled_Name", VdaMiscellanea.Culture);
                }
            }
        }
    }
}
