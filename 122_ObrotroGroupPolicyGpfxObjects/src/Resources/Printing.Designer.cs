namespace Obrotro.GroupPolicy.GpfxObjects.Resources {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Obrotro.DevTools.ResXFileCodeGenerator.ResXFileCodeGeneratorExPublicStatic", "6.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public sealed class Printing {
        
        private static global::System.Resources.ResourceManager _resourceManager;
        
        private static global::System.Globalization.CultureInfo _culture;
        
        static Printing() {
            _resourceManager = new global::System.Resources.ResourceManager("Obrotro.GroupPolicy.GpfxObjects.Resources.Printing", typeof(Printing).Assembly);
        }
        
        private Printing() {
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


        public static string AllowDirectConnectToPrintServer_Explanation {
            get {
                return RawResources.AllowDirectConnectToPrintServer_Explanation;
            }
        }
        
        public static string AllowDirectConnectToPrintServer_Name {
            get {
                return RawResources.AllowDirectConnectToPrintServer_Name;
            }
        }
        
        public static string AllowInboxDriverAutoInstall_Explanation {
            get {
                return RawResources.AllowInboxDriverAutoInstall_Explanation;
            }
        }
        
        public static string AllowInboxDriverAutoInstall_Name {
            get {
                return RawResources.AllowInboxDriverAutoInstall_Name;
            }
        }
        
        public static string AutoCreateClientPrintersEnum_All {
            get {
                return RawResources.AutoCreateClientPrintersEnum_All;
            }
        }
        
        public static string AutoCreateClientPrintersEnum_DefaultOnly {
            get {
                return RawResources.AutoCreateClientPrintersEnum_DefaultOnly;
            }
        }
        
        public static string AutoCreateClientPrintersEnum_LocalOnly {
            get {
                return RawResources.AutoCreateClientPrintersEnum_LocalOnly;
            }
        }
        
        public static string AutoCreateClientPrintersEnum_None {
            get {
                return RawResources.AutoCreateClientPrintersEnum_None;
            }
        }
        
        public static string AutoCreateClientPrinters_Explanation {
            get {
                return RawResources.AutoCreateClientPrinters_Explanation;
            }
        }
        
        public static string AutoCreateClientPrinters_Name {
            get {
                return RawResources.AutoCreateClientPrinters_Name;
            }
        }
        
        public static string AutoCreateGenericUPDPrinterEnum_Create {
            get {
                return RawResources.AutoCreateGenericUPDPrinterEnum_Create;
            }
        }
        
        public static string AutoCreateGenericUPDPrinterEnum_DoNotCreate {
            get {
                return RawResources.AutoCreateGenericUPDPrinterEnum_DoNotCreate;
            }
        }
        
        public static string AutoCreateGenericUPDPrinter_Explanation {
            get {
                return RawResources.AutoCreateGenericUPDPrinter_Explanation;
            }
        }
        
        public static string AutoCreateGenericUPDPrinter_Name {
            get {
                return RawResources.AutoCreateGenericUPDPrinter_Name;
            }
        }
        
        public static string Category_ClientPrinters {
            get {
                return RawResources.Category_ClientPrinters;
            }
        }
        
        public static string ClientPrinterNamesEnum_LegacyPrinterNames {
            get {
                return RawResources.ClientPrinterNamesEnum_LegacyPrinterNames;
            }
        }
        
        public static string ClientPrinterNamesEnum_StandardPrinterNames {
            get {
                return RawResources.ClientPrinterNamesEnum_StandardPrinterNames;
            }
        }
        
        public static string ClientPrinterNames_Explanation {
            get {
                return RawResources.ClientPrinterNames_Explanation;
            }
        }
        
        public static string ClientPrinterNames_Name {
            get {
                return RawResources.ClientPrinterNames_Name;
            }
        }
        
        public static string DefaultClientPrinter_Explanation {
            get {
                return RawResources.DefaultClientPrinter_Explanation;
            }
        }
        
        public static string DefaultClientPrinter_Name {
            get {
                return RawResources.DefaultClientPrinter_Name;
            }
        }
        
        public static string DefaultSessionFlags_Explanation {
            get {
                return RawResources.DefaultSessionFlags_Explanation;
            }
        }
        
        public static string DefaultSessionFlags_Name {
            get {
                return RawResources.DefaultSessionFlags_Name;
            }
        }
        
        public static string DoNotAdjustDefaultPrinter {
            get {
                return RawResources.DoNotAdjustDefaultPrinter;
            }
        }
        
        public static string DriverMappingList_Explanation {
            get {
                return RawResources.DriverMappingList_Explanation;
            }
        }
        
        public static string DriverMappingList_Name {
            get {
                return RawResources.DriverMappingList_Name;
            }
        }
        
        public static string RetainPrinterPropertiesEnum_FallbackToHost {
            get {
                return RawResources.RetainPrinterPropertiesEnum_FallbackToHost;
            }
        }
        
        public static string RetainPrinterPropertiesEnum_OnClient {
            get {
                return RawResources.RetainPrinterPropertiesEnum_OnClient;
            }
        }
        
        public static string RetainPrinterPropertiesEnum_OnHost {
            get {
                return RawResources.RetainPrinterPropertiesEnum_OnHost;
            }
        }
        
        public static string RetainPrinterProperties_Explanation {
            get {
                return RawResources.RetainPrinterProperties_Explanation;
            }
        }
        
        public static string RetainPrinterProperties_Name {
            get {
                return RawResources.RetainPrinterProperties_Name;
            }
        }
        
        public static string PrinterAssignments_Explanation {
            get {
                return RawResources.PrinterAssignments_Explanation;
            }
        }
        
        public static string PrinterAssignments_Name {
            get {
                return RawResources.PrinterAssignments_Name;
            }
        }
        
        public static string SessionPrinters_Explanation {
            get {
                return RawResources.SessionPrinters_Explanation;
            }
        }
        
        public static string SessionPrinters_Name {
            get {
                return RawResources.SessionPrinters_Name;
            }
        }
        
        public static string SetDefaultPrinterToClientsMainPrinter {
            get {
                return RawResources.SetDefaultPrinterToClientsMainPrinter;
            }
        }
        
        public static string SynchronousCreate_Explanation {
            get {
                return RawResources.SynchronousCreate_Explanation;
            }
        }
        
        public static string SynchronousCreate_Name {
            get {
                return RawResources.SynchronousCreate_Name;
            }
        }
        
        public static string UPDDriverPreference_Explanation {
            get {
                return RawResources.UPDDriverPreference_Explanation;
            }
        }
        
        public static string UPDDriverPreference_Name {
            get {
                return RawResources.UPDDriverPreference_Name;
            }
        }
        
        public static string UPDUsageEnum_FallbackToStandard {
            get {
                return RawResources.UPDUsageEnum_FallbackToStandard;
            }
        }
        
        public static string UPDUsageEnum_FallbackToUPD {
            get {
                return RawResources.UPDUsageEnum_FallbackToUPD;
            }
        }
        
        public static string UPDUsageEnum_NoUPD {
            get {
                return RawResources.UPDUsageEnum_NoUPD;
            }
        }
        
        public static string UPDUsageEnum_UPDOnly {
            get {
                return RawResources.UPDUsageEnum_UPDOnly;
            }
        }
        
        public static string UPDUsage_Explanation {
            get {
                return RawResources.UPDUsage_Explanation;
            }
        }
        
        public static string UPDUsage_Name {
            get {
                return RawResources.UPDUsage_Name;
            }
        }
        
        public static string Category_Drivers {
            get {
                return RawResources.Category_Drivers;
            }
        }
        
        public static string Category_Printing {
            get {
                return RawResources.Category_Printing;
            }
        }
        
        public static string Category_UniversalPrinting {
            get {
                return RawResources.Category_UniversalPrinting;
            }
        }
        
        public static string ErrorLoggingPreferenceEnum_DoNotLog {
            get {
                return RawResources.ErrorLoggingPreferenceEnum_DoNotLog;
            }
        }
        
        public static string ErrorLoggingPreferenceEnum_LogErrorsAndWarnings {
            get {
                return RawResources.ErrorLoggingPreferenceEnum_LogErrorsAndWarnings;
            }
        }
        
        public static string ErrorLoggingPreferenceEnum_LogErrorsOnly {
            get {
                return RawResources.ErrorLoggingPreferenceEnum_LogErrorsOnly;
            }
        }
        
        public static string ErrorLoggingPreference_Explanation {
            get {
                return RawResources.ErrorLoggingPreference_Explanation;
            }
        }
        
        public static string ErrorLoggingPreference_Name {
            get {
                return RawResources.ErrorLoggingPreference_Name;
            }
        }
        
        public static string RetainPrinterPropertiesEnum_DoNotRetain {
            get {
                return RawResources.RetainPrinterPropertiesEnum_DoNotRetain;
            }
        }
        
        public static string UniversalPrintingPreviewPreferenceEnum_GenericOffAutoCreatedOff {
            get {
                return RawResources.UniversalPrintingPreviewPreferenceEnum_GenericOffAutoCreatedOff;
            }
        }
        
        public static string UniversalPrintingPreviewPreferenceEnum_GenericOffAutoCreatedOn {
            get {
                return RawResources.UniversalPrintingPreviewPreferenceEnum_GenericOffAutoCreatedOn;
            }
        }
        
        public static string UniversalPrintingPreviewPreferenceEnum_GenericOnAutoCreatedOff {
            get {
                return RawResources.UniversalPrintingPreviewPreferenceEnum_GenericOnAutoCreatedOff;
            }
        }
        
        public static string UniversalPrintingPreviewPreferenceEnum_GenericOnAutoCreatedOn {
            get {
                return RawResources.UniversalPrintingPreviewPreferenceEnum_GenericOnAutoCreatedOn;
            }
        }
        
        public static string UniversalPrintingPreviewPreference_Explanation {
            get {
                return RawResources.UniversalPrintingPreviewPreference_Explanation;
            }
        }
        
        public static string UniversalPrintingPreviewPreference_Name {
            get {
                return RawResources.UniversalPrintingPreviewPreference_Name;
            }
        }


        public static string AllowDirectConnectToPrintServer_AllowedDescription {
            get {
                return RawResources.AllowDirectConnectToPrintServer_AllowedDescription;
            }
        }
        
        public static string AllowDirectConnectToPrintServer_ProhibitedDescription {
            get {
                return RawResources.AllowDirectConnectToPrintServer_ProhibitedDescription;
            }
        }
        
        public static string AllowInboxDriverAutoInstall_AllowedDescription {
            get {
                return RawResources.AllowInboxDriverAutoInstall_AllowedDescription;
            }
        }
        
        public static string AllowInboxDriverAutoInstall_ProhibitedDescription {
            get {
                return RawResources.AllowInboxDriverAutoInstall_ProhibitedDescription;
            }
        }
        
        public static string AutoCreateGenericUPDPrinter_AllowedDescription {
            get {
                return RawResources.AutoCreateGenericUPDPrinter_AllowedDescription;
            }
        }
        
        public static string AutoCreateGenericUPDPrinter_ProhibitedDescription {
            get {
                return RawResources.AutoCreateGenericUPDPrinter_ProhibitedDescription;
            }
        }
        
        public static string SynchronousCreate_AllowedDescription {
            get {
                return RawResources.SynchronousCreate_AllowedDescription;
            }
        }
        
        public static string SynchronousCreate_ProhibitedDescription {
            get {
                return RawResources.SynchronousCreate_ProhibitedDescription;
            }
        }


        public static string Category_ICA {
            get {
                return RawResources.Category_ICA;
            }
        }
        
        public static string Category_UPDPolicies {
            get {
                return RawResources.Category_UPDPolicies;
            }
        }
        
        public static string DPILimitEnum_Draft {
            get {
                return RawResources.DPILimitEnum_Draft;
            }
        }
        
        public static string DPILimitEnum_HighResolution {
            get {
                return RawResources.DPILimitEnum_HighResolution;
            }
        }
        
        public static string DPILimitEnum_LowResolution {
            get {
                return RawResources.DPILimitEnum_LowResolution;
            }
        }
        
        public static string DPILimitEnum_MediumResolution {
            get {
                return RawResources.DPILimitEnum_MediumResolution;
            }
        }
        
        public static string DPILimitEnum_Unlimited {
            get {
                return RawResources.DPILimitEnum_Unlimited;
            }
        }
        
        public static string DPILimit_Explanation {
            get {
                return RawResources.DPILimit_Explanation;
            }
        }
        
        public static string DPILimit_Name {
            get {
                return RawResources.DPILimit_Name;
            }
        }
        
        public static string ImageCompressionLimit_Explanation {
            get {
                return RawResources.ImageCompressionLimit_Explanation;
            }
        }
        
        public static string ImageCompressionLimit_Name {
            get {
                return RawResources.ImageCompressionLimit_Name;
            }
        }
        
        public static string ImageCompressionTypeEnum_NoCompression {
            get {
                return RawResources.ImageCompressionTypeEnum_NoCompression;
            }
        }
        
        public static string ImageCompressionTypeEnum_LosslessCompression {
            get {
                return RawResources.ImageCompressionTypeEnum_LosslessCompression;
            }
        }
        
        public static string ImageCompressionTypeEnum_MinimumCompression {
            get {
                return RawResources.ImageCompressionTypeEnum_MinimumCompression;
            }
        }
        
        public static string ImageCompressionTypeEnum_MediumCompression {
            get {
                return RawResources.ImageCompressionTypeEnum_MediumCompression;
            }
        }
        
        public static string ImageCompressionTypeEnum_MaximumCompression {
            get {
                return RawResources.ImageCompressionTypeEnum_MaximumCompression;
            }
        }
        
        public static string UPDCompressionDefaults_Explanation {
            get {
                return RawResources.UPDCompressionDefaults_Explanation;
            }
        }
        
        public static string UPDCompressionDefaults_Name {
            get {
                return RawResources.UPDCompressionDefaults_Name;
            }
        }
        
        public static string EMFProcessingMode_Name {
            get {
                return RawResources.EMFProcessingMode_Name;
            }
        }
        
        public static string EMFProcessingMode_Explanation {
            get {
                return RawResources.EMFProcessingMode_Explanation;
            }
        }
        
        public static string EMFProcessingModeTypeEnum_ReprocessEMFsForPrinter {
            get {
                return RawResources.EMFProcessingModeTypeEnum_ReprocessEMFsForPrinter;
            }
        }
        
        public static string EMFProcessingModeTypeEnum_SpoolDirectlyToPrinter {
            get {
                return RawResources.EMFProcessingModeTypeEnum_SpoolDirectlyToPrinter;
            }
        }
        
        public static string ErrorPaperSizeInvalid(string size) {
            return string.Format(Culture, RawResources.ErrorPaperSizeInvalid, size);
        }
        
        public static string ErrorInvalidNumber {
            get {
                return RawResources.ErrorInvalidNumber;
            }
        }
        
        public static string ErrorValueParameterInvalidType {
            get {
                return RawResources.ErrorValueParameterInvalidType;
            }
        }
        
        public static string ErrorInvalidFilter(string filter) {
            return string.Format(Culture, RawResources.ErrorInvalidFilter, filter);
        }
        
        public static string PrinterAssignmentsFormattedValue(int total, int defs, int sess) {
            return string.Format(Culture, RawResources.PrinterAssignmentsFormattedValue, total, defs, sess);
        }
        
        public static string ErrorUNCPath(string path) {
            return string.Format(Culture, RawResources.ErrorUNCPath, path);
        }
        
        public static string AutoCreatePDFPrinter_AllowedDescription {
            get {
                return RawResources.AutoCreatePDFPrinter_AllowedDescription;
            }
        }
        
        public static string AutoCreatePDFPrinter_Explanation {
            get {
                return RawResources.AutoCreatePDFPrinter_Explanation;
            }
        }
        
        public static string AutoCreatePDFPrinter_Name {
            get {
                return RawResources.AutoCreatePDFPrinter_Name;
            }
        }
        
        public static string AutoCreatePDFPrinter_ProhibitedDescription {
            get {
                return RawResources.AutoCreatePDFPrinter_ProhibitedDescription;
            }
        }
        
        public static string Category_UniversalPrintServer {
            get {
                return RawResources.Category_UniversalPrintServer;
            }
        }
        
        public static string EnableUPSenum_UpsDisabled {
            get {
                return RawResources.EnableUPSenum_UpsDisabled;
            }
        }
        
        public static string EnableUPSenum_UpsEnabledWithFallback {
            get {
                return RawResources.EnableUPSenum_UpsEnabledWithFallback;
            }
        }
        
        public static string EnableUPSenum_UpsOnlyEnabled {
            get {
                return RawResources.EnableUPSenum_UpsOnlyEnabled;
            }
        }
        
        public static string LoadBalancedPrintServers_Explanation {
            get {
                return RawResources.LoadBalancedPrintServers_Explanation;
            }
        }
        
        public static string LoadBalancedPrintServers_Name {
            get {
                return RawResources.LoadBalancedPrintServers_Name;
            }
        }
        
        public static string PrintServersOutOfServiceThreshold_Explanation {
            get {
                return RawResources.PrintServersOutOfServiceThreshold_Explanation;
            }
        }
        
        public static string PrintServersOutOfServiceThreshold_Name {
            get {
                return RawResources.PrintServersOutOfServiceThreshold_Name;
            }
        }
        
        public static string PrintServersOutOfServiceThreshold_Value {
            get {
                return RawResources.PrintServersOutOfServiceThreshold_Value;
            }
        }
        
        public static string UpsCgpPort_Explanation {
            get {
                return RawResources.UpsCgpPort_Explanation;
            }
        }
        
        public static string UpsCGPPort_Invalid {
            get {
                return RawResources.UpsCGPPort_Invalid;
            }
        }
        
        public static string UpsCgpPort_Name {
            get {
                return RawResources.UpsCgpPort_Name;
            }
        }
        
        public static string UpsEnable_Explanation {
            get {
                return RawResources.UpsEnable_Explanation;
            }
        }
        
        public static string UpsEnable_Name {
            get {
                return RawResources.UpsEnable_Name;
            }
        }
        
        public static string UpsHttpPort_Invalid {
            get {
                return RawResources.UpsHttpPort_Invalid;
            }
        }
        
        public static string UpsHttpPort_Explanation {
            get {
                return RawResources.UpsHttpPort_Explanation;
            }
        }
        
        public static string UpsHttpPort_Name {
            get {
                return RawResources.UpsHttpPort_Name;
            }
        }
        
        public static string UpsInvalidBandwidth_ValidationMessage {
            get {
                return RawResources.UpsInvalidBandwidth_ValidationMessage;
            }
        }
        
        public static string UpsPrintStreamInputBandwidthLimit_Explanation {
            get {
                return RawResources.UpsPrintStreamInputBandwidthLimit_Explanation;
            }
        }
        
        public static string UpsPrintStreamInputBandwidthLimit_Name {
            get {
                return RawResources.UpsPrintStreamInputBandwidthLimit_Name;
            }
        }
        
        public static string UpsPrintStreamInputBandwidthLimit_Units {
            get {
                return RawResources.UpsPrintStreamInputBandwidthLimit_Units;
            }
        }
        
        public static string SetDefaultPrinterToGenericUniversalPrinter {
            get {
                return RawResources.SetDefaultPrinterToGenericUniversalPrinter;
            }
        }
        
        public static string SetDefaultPrinterToPDFPrinter {
            get {
                return RawResources.SetDefaultPrinterToPDFPrinter;
            }
        }
        
        public static string UpcSslHttpsPort_Invalid {
            get {
                return RawResources.UpcSslHttpsPort_Invalid;
            }
        }
        
        public static string UpcSslHttpsPort_Explanation {
            get {
                return RawResources.UpcSslHttpsPort_Explanation;
            }
        }
        
        public static string UpcSslHttpsPort_Name {
            get {
                return RawResources.UpcSslHttpsPort_Name;
            }
        }
        
        public static string UpcSslEnable_AllowedDescription {
            get {
                return RawResources.UpcSslEnable_AllowedDescription;
            }
        }
        
        public static string UpcSslEnable_Explanation {
            get {
                return RawResources.UpcSslEnable_Explanation;
            }
        }
        
        public static string UpcSslEnable_Name {
            get {
                return RawResources.UpcSslEnable_Name;
            }
        }
        
        public static string UpcSslEnable_ProhibitedDescription {
            get {
                return RawResources.UpcSslEnable_ProhibitedDescription;
            }
        }
        
        public static string UpcSslFips_AllowedDescription {
            get {
                return RawResources.UpcSslFips_AllowedDescription;
            }
        }
        
        public static string UpcSslFips_Explanation {
            get {
                return RawResources.UpcSslFips_Explanation;
            }
        }
        
        public static string UpcSslFips_Name {
            get {
                return RawResources.UpcSslFips_Name;
            }
        }
        
        public static string UpcSslFips_ProhibitedDescription {
            get {
                return RawResources.UpcSslFips_ProhibitedDescription;
            }
        }
        
        public static string CryptoComplianceModeEnum_OPEN {
            get {
                return RawResources.CryptoComplianceModeEnum_OPEN;
            }
        }
        
        public static string CryptoComplianceModeEnum_SP800_52 {
            get {
                return RawResources.CryptoComplianceModeEnum_SP800_52;
            }
        }
        
        public static string UpcSslComplianceMode_Explanation {
            get {
                return RawResources.UpcSslComplianceMode_Explanation;
            }
        }
        
        public static string UpcSslComplianceMode_Name {
            get {
                return RawResources.UpcSslComplianceMode_Name;
            }
        }
        
        public static string UpcSslProtocolVersion_Explanation {
            get {
                return RawResources.UpcSslProtocolVersion_Explanation;
            }
        }
        
        public static string SSLCipherSuiteEnum_ALL {
            get {
                return RawResources.SSLCipherSuiteEnum_ALL;
            }
        }
        
        public static string SSLCipherSuiteEnum_COM {
            get {
                return RawResources.SSLCipherSuiteEnum_COM;
            }
        }
        
        public static string SSLCipherSuiteEnum_GOV {
            get {
                return RawResources.SSLCipherSuiteEnum_GOV;
            }
        }
        
        public static string UpcSslCipherSuite_Explanation {
            get {
                return RawResources.UpcSslCipherSuite_Explanation;
            }
        }
        
        public static string UpcSslCipherSuite_Name {
            get {
                return RawResources.UpcSslCipherSuite_Name;
            }
        }
        
        public static string UpcSslCgpPort_Invalid {
            get {
                return RawResources.UpcSslCgpPort_Invalid;
            }
        }
        
        public static string UpcSslProtocolVersion_Name {
            get {
                return RawResources.UpcSslProtocolVersion_Name;
            }
        }
        
        public static string UpcSslCgpPort_Explanation {
            get {
                return RawResources.UpcSslCgpPort_Explanation;
            }
        }
        
        public static string UpcSslCgpPort_Name {
            get {
                return RawResources.UpcSslCgpPort_Name;
            }
        }
        
        public static string SslProtocolVersionEnum_ALL {
            get {
                return RawResources.SslProtocolVersionEnum_ALL;
            }
        }
        
        public static string SslProtocolVersionEnum_TLS1 {
            get {
                return RawResources.SslProtocolVersionEnum_TLS1;
            }
        }
        
        public static string SslProtocolVersionEnum_TLS11 {
            get {
                return RawResources.SslProtocolVersionEnum_TLS11;
            }
        }
        
        public static string SslProtocolVersionEnum_TLS12 {
            get {
                return RawResources.SslProtocolVersionEnum_TLS12;
            }
        }
        
        public static string SslProtocolVersionEnum_TLS13 {
            get {
                return RawResources.SslProtocolVersionEnum_TLS13;
            }
        }
        
        public static string UpcHttpConnectTimeout_Invalid {
            get {
                return RawResources.UpcHttpConnectTimeout_Invalid;
            }
        }
        
        public static string UpcHttpReceiveTimeout_Invalid {
            get {
                return RawResources.UpcHttpReceiveTimeout_Invalid;
            }
        }
        
        public static string UpcHttpSendTimeout_Invalid {
            get {
                return RawResources.UpcHttpSendTimeout_Invalid;
            }
        }
        
        public static string UpcHttpConnectTimeout_Explanation {
            get {
                return RawResources.UpcHttpConnectTimeout_Explanation;
            }
        }
        
        public static string UpcHttpConnectTimeout_Name {
            get {
                return RawResources.UpcHttpConnectTimeout_Name;
            }
        }
        
        public static string UpcHttpConnectTimeout_Units {
            get {
                return RawResources.UpcHttpConnectTimeout_Units;
            }
        }
        
        public static string UpcHttpReceiveTimeout_Explanation {
            get {
                return RawResources.UpcHttpReceiveTimeout_Explanation;
            }
        }
        
        public static string UpcHttpReceiveTimeout_Name {
            get {
                return RawResources.UpcHttpReceiveTimeout_Name;
            }
        }
        
        public static string UpcHttpReceiveTimeout_Units {
            get {
                return RawResources.UpcHttpReceiveTimeout_Units;
            }
        }
        
        public static string UpcHttpSendTimeout_Explanation {
            get {
                return RawResources.UpcHttpSendTimeout_Explanation;
            }
        }
        
        public static string UpcHttpSendTimeout_Name {
            get {
                return RawResources.UpcHttpSendTimeout_Name;
            }
        }
        
        public static string UpcHttpSendTimeout_Units {
            get {
                return RawResources.UpcHttpSendTimeout_Units;
            }
        }
        
        public static string UpcHttpConnectTimeout_Value {
            get {
                return RawResources.UpcHttpConnectTimeout_Value;
            }
        }
        
        public static string UpcHttpReceiveTimeout_Value {
            get {
                return RawResources.UpcHttpReceiveTimeout_Value;
            }
        }
        
        public static string UpcHttpSendTimeout_Value {
            get {
                return RawResources.UpcHttpSendTimeout_Value;
            }
        }
        
        public static string UPDCompressionDefaults_ValidationMessage {
            get {
                return RawResources.UPDCompressionDefaults_ValidationMessage;
            }
        }
        
        public static string UPDCompressionDefaults_DefaultValue {
            get {
                return RawResources.UPDCompressionDefaults_DefaultValue;
            }
        }
        
        public static string RequirePositiveInteger {
            get {
                return RawResources.RequirePositiveInteger;
            }
        }
        
        /// <summary>
        ///   Provides access to the RawResources resource type.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Obrotro.DevTools.ResXFileCodeGenerator.ResXFileCodeGeneratorExPublicStatic", "6.0.0.0")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public sealed class RawResources {
            
            private RawResources() {
            }
            
            public static string AllowDirectConnectToPrintServer_Explanation {
                get {
                    return ResourceManager.GetString("AllowDirectConnectToPrintServer_Explanation", Culture);
                }
            }
            
            public static string AllowDirectConnectToPrintServer_Name {
                get {
                    return ResourceManager.GetString("AllowDirectConnectToPrintServer_Name", Culture);
                }
            }
            
            public static string AllowInboxDriverAutoInstall_Explanation {
                get {
                    return ResourceManager.GetString("AllowInboxDriverAutoInstall_Explanation", Culture);
                }
            }
            
            public static string AllowInboxDriverAutoInstall_Name {
                get {
                    return ResourceManager.GetString("AllowInboxDriverAutoInstall_Name", Culture);
                }
            }
            
            public static string AutoCreateClientPrintersEnum_All {
                get {
                    return ResourceManager.GetString("AutoCreateClientPrintersEnum_All", Culture);
                }
            }
            
            public static string AutoCreateClientPrintersEnum_DefaultOnly {
                get {
                    return ResourceManager.GetString("AutoCreateClientPrintersEnum_DefaultOnly", Culture);
                }
            }
            
            public static string AutoCreateClientPrintersEnum_LocalOnly {
                get {
                    return ResourceManager.GetString("AutoCreateClientPrintersEnum_LocalOnly", Culture);
                }
            }
            
            public static string AutoCreateClientPrintersEnum_None {
                get {
                    return ResourceManager.GetString("AutoCreateClientPrintersEnum_None", Culture);
                }
            }
            
            public static string AutoCreateClientPrinters_Explanation {
                get {
                    return ResourceManager.GetString("AutoCreateClientPrinters_Explanation", Culture);
                }
            }
            
            public static string AutoCreateClientPrinters_Name {
                get {
                    return ResourceManager.GetString("AutoCreateClientPrinters_Name", Culture);
                }
            }
            
            public static string AutoCreateGenericUPDPrinterEnum_Create {
                get {
                    return ResourceManager.GetString("AutoCreateGenericUPDPrinterEnum_Create", Culture);
                }
            }
            
            public static string AutoCreateGenericUPDPrinterEnum_DoNotCreate {
                get {
                    return ResourceManager.GetString("AutoCreateGenericUPDPrinterEnum_DoNotCreate", Culture);
                }
            }
            
            public static string AutoCreateGenericUPDPrinter_Explanation {
                get {
                    return ResourceManager.GetString("AutoCreateGenericUPDPrinter_Explanation", Culture);
                }
            }
            
            public static string AutoCreateGenericUPDPrinter_Name {
                get {
                    return ResourceManager.GetString("AutoCreateGenericUPDPrinter_Name", Culture);
                }
            }
            
            public static string Category_ClientPrinters {
                get {
                    return ResourceManager.GetString("Category_ClientPrinters", Culture);
                }
            }
            
            public static string ClientPrinterNamesEnum_LegacyPrinterNames {
                get {
                    return ResourceManager.GetString("ClientPrinterNamesEnum_LegacyPrinterNames", Culture);
                }
            }
            
            public static string ClientPrinterNamesEnum_StandardPrinterNames {
                get {
                    return ResourceManager.GetString("ClientPrinterNamesEnum_StandardPrinterNames", Culture);
                }
            }
            
            public static string ClientPrinterNames_Explanation {
                get {
                    return ResourceManager.GetString("ClientPrinterNames_Explanation", Culture);
                }
            }
            
            public static string ClientPrinterNames_Name {
                get {
                    return ResourceManager.GetString("ClientPrinterNames_Name", Culture);
                }
            }
            
            public static string DefaultClientPrinter_Explanation {
                get {
                    return ResourceManager.GetString("DefaultClientPrinter_Explanation", Culture);
                }
            }
            
            public static string DefaultClientPrinter_Name {
                get {
                    return ResourceManager.GetString("DefaultClientPrinter_Name", Culture);
                }
            }
            
            public static string DefaultSessionFlags_Explanation {
                get {
                    return ResourceManager.GetString("DefaultSessionFlags_Explanation", Culture);
                }
            }
            
            public static string DefaultSessionFlags_Name {
                get {
                    return ResourceManager.GetString("DefaultSessionFlags_Name", Culture);
                }
            }
            
            public static string DoNotAdjustDefaultPrinter {
                get {
                    return ResourceManager.GetString("DoNotAdjustDefaultPrinter", Culture);
                }
            }
            
            public static string DriverMappingList_Explanation {
                get {
                    return ResourceManager.GetString("DriverMappingList_Explanation", Culture);
                }
            }
            
            public static string DriverMappingList_Name {
                get {
                    return ResourceManager.GetString("DriverMappingList_Name", Culture);
                }
            }
            
            public static string RetainPrinterPropertiesEnum_FallbackToHost {
                get {
                    return ResourceManager.GetString("RetainPrinterPropertiesEnum_FallbackToHost", Culture);
                }
            }
            
            public static string RetainPrinterPropertiesEnum_OnClient {
                get {
                    return ResourceManager.GetString("RetainPrinterPropertiesEnum_OnClient", Culture);
                }
            }
            
            public static string RetainPrinterPropertiesEnum_OnHost {
                get {
                    return ResourceManager.GetString("RetainPrinterPropertiesEnum_OnHost", Culture);
                }
            }
            
            public static string RetainPrinterProperties_Explanation {
                get {
                    return ResourceManager.GetString("RetainPrinterProperties_Explanation", Culture);
                }
            }
            
            public static string RetainPrinterProperties_Name {
                get {
                    return ResourceManager.GetString("RetainPrinterProperties_Name", Culture);
                }
            }
            
            public static string PrinterAssignments_Explanation {
                get {
                    return ResourceManager.GetString("PrinterAssignments_Explanation", Culture);
                }
            }
            
            public static string PrinterAssignments_Name {
                get {
                    return ResourceManager.GetString("PrinterAssignments_Name", Culture);
                }
            }
            
            public static string SessionPrinters_Explanation {
                get {
                    return ResourceManager.GetString("SessionPrinters_Explanation", Culture);
                }
            }
            
            public static string SessionPrinters_Name {
                get {
                    return ResourceManager.GetString("SessionPrinters_Name", Culture);
                }
            }
            
            public static string SetDefaultPrinterToClientsMainPrinter {
                get {
                    return ResourceManager.GetString("SetDefaultPrinterToClientsMainPrinter", Culture);
                }
            }
            
            public static string SynchronousCreate_Explanation {
                get {
                    return ResourceManager.GetString("SynchronousCreate_Explanation", Culture);
                }
            }
            
            public static string SynchronousCreate_Name {
                get {
                    return ResourceManager.GetString("SynchronousCreate_Name", Culture);
                }
            }
            
            public static string UPDDriverPreference_Explanation {
                get {
                    return ResourceManager.GetString("UPDDriverPreference_Explanation", Culture);
                }
            }
            
            public static string UPDDriverPreference_Name {
                get {
                    return ResourceManager.GetString("UPDDriverPreference_Name", Culture);
                }
            }
            
            public static string UPDUsageEnum_FallbackToStandard {
                get {
                    return ResourceManager.GetString("UPDUsageEnum_FallbackToStandard", Culture);
                }
            }
            
            public static string UPDUsageEnum_FallbackToUPD {
                get {
                    return ResourceManager.GetString("UPDUsageEnum_FallbackToUPD", Culture);
                }
            }
            
            public static string UPDUsageEnum_NoUPD {
                get {
                    return ResourceManager.GetString("UPDUsageEnum_NoUPD", Culture);
                }
            }
            
            public static string UPDUsageEnum_UPDOnly {
                get {
                    return ResourceManager.GetString("UPDUsageEnum_UPDOnly", Culture);
                }
            }
            
            public static string UPDUsage_Explanation {
                get {
                    return ResourceManager.GetString("UPDUsage_Explanation", Culture);
                }
            }
            
            public static string UPDUsage_Name {
                get {
                    return ResourceManager.GetString("UPDUsage_Name", Culture);
                }
            }
            
            public static string Category_Drivers {
                get {
                    return ResourceManager.GetString("Category_Drivers", Culture);
                }
            }
            
            public static string Category_Printing {
                get {
                    return ResourceManager.GetString("Category_Printing", Culture);
                }
            }
            
            public static string Category_UniversalPrinting {
                get {
                    return ResourceManager.GetString("Category_UniversalPrinting", Culture);
                }
            }
            
            public static string ErrorLoggingPreferenceEnum_DoNotLog {
                get {
                    return ResourceManager.GetString("ErrorLoggingPreferenceEnum_DoNotLog", Culture);
                }
            }
            
            public static string ErrorLoggingPreferenceEnum_LogErrorsAndWarnings {
                get {
                    return ResourceManager.GetString("ErrorLoggingPreferenceEnum_LogErrorsAndWarnings", Culture);
                }
            }
            
            public static string ErrorLoggingPreferenceEnum_LogErrorsOnly {
                get {
                    return ResourceManager.GetString("ErrorLoggingPreferenceEnum_LogErrorsOnly", Culture);
                }
            }
            
            public static string ErrorLoggingPreference_Explanation {
                get {
                    return ResourceManager.GetString("ErrorLoggingPreference_Explanation", Culture);
                }
            }
            
            public static string ErrorLoggingPreference_Name {
                get {
                    return ResourceManager.GetString("ErrorLoggingPreference_Name", Culture);
                }
            }
            
            public static string RetainPrinterPropertiesEnum_DoNotRetain {
                get {
                    return ResourceManager.GetString("RetainPrinterPropertiesEnum_DoNotRetain", Culture);
                }
            }
            
            public static string UniversalPrintingPreviewPreferenceEnum_GenericOffAutoCreatedOff {
                get {
                    return ResourceManager.GetString("UniversalPrintingPreviewPreferenceEnum_GenericOffAutoCreatedOff", Culture);
                }
            }
            
            public static string UniversalPrintingPreviewPreferenceEnum_GenericOffAutoCreatedOn {
                get {
                    return ResourceManager.GetString("UniversalPrintingPreviewPreferenceEnum_GenericOffAutoCreatedOn", Culture);
                }
            }
            
            public static string UniversalPrintingPreviewPreferenceEnum_GenericOnAutoCreatedOff {
                get {
                    return ResourceManager.GetString("UniversalPrintingPreviewPreferenceEnum_GenericOnAutoCreatedOff", Culture);
                }
            }
            
            public static string UniversalPrintingPreviewPreferenceEnum_GenericOnAutoCreatedOn {
                get {
                    return ResourceManager.GetString("UniversalPrintingPreviewPreferenceEnum_GenericOnAutoCreatedOn", Culture);
                }
            }
            
            public static string UniversalPrintingPreviewPreference_Explanation {
                get {
                    return ResourceManager.GetString("UniversalPrintingPreviewPreference_Explanation", Culture);
                }
            }
            
            public static string UniversalPrintingPreviewPreference_Name {
                get {
                    return ResourceManager.GetString("UniversalPrintingPreviewPreference_Name", Culture);
                }
            }
            
            public static string AllowDirectConnectToPrintServer_AllowedDescription {
                get {
                    return ResourceManager.GetString("AllowDirectConnectToPrintServer_AllowedDescription", Culture);
                }
            }
            
            public static string AllowDirectConnectToPrintServer_ProhibitedDescription {
                get {
                    return ResourceManager.GetString("AllowDirectConnectToPrintServer_ProhibitedDescription", Culture);
                }
            }
            
            public static string AllowInboxDriverAutoInstall_AllowedDescription {
                get {
                    return ResourceManager.GetString("AllowInboxDriverAutoInstall_AllowedDescription", Culture);
                }
            }
            
            public static string AllowInboxDriverAutoInstall_ProhibitedDescription {
                get {
                    return ResourceManager.GetString("AllowInboxDriverAutoInstall_ProhibitedDescription", Culture);
                }
            }
            
            public static string AutoCreateGenericUPDPrinter_AllowedDescription {
                get {
                    return ResourceManager.GetString("AutoCreateGenericUPDPrinter_AllowedDescription", Culture);
                }
            }
            
            public static string AutoCreateGenericUPDPrinter_ProhibitedDescription {
                get {
                    return ResourceManager.GetString("AutoCreateGenericUPDPrinter_ProhibitedDescription", Culture);
                }
            }
            
            public static string SynchronousCreate_AllowedDescription {
                get {
                    return ResourceManager.GetString("SynchronousCreate_AllowedDescription", Culture);
                }
            }
            
            public static string SynchronousCreate_ProhibitedDescription {
                get {
                    return ResourceManager.GetString("SynchronousCreate_ProhibitedDescription", Culture);
                }
            }
            
            public static string Category_ICA {
                get {
                    return ResourceManager.GetString("Category_ICA", Culture);
                }
            }
            
            public static string Category_UPDPolicies {
                get {
                    return ResourceManager.GetString("Category_UPDPolicies", Culture);
                }
            }
            
            public static string DPILimitEnum_Draft {
                get {
                    return ResourceManager.GetString("DPILimitEnum_Draft", Culture);
                }
            }
            
            public static string DPILimitEnum_HighResolution {
                get {
                    return ResourceManager.GetString("DPILimitEnum_HighResolution", Culture);
                }
            }
            
            public static string DPILimitEnum_LowResolution {
                get {
                    return ResourceManager.GetString("DPILimitEnum_LowResolution", Culture);
                }
            }
            
            public static string DPILimitEnum_MediumResolution {
                get {
                    return ResourceManager.GetString("DPILimitEnum_MediumResolution", Culture);
                }
            }
            
            public static string DPILimitEnum_Unlimited {
                get {
                    return ResourceManager.GetString("DPILimitEnum_Unlimited", Culture);
                }
            }
            
            public static string DPILimit_Explanation {
                get {
                    return ResourceManager.GetString("DPILimit_Explanation", Culture);
                }
            }
            
            public static string DPILimit_Name {
                get {
                    return ResourceManager.GetString("DPILimit_Name", Culture);
                }
            }
            
            public static string ImageCompressionLimit_Explanation {
                get {
                    return ResourceManager.GetString("ImageCompressionLimit_Explanation", Culture);
                }
            }
            
            public static string ImageCompressionLimit_Name {
                get {
                    return ResourceManager.GetString("ImageCompressionLimit_Name", Culture);
                }
            }
            
            public static string ImageCompressionTypeEnum_NoCompression {
                get {
                    return ResourceManager.GetString("ImageCompressionTypeEnum_NoCompression", Culture);
                }
            }
            
            public static string ImageCompressionTypeEnum_LosslessCompression {
                get {
                    return ResourceManager.GetString("ImageCompressionTypeEnum_LosslessCompression", Culture);
                }
            }
            
            public static string ImageCompressionTypeEnum_MinimumCompression {
                get {
                    return ResourceManager.GetString("ImageCompressionTypeEnum_MinimumCompression", Culture);
                }
            }
            
            public static string ImageCompressionTypeEnum_MediumCompression {
                get {
                    return ResourceManager.GetString("ImageCompressionTypeEnum_MediumCompression", Culture);
                }
            }
            
            public static string ImageCompressionTypeEnum_MaximumCompression {
                get {
                    return ResourceManager.GetString("ImageCompressionTypeEnum_MaximumCompression", Culture);
                }
            }
            
            public static string UPDCompressionDefaults_Explanation {
                get {
                    return ResourceManager.GetString("UPDCompressionDefaults_Explanation", Culture);
                }
            }
            
            public static string UPDCompressionDefaults_Name {
                get {
                    return ResourceManager.GetString("UPDCompressionDefaults_Name", Culture);
                }
            }
            
            public static string EMFProcessingMode_Name {
                get {
                    return ResourceManager.GetString("EMFProcessingMode_Name", Culture);
                }
            }
            
            public static string EMFProcessingMode_Explanation {
                get {
                    return ResourceManager.GetString("EMFProcessingMode_Explanation", Culture);
                }
            }
            
            public static string EMFProcessingModeTypeEnum_ReprocessEMFsForPrinter {
                get {
                    return ResourceManager.GetString("EMFProcessingModeTypeEnum_ReprocessEMFsForPrinter", Culture);
                }
            }
            
            public static string EMFProcessingModeTypeEnum_SpoolDirectlyToPrinter {
                get {
                    return ResourceManager.GetString("EMFProcessingModeTypeEnum_SpoolDirectlyToPrinter", Culture);
                }
            }
            
            public static string ErrorPaperSizeInvalid {
                get {
                    return ResourceManager.GetString("ErrorPaperSizeInvalid", Culture);
                }
            }
            
            public static string ErrorInvalidNumber {
                get {
                    return ResourceManager.GetString("ErrorInvalidNumber", Culture);
                }
            }
            
            public static string ErrorValueParameterInvalidType {
                get {
                    return ResourceManager.GetString("ErrorValueParameterInvalidType", Culture);
                }
            }
            
            public static string ErrorInvalidFilter {
                get {
                    return ResourceManager.GetString("ErrorInvalidFilter", Culture);
                }
            }
            
            public static string PrinterAssignmentsFormattedValue {
                get {
                    return ResourceManager.GetString("PrinterAssignmentsFormattedValue", Culture);
                }
            }
            
            public static string ErrorUNCPath {
                get {
                    return ResourceManager.GetString("ErrorUNCPath", Culture);
                }
            }
            
            public static string AutoCreatePDFPrinter_AllowedDescription {
                get {
                    return ResourceManager.GetString("AutoCreatePDFPrinter_AllowedDescription", Culture);
                }
            }
            
            public static string AutoCreatePDFPrinter_Explanation {
                get {
                    return ResourceManager.GetString("AutoCreatePDFPrinter_Explanation", Culture);
                }
            }
            
            public static string AutoCreatePDFPrinter_Name {
                get {
                    return ResourceManager.GetString("AutoCreatePDFPrinter_Name", Culture);
                }
            }
            
            public static string AutoCreatePDFPrinter_ProhibitedDescription {
                get {
                    return ResourceManager.GetString("AutoCreatePDFPrinter_ProhibitedDescription", Culture);
                }
            }
            
            public static string Category_UniversalPrintServer {
                get {
                    return ResourceManager.GetString("Category_UniversalPrintServer", Culture);
                }
            }
            
            public static string EnableUPSenum_UpsDisabled {
                get {
                    return ResourceManager.GetString("EnableUPSenum_UpsDisabled", Culture);
                }
            }
            
            public static string EnableUPSenum_UpsEnabledWithFallback {
                get {
                    return ResourceManager.GetString("EnableUPSenum_UpsEnabledWithFallback", Culture);
                }
            }
            
            public static string EnableUPSenum_UpsOnlyEnabled {
                get {
                    return ResourceManager.GetString("EnableUPSenum_UpsOnlyEnabled", Culture);
                }
            }
            
            public static string LoadBalancedPrintServers_Explanation {
                get {
                    return ResourceManager.GetString("LoadBalancedPrintServers_Explanation", Culture);
                }
            }
            
            public static string LoadBalancedPrintServers_Name {
                get {
                    return ResourceManager.GetString("LoadBalancedPrintServers_Name", Culture);
                }
            }
            
            public static string PrintServersOutOfServiceThreshold_Explanation {
                get {
                    return ResourceManager.GetString("PrintServersOutOfServiceThreshold_Explanation", Culture);
                }
            }
            
            public static string PrintServersOutOfServiceThreshold_Name {
                get {
                    return ResourceManager.GetString("PrintServersOutOfServiceThreshold_Name", Culture);
                }
            }
            
            public static string PrintServersOutOfServiceThreshold_Value {
                get {
                    return ResourceManager.GetString("PrintServersOutOfServiceThreshold_Value", Culture);
                }
            }
            
            public static string UpsCgpPort_Explanation {
                get {
                    return ResourceManager.GetString("UpsCgpPort_Explanation", Culture);
                }
            }
            
            public static string UpsCGPPort_Invalid {
                get {
                    return ResourceManager.GetString("UpsCGPPort_Invalid", Culture);
                }
            }
            
            public static string UpsCgpPort_Name {
                get {
                    return ResourceManager.GetString("UpsCgpPort_Name", Culture);
                }
            }
            
            public static string UpsEnable_Explanation {
                get {
                    return ResourceManager.GetString("UpsEnable_Explanation", Culture);
                }
            }
            
            public static string UpsEnable_Name {
                get {
                    return ResourceManager.GetString("UpsEnable_Name", Culture);
                }
            }
            
            public static string UpsHttpPort_Invalid {
                get {
                    return ResourceManager.GetString("UpsHttpPort_Invalid", Culture);
                }
            }
            
            public static string UpsHttpPort_Explanation {
                get {
                    return ResourceManager.GetString("UpsHttpPort_Explanation", Culture);
                }
            }
            
            public static string UpsHttpPort_Name {
                get {
                    return ResourceManager.GetString("UpsHttpPort_Name", Culture);
                }
            }
            
            public static string UpsInvalidBandwidth_ValidationMessage {
                get {
                    return ResourceManager.GetString("UpsInvalidBandwidth_ValidationMessage", Culture);
                }
            }
            
            public static string UpsPrintStreamInputBandwidthLimit_Explanation {
                get {
                    return ResourceManager.GetString("UpsPrintStreamInputBandwidthLimit_Explanation", Culture);
                }
            }
            
            public static string UpsPrintStreamInputBandwidthLimit_Name {
                get {
                    return ResourceManager.GetString("UpsPrintStreamInputBandwidthLimit_Name", Culture);
                }
            }
            
            public static string UpsPrintStreamInputBandwidthLimit_Units {
                get {
                    return ResourceManager.GetString("UpsPrintStreamInputBandwidthLimit_Units", Culture);
                }
            }
            
            public static string SetDefaultPrinterToGenericUniversalPrinter {
                get {
                    return ResourceManager.GetString("SetDefaultPrinterToGenericUniversalPrinter", Culture);
                }
            }
            
            public static string SetDefaultPrinterToPDFPrinter {
                get {
                    return ResourceManager.GetString("SetDefaultPrinterToPDFPrinter", Culture);
                }
            }
            
            public static string UpcSslHttpsPort_Invalid {
                get {
                    return ResourceManager.GetString("UpcSslHttpsPort_Invalid", Culture);
                }
            }
            
            public static string UpcSslHttpsPort_Explanation {
                get {
                    return ResourceManager.GetString("UpcSslHttpsPort_Explanation", Culture);
                }
            }
            
            public static string UpcSslHttpsPort_Name {
                get {
                    return ResourceManager.GetString("UpcSslHttpsPort_Name", Culture);
                }
            }
            
            public static string UpcSslEnable_AllowedDescription {
                get {
                    return ResourceManager.GetString("UpcSslEnable_AllowedDescription", Culture);
                }
            }
            
            public static string UpcSslEnable_Explanation {
                get {
                    return ResourceManager.GetString("UpcSslEnable_Explanation", Culture);
                }
            }
            
            public static string UpcSslEnable_Name {
                get {
                    return ResourceManager.GetString("UpcSslEnable_Name", Culture);
                }
            }
            
            public static string UpcSslEnable_ProhibitedDescription {
                get {
                    return ResourceManager.GetString("UpcSslEnable_ProhibitedDescription", Culture);
                }
            }
            
            public static string UpcSslFips_AllowedDescription {
                get {
                    return ResourceManager.GetString("UpcSslFips_AllowedDescription", Culture);
                }
            }
            
            public static string UpcSslFips_Explanation {
                get {
                    return ResourceManager.GetString("UpcSslFips_Explanation", Culture);
                }
            }
            
            public static string UpcSslFips_Name {
                get {
                    return ResourceManager.GetString("UpcSslFips_Name", Culture);
                }
            }
            
            public static string UpcSslFips_ProhibitedDescription {
                get {
                    return ResourceManager.GetString("UpcSslFips_ProhibitedDescription", Culture);
                }
            }
            
            public static string CryptoComplianceModeEnum_OPEN {
                get {
                    return ResourceManager.GetString("CryptoComplianceModeEnum_OPEN", Culture);
                }
            }
            
            public static string CryptoComplianceModeEnum_SP800_52 {
                get {
                    return ResourceManager.GetString("CryptoComplianceModeEnum_SP800_52", Culture);
                }
            }
            
            public static string UpcSslComplianceMode_Explanation {
                get {
                    return ResourceManager.GetString("UpcSslComplianceMode_Explanation", Culture);
                }
            }
            
            public static string UpcSslComplianceMode_Name {
                get {
                    return ResourceManager.GetString("UpcSslComplianceMode_Name", Culture);
                }
            }
            
            public static string UpcSslProtocolVersion_Explanation {
                get {
                    return ResourceManager.GetString("UpcSslProtocolVersion_Explanation", Culture);
                }
            }
            
            public static string SSLCipherSuiteEnum_ALL {
                get {
                    return ResourceManager.GetString("SSLCipherSuiteEnum_ALL", Culture);
                }
            }
            
            public static string SSLCipherSuiteEnum_COM {
                get {
                    return ResourceManager.GetString("SSLCipherSuiteEnum_COM", Culture);
                }
            }
            
            public static string SSLCipherSuiteEnum_GOV {
                get {
                    return ResourceManager.GetString("SSLCipherSuiteEnum_GOV", Culture);
                }
            }
            
            public static string UpcSslCipherSuite_Explanation {
                get {
                    return ResourceManager.GetString("UpcSslCipherSuite_Explanation", Culture);
                }
            }
            
            public static string UpcSslCipherSuite_Name {
                get {
                    return ResourceManager.GetString("UpcSslCipherSuite_Name", Culture);
                }
            }
            
            public static string UpcSslCgpPort_Invalid {
                get {
                    return ResourceManager.GetString("UpcSslCgpPort_Invalid", Culture);
                }
            }
            
            public static string UpcSslProtocolVersion_Name {
                get {
                    return ResourceManager.GetString("UpcSslProtocolVersion_Name", Culture);
                }
            }
            
            public static string UpcSslCgpPort_Explanation {
                get {
                    return ResourceManager.GetString("UpcSslCgpPort_Explanation", Culture);
                }
            }
            
            public static string UpcSslCgpPort_Name {
                get {
                    return ResourceManager.GetString("UpcSslCgpPort_Name", Culture);
                }
            }
            
            public static string SslProtocolVersionEnum_ALL {
                get {
                    return ResourceManager.GetString("SslProtocolVersionEnum_ALL", Culture);
                }
            }
            
            public static string SslProtocolVersionEnum_TLS1 {
                get {
                    return ResourceManager.GetString("SslProtocolVersionEnum_TLS1", Culture);
                }
            }
            
            public static string SslProtocolVersionEnum_TLS11 {
                get {
                    return ResourceManager.GetString("SslProtocolVersionEnum_TLS11", Culture);
                }
            }
            
            public static string SslProtocolVersionEnum_TLS12 {
                get {
                    return ResourceManager.GetString("SslProtocolVersionEnum_TLS12", Culture);
                }
            }
            
            public static string SslProtocolVersionEnum_TLS13 {
                get {
                    return ResourceManager.GetString("SslProtocolVersionEnum_TLS13", Culture);
                }
            }
            
            public static string UpcHttpConnectTimeout_Invalid {
                get {
                    return ResourceManager.GetString("UpcHttpConnectTimeout_Invalid", Culture);
                }
            }
            
            public static string UpcHttpReceiveTimeout_Invalid {
                get {
                    return ResourceManager.GetString("UpcHttpReceiveTimeout_Invalid", Culture);
                }
            }
            
            public static string UpcHttpSendTimeout_Invalid {
                get {
                    return ResourceManager.GetString("UpcHttpSendTimeout_Invalid", Culture);
                }
            }
            
            public static string UpcHttpConnectTimeout_Explanation {
                get {
                    return ResourceManager.GetString("UpcHttpConnectTimeout_Explanation", Culture);
                }
            }
            
            public static string UpcHttpConnectTimeout_Name {
                get {
                    return ResourceManager.GetString("UpcHttpConnectTimeout_Name", Culture);
                }
            }
            
            public static string UpcHttpConnectTimeout_Units {
                get {
                    return ResourceManager.GetString("UpcHttpConnectTimeout_Units", Culture);
                }
            }
            
            public static string UpcHttpReceiveTimeout_Explanation {
                get {
                    return ResourceManager.GetString("UpcHttpReceiveTimeout_Explanation", Culture);
                }
            }
            
            public static string UpcHttpReceiveTimeout_Name {
                get {
                    return ResourceManager.GetString("UpcHttpReceiveTimeout_Name", Culture);
                }
            }
            
            public static string UpcHttpReceiveTimeout_Units {
                get {
                    return ResourceManager.GetString("UpcHttpReceiveTimeout_Units", Culture);
                }
            }
            
            public static string UpcHttpSendTimeout_Explanation {
                get {
                    return ResourceManager.GetString("UpcHttpSendTimeout_Explanation", Culture);
                }
            }
            
            public static string UpcHttpSendTimeout_Name {
                get {
                    return ResourceManager.GetString("UpcHttpSendTimeout_Name", Culture);
                }
            }
            
            public static string UpcHttpSendTimeout_Units {
                get {
                    return ResourceManager.GetString("UpcHttpSendTimeout_Units", Culture);
                }
            }
            
            public static string UpcHttpConnectTimeout_Value {
                get {
                    return ResourceManager.GetString("UpcHttpConnectTimeout_Value", Culture);
                }
            }
            
            public static string UpcHttpReceiveTimeout_Value {
                get {
                    return ResourceManager.GetString("UpcHttpReceiveTimeout_Value", Culture);
                }
            }
            
            public static string UpcHttpSendTimeout_Value {
                get {
                    return ResourceManager.GetString("UpcHttpSendTimeout_Value", Culture);
                }
            }
            
            public static string UPDCompressionDefaults_ValidationMessage {
                get {
                    return ResourceManager.GetString("UPDCompressionDefaults_ValidationMessage", Culture);
                }
            }
            
            public static string UPDCompressionDefaults_DefaultValue {
                get {
                    return ResourceManager.GetString("UPDCompressionDefaults_DefaultValue", Culture);
                }
            }
            
            public static string RequirePositiveInteger {
                get {
                    return ResourceManager.GetString("RequirePositiveInteger", Culture);
                }
            }
        }
    }
}
