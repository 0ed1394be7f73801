namespace Obrotro.GroupPolicy.GpfxObjects.Resources {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Obrotro.DevTools.ResXFileCodeGenerator.ResXFileCodeGeneratorExPublicStatic", "6" +
        ".0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public sealed class VirtualChannel {
        private static global::System.Resources.ResourceManager _resourceManager;
        private static global::System.Globalization.CultureInfo _culture;

        static VirtualChannel() {
            _resourceManager = new global::System.Resources.ResourceManager("Obrotro.GroupPolicy.GpfxObjects.Resources.VirtualChannel", typeof(VirtualChannel).Assembly);
        }

        private VirtualChannel() {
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
        
        public static string LimitCdmBwPercent_Explanation {
            get {
                return VirtualChannel.RawResources.LimitCdmBwPercent_Explanation;
            }
        }
        
        public static string NegativeValues_ValidationMessage {
            get {
                return VirtualChannel.RawResources.NegativeValues_ValidationMessage;
            }
        }
        
        public static string Percentage_ValidationMessage {
            get {
                return VirtualChannel.RawResources.Percentage_ValidationMessage;
            }
        }
        
        public static string LimitCdmBwPercent_Name {
            get {
                return VirtualChannel.RawResources.LimitCdmBwPercent_Name;
            }
        }
        
        public static string LimitCdmBw_Name {
            get {
                return VirtualChannel.RawResources.LimitCdmBw_Name;
            }
        }
        
        public static string LimitComBw_Explanation {
            get {
                return VirtualChannel.RawResources.LimitComBw_Explanation;
            }
        }
        
        public static string LimitComBw_Name {
            get {
                return VirtualChannel.RawResources.LimitComBw_Name;
            }
        }
        
        public static string LimitLptBwPercent_Explanation {
            get {
                return VirtualChannel.RawResources.LimitLptBwPercent_Explanation;
            }
        }
        
        public static string LimitLptBwPercent_Name {
            get {
                return VirtualChannel.RawResources.LimitLptBwPercent_Name;
            }
        }
        
        public static string LimitLptBw_Explanation {
            get {
                return VirtualChannel.RawResources.LimitLptBw_Explanation;
            }
        }
        
        public static string LimitLptBw_Name {
            get {
                return VirtualChannel.RawResources.LimitLptBw_Name;
            }
        }
        
        public static string LimitOverallBw_Explanation {
            get {
                return VirtualChannel.RawResources.LimitOverallBw_Explanation;
            }
        }
        
        public static string LimitOverallBw_Name {
            get {
                return VirtualChannel.RawResources.LimitOverallBw_Name;
            }
        }
        
        public static string LimitPrinterBwPercent_Explanation {
            get {
                return VirtualChannel.RawResources.LimitPrinterBwPercent_Explanation;
            }
        }
        
        public static string LimitPrinterBwPercent_Name {
            get {
                return VirtualChannel.RawResources.LimitPrinterBwPercent_Name;
            }
        }
        
        public static string LimitPrinterBw_Explanation {
            get {
                return VirtualChannel.RawResources.LimitPrinterBw_Explanation;
            }
        }
        
        public static string LimitPrinterBw_Name {
            get {
                return VirtualChannel.RawResources.LimitPrinterBw_Name;
            }
        }
        
        public static string LimitTwainBw_Name {
            get {
                return VirtualChannel.RawResources.LimitTwainBw_Name;
            }
        }
        
        public static string LimitTwainBw_Explanation {
            get {
                return VirtualChannel.RawResources.LimitTwainBw_Explanation;
            }
        }
        
        public static string LimitTwainBwPercent_Name {
            get {
                return VirtualChannel.RawResources.LimitTwainBwPercent_Name;
            }
        }
        
        public static string LimitTwainBwPercent_Explanation {
            get {
                return VirtualChannel.RawResources.LimitTwainBwPercent_Explanation;
            }
        }
        
        public static string LimitUSBBw_Name {
            get {
                return VirtualChannel.RawResources.LimitUSBBw_Name;
            }
        }
        
        public static string LimitUSBBw_Explanation {
            get {
                return VirtualChannel.RawResources.LimitUSBBw_Explanation;
            }
        }
        
        public static string LimitUSBBwPercent_Name {
            get {
                return VirtualChannel.RawResources.LimitUSBBwPercent_Name;
            }
        }
        
        public static string LimitUSBBwPercent_Explanation {
            get {
                return VirtualChannel.RawResources.LimitUSBBwPercent_Explanation;
            }
        }
        
        public static string LimitRAVEBw_Name {
            get {
                return VirtualChannel.RawResources.LimitRAVEBw_Name;
            }
        }
        
        public static string LimitRAVEBw_Explanation {
            get {
                return VirtualChannel.RawResources.LimitRAVEBw_Explanation;
            }
        }
        
        public static string LimitRAVEBwPercent_Name {
            get {
                return VirtualChannel.RawResources.LimitRAVEBwPercent_Name;
            }
        }
        
        public static string LimitRAVEBwPercent_Explanation {
            get {
                return VirtualChannel.RawResources.LimitRAVEBwPercent_Explanation;
            }
        }
        
        public static string AllowAudioRedirection_Name {
            get {
                return VirtualChannel.RawResources.AllowAudioRedirection_Name;
            }
        }
        
        public static string AllowAudioRedirection_Explanation {
            get {
                return VirtualChannel.RawResources.AllowAudioRedirection_Explanation;
            }
        }
        
        public static string AllowComPortRedirection_Name {
            get {
                return VirtualChannel.RawResources.AllowComPortRedirection_Name;
            }
        }
        
        public static string AllowComPortRedirection_Explanation {
            get {
                return VirtualChannel.RawResources.AllowComPortRedirection_Explanation;
            }
        }
        
        public static string AllowDriveRedir_Name {
            get {
                return VirtualChannel.RawResources.AllowDriveRedir_Name;
            }
        }
        
        public static string AllowDriveRedir_Explanation {
            get {
                return VirtualChannel.RawResources.AllowDriveRedir_Explanation;
            }
        }
        
        public static string AllowLptPortRedirection_Name {
            get {
                return VirtualChannel.RawResources.AllowLptPortRedirection_Name;
            }
        }
        
        public static string AllowLptPortRedirection_Explanation {
            get {
                return VirtualChannel.RawResources.AllowLptPortRedirection_Explanation;
            }
        }
        
        public static string AllowPrinterRedir_Name {
            get {
                return VirtualChannel.RawResources.AllowPrinterRedir_Name;
            }
        }
        
        public static string AllowPrinterRedir_Explanation {
            get {
                return VirtualChannel.RawResources.AllowPrinterRedir_Explanation;
            }
        }
        
        public static string AllowClipboardRedir_Name {
            get {
                return VirtualChannel.RawResources.AllowClipboardRedir_Name;
            }
        }
        
        public static string AllowClipboardRedir_Explanation {
            get {
                return VirtualChannel.RawResources.AllowClipboardRedir_Explanation;
            }
        }
        
        public static string AllowUSBSupport_Name {
            get {
                return VirtualChannel.RawResources.AllowUSBSupport_Name;
            }
        }
        
        public static string AllowUSBSupport_Explanation {
            get {
                return VirtualChannel.RawResources.AllowUSBSupport_Explanation;
            }
        }
        
        public static string USBDeviceRules_Name {
            get {
                return VirtualChannel.RawResources.USBDeviceRules_Name;
            }
        }
        
        public static string USBDeviceRules_Explanation {
            get {
                return VirtualChannel.RawResources.USBDeviceRules_Explanation;
            }
        }
        
        public static string USBDeviceRulesV2_Name {
            get {
                return VirtualChannel.RawResources.USBDeviceRulesV2_Name;
            }
        }
        
        public static string USBDeviceRulesV2_Explanation {
            get {
                return VirtualChannel.RawResources.USBDeviceRulesV2_Explanation;
            }
        }
        
        public static string USBDeviceRulesV2_DefaultShortened {
            get {
                return VirtualChannel.RawResources.USBDeviceRulesV2_DefaultShortened;
            }
        }
        
        public static string LimitClipbdBW_Name {
            get {
                return VirtualChannel.RawResources.LimitClipbdBW_Name;
            }
        }
        
        public static string LimitClipbdBW_Explanation {
            get {
                return VirtualChannel.RawResources.LimitClipbdBW_Explanation;
            }
        }
        
        public static string LimitClipbdBWPercent_Name {
            get {
                return VirtualChannel.RawResources.LimitClipbdBWPercent_Name;
            }
        }
        
        public static string LimitClipbdBWPercent_Explanation {
            get {
                return VirtualChannel.RawResources.LimitClipbdBWPercent_Explanation;
            }
        }
        
        public static string LimitAudioBw_Name {
            get {
                return VirtualChannel.RawResources.LimitAudioBw_Name;
            }
        }
        
        public static string LimitAudioBw_Explanation {
            get {
                return VirtualChannel.RawResources.LimitAudioBw_Explanation;
            }
        }
        
        public static string LimitAudioBwPercent_Name {
            get {
                return VirtualChannel.RawResources.LimitAudioBwPercent_Name;
            }
        }
        
        public static string LimitAudioBwPercent_Explanation {
            get {
                return VirtualChannel.RawResources.LimitAudioBwPercent_Explanation;
            }
        }
        
        public static string LimitComBWPercent_Explanation {
            get {
                return VirtualChannel.RawResources.LimitComBWPercent_Explanation;
            }
        }
        
        public static string LimitComBWPercent_Name {
            get {
                return VirtualChannel.RawResources.LimitComBWPercent_Name;
            }
        }
        
        public static string LimitCdmBw_Explanation {
            get {
                return VirtualChannel.RawResources.LimitCdmBw_Explanation;
            }
        }
        
        public static string Category_Audio {
            get {
                return VirtualChannel.RawResources.Category_Audio;
            }
        }
        
        public static string Category_FileRedirection {
            get {
                return VirtualChannel.RawResources.Category_FileRedirection;
            }
        }
        
        public static string Category_ICA {
            get {
                return VirtualChannel.RawResources.Category_ICA;
            }
        }
        
        public static string Category_Ports {
            get {
                return VirtualChannel.RawResources.Category_Ports;
            }
        }
        
        public static string Category_Printing {
            get {
                return VirtualChannel.RawResources.Category_Printing;
            }
        }
        
        public static string Category_USBDevices {
            get {
                return VirtualChannel.RawResources.Category_USBDevices;
            }
        }
        
        public static string AllowAudioRedirection_AllowedDescription {
            get {
                return VirtualChannel.RawResources.AllowAudioRedirection_AllowedDescription;
            }
        }
        
        public static string AllowAudioRedirection_ProhibitedDescription {
            get {
                return VirtualChannel.RawResources.AllowAudioRedirection_ProhibitedDescription;
            }
        }
        
        public static string AllowClipboardRedir_AllowedDescription {
            get {
                return VirtualChannel.RawResources.AllowClipboardRedir_AllowedDescription;
            }
        }
        
        public static string AllowFidoRedirection_Name {
            get {
                return VirtualChannel.RawResources.AllowFidoRedirection_Name;
            }
        }
        
        public static string AllowFidoRedirection_Explanation {
            get {
                return VirtualChannel.RawResources.AllowFidoRedirection_Explanation;
            }
        }
        
        public static string AllowFidoRedirection_ProhibitedDescription {
            get {
                return VirtualChannel.RawResources.AllowFidoRedirection_ProhibitedDescription;
            }
        }
        
        public static string AllowFidoRedirection_AllowedDescription {
            get {
                return VirtualChannel.RawResources.AllowFidoRedirection_AllowedDescription;
            }
        }
        
        public static string AllowWIARedirection_Name {
            get {
                return VirtualChannel.RawResources.AllowWIARedirection_Name;
            }
        }
        
        public static string AllowWIARedirection_Explanation {
            get {
                return VirtualChannel.RawResources.AllowWIARedirection_Explanation;
            }
        }
        
        public static string AllowWIARedirection_ProhibitedDescription {
            get {
                return VirtualChannel.RawResources.AllowWIARedirection_ProhibitedDescription;
            }
        }
        
        public static string AllowWIARedirection_AllowedDescription {
            get {
                return VirtualChannel.RawResources.AllowWIARedirection_AllowedDescription;
            }
        }
        
        public static string AllowClipboardRedir_ProhibitedDescription {
            get {
                return VirtualChannel.RawResources.AllowClipboardRedir_ProhibitedDescription;
            }
        }
        
        public static string AllowComPortRedirection_AllowedDescription {
            get {
                return VirtualChannel.RawResources.AllowComPortRedirection_AllowedDescription;
            }
        }
        
        public static string AllowComPortRedirection_ProhibitedDescription {
            get {
                return VirtualChannel.RawResources.AllowComPortRedirection_ProhibitedDescription;
            }
        }
        
        public static string AllowDriveRedir_AllowedDescription {
            get {
                return VirtualChannel.RawResources.AllowDriveRedir_AllowedDescription;
            }
        }
        
        public static string AllowDriveRedir_ProhibitedDescription {
            get {
                return VirtualChannel.RawResources.AllowDriveRedir_ProhibitedDescription;
            }
        }
        
        public static string AllowLptPortRedirection_AllowedDescription {
            get {
                return VirtualChannel.RawResources.AllowLptPortRedirection_AllowedDescription;
            }
        }
        
        public static string AllowLptPortRedirection_ProhibitedDescription {
            get {
                return VirtualChannel.RawResources.AllowLptPortRedirection_ProhibitedDescription;
            }
        }
        
        public static string AllowPrinterRedir_AllowedDescription {
            get {
                return VirtualChannel.RawResources.AllowPrinterRedir_AllowedDescription;
            }
        }
        
        public static string AllowPrinterRedir_ProhibitedDescription {
            get {
                return VirtualChannel.RawResources.AllowPrinterRedir_ProhibitedDescription;
            }
        }
        
        public static string AllowUSBSupport_AllowedDescription {
            get {
                return VirtualChannel.RawResources.AllowUSBSupport_AllowedDescription;
            }
        }
        
        public static string AllowUSBSupport_ProhibitedDescription {
            get {
                return VirtualChannel.RawResources.AllowUSBSupport_ProhibitedDescription;
            }
        }
        
        public static string LimitAudioBw_Units {
            get {
                return VirtualChannel.RawResources.LimitAudioBw_Units;
            }
        }
        
        public static string LimitCdmBw_Units {
            get {
                return VirtualChannel.RawResources.LimitCdmBw_Units;
            }
        }
        
        public static string LimitClipbdBW_Units {
            get {
                return VirtualChannel.RawResources.LimitClipbdBW_Units;
            }
        }
        
        public static string LimitComBw_Units {
            get {
                return VirtualChannel.RawResources.LimitComBw_Units;
            }
        }
        
        public static string LimitLptBw_Units {
            get {
                return VirtualChannel.RawResources.LimitLptBw_Units;
            }
        }
        
        public static string LimitOverallBw_Units {
            get {
                return VirtualChannel.RawResources.LimitOverallBw_Units;
            }
        }
        
        public static string LimitPrinterBw_Units {
            get {
                return VirtualChannel.RawResources.LimitPrinterBw_Units;
            }
        }
        
        public static string LimitTwainBw_Units {
            get {
                return VirtualChannel.RawResources.LimitTwainBw_Units;
            }
        }
        
        public static string Category_Bandwidth {
            get {
                return VirtualChannel.RawResources.Category_Bandwidth;
            }
        }
        
        public static string AllowPNPRedirection_Explanation {
            get {
                return VirtualChannel.RawResources.AllowPNPRedirection_Explanation;
            }
        }
        
        public static string AllowPNPRedirection_Name {
            get {
                return VirtualChannel.RawResources.AllowPNPRedirection_Name;
            }
        }
        
        public static string AllowLocalAppAccess_Explanation {
            get {
                return VirtualChannel.RawResources.AllowLocalAppAccess_Explanation;
            }
        }
        
        public static string AllowLocalAppAccess_Name {
            get {
                return VirtualChannel.RawResources.AllowLocalAppAccess_Name;
            }
        }
        
        public static string Category_LocalAppAccess {
            get {
                return VirtualChannel.RawResources.Category_LocalAppAccess;
            }
        }
        
        public static string Category_BidirectionalContentRedirection {
            get {
                return VirtualChannel.RawResources.Category_BidirectionalContentRedirection;
            }
        }
        
        public static string AllowBidirectionalContentRedirection_Explanation {
            get {
                return VirtualChannel.RawResources.AllowBidirectionalContentRedirection_Explanation;
            }
        }
        
        public static string AllowBidirectionalContentRedirection_Name {
            get {
                return VirtualChannel.RawResources.AllowBidirectionalContentRedirection_Name;
            }
        }
        
        public static string UsbConnectNewDevices_Name {
            get {
                return VirtualChannel.RawResources.UsbConnectNewDevices_Name;
            }
        }
        
        public static string UsbConnectNewDevices_Explanation {
            get {
                return VirtualChannel.RawResources.UsbConnectNewDevices_Explanation;
            }
        }
        
        public static string UsbConnectExistingDevices_Name {
            get {
                return VirtualChannel.RawResources.UsbConnectExistingDevices_Name;
            }
        }
        
        public static string UsbConnectExistingDevices_Explanation {
            get {
                return VirtualChannel.RawResources.UsbConnectExistingDevices_Explanation;
            }
        }
        
        public static string VDAURLs_Explanation {
            get {
                return VirtualChannel.RawResources.VDAURLs_Explanation;
            }
        }
        
        public static string VDAURLs_Name {
            get {
                return VirtualChannel.RawResources.VDAURLs_Name;
            }
        }
        
        public static string ClientURLs_Explanation {
            get {
                return VirtualChannel.RawResources.ClientURLs_Explanation;
            }
        }
        
        public static string ClientURLs_Name {
            get {
                return VirtualChannel.RawResources.ClientURLs_Name;
            }
        }
        
        public static string ReadonlyClipboard_Explanation {
            get {
                return VirtualChannel.RawResources.ReadonlyClipboard_Explanation;
            }
        }
        
        public static string ReadonlyClipboard_Name {
            get {
                return VirtualChannel.RawResources.ReadonlyClipboard_Name;
            }
        }
        
        public static string DragDrop_Explanation {
            get {
                return VirtualChannel.RawResources.DragDrop_Explanation;
            }
        }
        
        public static string DragDrop_Name {
            get {
                return VirtualChannel.RawResources.DragDrop_Name;
            }
        }
        
        public static string URLRedirectionBlackList_Explanation {
            get {
                return VirtualChannel.RawResources.URLRedirectionBlackList_Explanation;
            }
        }
        
        public static string URLRedirectionBlackList_Name {
            get {
                return VirtualChannel.RawResources.URLRedirectionBlackList_Name;
            }
        }
        
        public static string URLRedirectionWhiteList_Explanation {
            get {
                return VirtualChannel.RawResources.URLRedirectionWhiteList_Explanation;
            }
        }
        
        public static string URLRedirectionWhiteList_Name {
            get {
                return VirtualChannel.RawResources.URLRedirectionWhiteList_Name;
            }
        }
        
        public static string RestrictSessionClipboardWrite_Explanation {
            get {
                return VirtualChannel.RawResources.RestrictSessionClipboardWrite_Explanation;
            }
        }
        
        public static string RestrictSessionClipboardWrite_Name {
            get {
                return VirtualChannel.RawResources.RestrictSessionClipboardWrite_Name;
            }
        }
        
        public static string RestrictClientClipboardWrite_Explanation {
            get {
                return VirtualChannel.RawResources.RestrictClientClipboardWrite_Explanation;
            }
        }
        
        public static string RestrictClientClipboardWrite_Name {
            get {
                return VirtualChannel.RawResources.RestrictClientClipboardWrite_Name;
            }
        }
        
        public static string ClientClipboardWriteAllowedFormats_Explanation {
            get {
                return VirtualChannel.RawResources.ClientClipboardWriteAllowedFormats_Explanation;
            }
        }
        
        public static string ClientClipboardWriteAllowedFormats_Name {
            get {
                return VirtualChannel.RawResources.ClientClipboardWriteAllowedFormats_Name;
            }
        }
        
        public static string SessionClipboardWriteAllowedFormats_Explanation {
            get {
                return VirtualChannel.RawResources.SessionClipboardWriteAllowedFormats_Explanation;
            }
        }
        
        public static string SessionClipboardWriteAllowedFormats_Name {
            get {
                return VirtualChannel.RawResources.SessionClipboardWriteAllowedFormats_Name;
            }
        }
        
        public static string ClientUsbDeviceOptimizationRules_Explanation {
            get {
                return VirtualChannel.RawResources.ClientUsbDeviceOptimizationRules_Explanation;
            }
        }
        
        public static string ClientUsbDeviceOptimizationRules_Invalid {
            get {
                return VirtualChannel.RawResources.ClientUsbDeviceOptimizationRules_Invalid;
            }
        }
        
        public static string ClientUsbDeviceOptimizationRules_Name {
            get {
                return VirtualChannel.RawResources.ClientUsbDeviceOptimizationRules_Name;
            }
        }
        
        public static string AllowCdromDrives_AllowedDescription {
            get {
                return VirtualChannel.RawResources.AllowCdromDrives_AllowedDescription;
            }
        }
        
        public static string AllowCdromDrives_Explanation {
            get {
                return VirtualChannel.RawResources.AllowCdromDrives_Explanation;
            }
        }
        
        public static string AllowCdromDrives_Name {
            get {
                return VirtualChannel.RawResources.AllowCdromDrives_Name;
            }
        }
        
        public static string AllowCdromDrives_ProhibitedDescription {
            get {
                return VirtualChannel.RawResources.AllowCdromDrives_ProhibitedDescription;
            }
        }
        
        public static string AllowFileDownload_Explanation {
            get {
                return VirtualChannel.RawResources.AllowFileDownload_Explanation;
            }
        }
        
        public static string AllowFileDownload_Name {
            get {
                return VirtualChannel.RawResources.AllowFileDownload_Name;
            }
        }
        
        public static string AllowFileTransfer_Explanation {
            get {
                return VirtualChannel.RawResources.AllowFileTransfer_Explanation;
            }
        }
        
        public static string AllowFileTransfer_Name {
            get {
                return VirtualChannel.RawResources.AllowFileTransfer_Name;
            }
        }
        
        public static string AllowFileUpload_Explanation {
            get {
                return VirtualChannel.RawResources.AllowFileUpload_Explanation;
            }
        }
        
        public static string AllowFileUpload_Name {
            get {
                return VirtualChannel.RawResources.AllowFileUpload_Name;
            }
        }
        
        public static string AllowFixedDrives_AllowedDescription {
            get {
                return VirtualChannel.RawResources.AllowFixedDrives_AllowedDescription;
            }
        }
        
        public static string AllowFixedDrives_Explanation {
            get {
                return VirtualChannel.RawResources.AllowFixedDrives_Explanation;
            }
        }
        
        public static string AllowFixedDrives_Name {
            get {
                return VirtualChannel.RawResources.AllowFixedDrives_Name;
            }
        }
        
        public static string AllowFixedDrives_ProhibitedDescription {
            get {
                return VirtualChannel.RawResources.AllowFixedDrives_ProhibitedDescription;
            }
        }
        
        public static string AllowFloppyDrives_AllowedDescription {
            get {
                return VirtualChannel.RawResources.AllowFloppyDrives_AllowedDescription;
            }
        }
        
        public static string AllowFloppyDrives_Explanation {
            get {
                return VirtualChannel.RawResources.AllowFloppyDrives_Explanation;
            }
        }
        
        public static string AllowFloppyDrives_Name {
            get {
                return VirtualChannel.RawResources.AllowFloppyDrives_Name;
            }
        }
        
        public static string AllowFloppyDrives_ProhibitedDescription {
            get {
                return VirtualChannel.RawResources.AllowFloppyDrives_ProhibitedDescription;
            }
        }
        
        public static string AllowNetworkDrives_AllowedDescription {
            get {
                return VirtualChannel.RawResources.AllowNetworkDrives_AllowedDescription;
            }
        }
        
        public static string AllowNetworkDrives_Explanation {
            get {
                return VirtualChannel.RawResources.AllowNetworkDrives_Explanation;
            }
        }
        
        public static string AllowNetworkDrives_Name {
            get {
                return VirtualChannel.RawResources.AllowNetworkDrives_Name;
            }
        }
        
        public static string AllowNetworkDrives_ProhibitedDescription {
            get {
                return VirtualChannel.RawResources.AllowNetworkDrives_ProhibitedDescription;
            }
        }
        
        public static string AllowRemoveableDrives_AllowedDescription {
            get {
                return VirtualChannel.RawResources.AllowRemoveableDrives_AllowedDescription;
            }
        }
        
        public static string AllowRemoveableDrives_Explanation {
            get {
                return VirtualChannel.RawResources.AllowRemoveableDrives_Explanation;
            }
        }
        
        public static string AllowRemoveableDrives_Name {
            get {
                return VirtualChannel.RawResources.AllowRemoveableDrives_Name;
            }
        }
        
        public static string AllowRemoveableDrives_ProhibitedDescription {
            get {
                return VirtualChannel.RawResources.AllowRemoveableDrives_ProhibitedDescription;
            }
        }
        
        public static string AutoConnectClientComPorts_AllowedDescription {
            get {
                return VirtualChannel.RawResources.AutoConnectClientComPorts_AllowedDescription;
            }
        }
        
        public static string AutoConnectClientComPorts_Explanation {
            get {
                return VirtualChannel.RawResources.AutoConnectClientComPorts_Explanation;
            }
        }
        
        public static string AutoConnectClientComPorts_Name {
            get {
                return VirtualChannel.RawResources.AutoConnectClientComPorts_Name;
            }
        }
        
        public static string AutoConnectClientComPorts_ProhibitedDescription {
            get {
                return VirtualChannel.RawResources.AutoConnectClientComPorts_ProhibitedDescription;
            }
        }
        
        public static string AutoConnectClientLptPorts_AllowedDescription {
            get {
                return VirtualChannel.RawResources.AutoConnectClientLptPorts_AllowedDescription;
            }
        }
        
        public static string AutoConnectClientLptPorts_Explanation {
            get {
                return VirtualChannel.RawResources.AutoConnectClientLptPorts_Explanation;
            }
        }
        
        public static string AutoConnectClientLptPorts_Name {
            get {
                return VirtualChannel.RawResources.AutoConnectClientLptPorts_Name;
            }
        }
        
        public static string AutoConnectClientLptPorts_ProhibitedDescription {
            get {
                return VirtualChannel.RawResources.AutoConnectClientLptPorts_ProhibitedDescription;
            }
        }
        
        public static string AutoConnectDrives_AllowedDescription {
            get {
                return VirtualChannel.RawResources.AutoConnectDrives_AllowedDescription;
            }
        }
        
        public static string AutoConnectDrives_Explanation {
            get {
                return VirtualChannel.RawResources.AutoConnectDrives_Explanation;
            }
        }
        
        public static string AutoConnectDrives_Name {
            get {
                return VirtualChannel.RawResources.AutoConnectDrives_Name;
            }
        }
        
        public static string AutoConnectDrives_ProhibitedDescription {
            get {
                return VirtualChannel.RawResources.AutoConnectDrives_ProhibitedDescription;
            }
        }
        
        public static string Category_ClientDriveMapping {
            get {
                return VirtualChannel.RawResources.Category_ClientDriveMapping;
            }
        }
        
        public static string ReadOnlyMappedDrive_AllowedDescription {
            get {
                return VirtualChannel.RawResources.ReadOnlyMappedDrive_AllowedDescription;
            }
        }
        
        public static string ReadOnlyMappedDrive_Explanation {
            get {
                return VirtualChannel.RawResources.ReadOnlyMappedDrive_Explanation;
            }
        }
        
        public static string ReadOnlyMappedDrive_Name {
            get {
                return VirtualChannel.RawResources.ReadOnlyMappedDrive_Name;
            }
        }
        
        public static string ReadOnlyMappedDrive_ProhibitedDescription {
            get {
                return VirtualChannel.RawResources.ReadOnlyMappedDrive_ProhibitedDescription;
            }
        }
        
        public static string TryMapToClientDriveLetter_AllowedDescription {
            get {
                return VirtualChannel.RawResources.TryMapToClientDriveLetter_AllowedDescription;
            }
        }
        
        public static string TryMapToClientDriveLetter_Explanation {
            get {
                return VirtualChannel.RawResources.TryMapToClientDriveLetter_Explanation;
            }
        }
        
        public static string TryMapToClientDriveLetter_Name {
            get {
                return VirtualChannel.RawResources.TryMapToClientDriveLetter_Name;
            }
        }
        
        public static string TryMapToClientDriveLetter_ProhibitedDescription {
            get {
                return VirtualChannel.RawResources.TryMapToClientDriveLetter_ProhibitedDescription;
            }
        }
        
        public static string UseAsyncWrites_AllowedDescription {
            get {
                return VirtualChannel.RawResources.UseAsyncWrites_AllowedDescription;
            }
        }
        
        public static string UseAsyncWrites_Explanation {
            get {
                return VirtualChannel.RawResources.UseAsyncWrites_Explanation;
            }
        }
        
        public static string UseAsyncWrites_Name {
            get {
                return VirtualChannel.RawResources.UseAsyncWrites_Name;
            }
        }
        
        public static string UseAsyncWrites_ProhibitedDescription {
            get {
                return VirtualChannel.RawResources.UseAsyncWrites_ProhibitedDescription;
            }
        }
        
        public static string ClipboardSelectionUpdateMode_Explanation {
            get {
                return VirtualChannel.RawResources.ClipboardSelectionUpdateMode_Explanation;
            }
        }
        
        public static string ClipboardSelectionUpdateMode_Name {
            get {
                return VirtualChannel.RawResources.ClipboardSelectionUpdateMode_Name;
            }
        }
        
        public static string PrimarySelectionUpdateMode_Explanation {
            get {
                return VirtualChannel.RawResources.PrimarySelectionUpdateMode_Explanation;
            }
        }
        
        public static string PrimarySelectionUpdateMode_Name {
            get {
                return VirtualChannel.RawResources.PrimarySelectionUpdateMode_Name;
            }
        }
        
        public static string SelectionUpdateModeEnum_AllUpdatesAllowed {
            get {
                return VirtualChannel.RawResources.SelectionUpdateModeEnum_AllUpdatesAllowed;
            }
        }
        
        public static string SelectionUpdateModeEnum_AllUpdatesDenied {
            get {
                return VirtualChannel.RawResources.SelectionUpdateModeEnum_AllUpdatesDenied;
            }
        }
        
        public static string SelectionUpdateModeEnum_UpdateToClientDenied {
            get {
                return VirtualChannel.RawResources.SelectionUpdateModeEnum_UpdateToClientDenied;
            }
        }
        
        public static string SelectionUpdateModeEnum_UpdateToHostDenied {
            get {
                return VirtualChannel.RawResources.SelectionUpdateModeEnum_UpdateToHostDenied;
            }
        }
        
        public static string MaxSpeexQuality_Explanation {
            get {
                return VirtualChannel.RawResources.MaxSpeexQuality_Explanation;
            }
        }
        
        public static string MaxSpeexQuality_Name {
            get {
                return VirtualChannel.RawResources.MaxSpeexQuality_Name;
            }
        }
        
        public static string MaxSpeexQuality_ValueRangeMessage {
            get {
                return VirtualChannel.RawResources.MaxSpeexQuality_ValueRangeMessage;
            }
        }
        
        public static string ApplicationLaunchWaitTimeout_Explanation {
            get {
                return VirtualChannel.RawResources.ApplicationLaunchWaitTimeout_Explanation;
            }
        }
        
        public static string ApplicationLaunchWaitTimeout_Name {
            get {
                return VirtualChannel.RawResources.ApplicationLaunchWaitTimeout_Name;
            }
        }
        
        public static string ApplicationLaunchWaitTimeout_ValidationMessage {
            get {
                return VirtualChannel.RawResources.ApplicationLaunchWaitTimeout_ValidationMessage;
            }
        }
        
        public static string LogoffCheckerStartupDelay_Explanation {
            get {
                return VirtualChannel.RawResources.LogoffCheckerStartupDelay_Explanation;
            }
        }
        
        public static string LogoffCheckerStartupDelay_Name {
            get {
                return VirtualChannel.RawResources.LogoffCheckerStartupDelay_Name;
            }
        }
        
        public static string LogoffChecker_ValidationMessage {
            get {
                return VirtualChannel.RawResources.LogoffChecker_ValidationMessage;
            }
        }
        
        public static string ApplicationLaunchWaitTimeout_Units {
            get {
                return VirtualChannel.RawResources.ApplicationLaunchWaitTimeout_Units;
            }
        }
        
        public static string LogoffCheckerStartupDelay_Units {
            get {
                return VirtualChannel.RawResources.LogoffCheckerStartupDelay_Units;
            }
        }
        
        public static string LimitRAVEBw_Units {
            get {
                return VirtualChannel.RawResources.LimitRAVEBw_Units;
            }
        }
        
        public static string LimitUSBBw_Units {
            get {
                return VirtualChannel.RawResources.LimitUSBBw_Units;
            }
        }
        
        public static string MultiStreamAssignment_Explanation {
            get {
                return VirtualChannel.RawResources.MultiStreamAssignment_Explanation;
            }
        }
        
        public static string MultiStreamAssignment_Name {
            get {
                return VirtualChannel.RawResources.MultiStreamAssignment_Name;
            }
        }
        
        public static string VcId_CTXCAM {
            get {
                return VirtualChannel.RawResources.VcId_CTXCAM;
            }
        }
        
        public static string VcId_CTXCCM {
            get {
                return VirtualChannel.RawResources.VcId_CTXCCM;
            }
        }
        
        public static string VcId_CTXCDM {
            get {
                return VirtualChannel.RawResources.VcId_CTXCDM;
            }
        }
        
        public static string VcId_CTXCLIP {
            get {
                return VirtualChannel.RawResources.VcId_CTXCLIP;
            }
        }
        
        public static string VcId_CTXCPM {
            get {
                return VirtualChannel.RawResources.VcId_CTXCPM;
            }
        }
        
        public static string VcId_CTXCSB {
            get {
                return VirtualChannel.RawResources.VcId_CTXCSB;
            }
        }
        
        public static string VcId_CTXGUSB {
            get {
                return VirtualChannel.RawResources.VcId_CTXGUSB;
            }
        }
        
        public static string VcId_CTXMM {
            get {
                return VirtualChannel.RawResources.VcId_CTXMM;
            }
        }
        
        public static string VcId_CTXMTOP {
            get {
                return VirtualChannel.RawResources.VcId_CTXMTOP;
            }
        }
        
        public static string VcId_CTXSCRD {
            get {
                return VirtualChannel.RawResources.VcId_CTXSCRD;
            }
        }
        
        public static string VcId_CTXTW {
            get {
                return VirtualChannel.RawResources.VcId_CTXTW;
            }
        }
        
        public static string VcId_CTXTWI {
            get {
                return VirtualChannel.RawResources.VcId_CTXTWI;
            }
        }
        
        public static string VcId_CTXTWN {
            get {
                return VirtualChannel.RawResources.VcId_CTXTWN;
            }
        }
        
        public static string VcId_CTXCOM1 {
            get {
                return VirtualChannel.RawResources.VcId_CTXCOM1;
            }
        }
        
        public static string VcId_CTXCOM2 {
            get {
                return VirtualChannel.RawResources.VcId_CTXCOM2;
            }
        }
        
        public static string VcId_CTXCTL {
            get {
                return VirtualChannel.RawResources.VcId_CTXCTL;
            }
        }
        
        public static string VcId_CTXEUEM {
            get {
                return VirtualChannel.RawResources.VcId_CTXEUEM;
            }
        }
        
        public static string VcId_CTXFILE {
            get {
                return VirtualChannel.RawResources.VcId_CTXFILE;
            }
        }
        
        public static string VcId_CTXGDT {
            get {
                return VirtualChannel.RawResources.VcId_CTXGDT;
            }
        }
        
        public static string VcId_CTXIME {
            get {
                return VirtualChannel.RawResources.VcId_CTXIME;
            }
        }
        
        public static string VcId_CTXLIC {
            get {
                return VirtualChannel.RawResources.VcId_CTXLIC;
            }
        }
        
        public static string VcId_CTXLPT1 {
            get {
                return VirtualChannel.RawResources.VcId_CTXLPT1;
            }
        }
        
        public static string VcId_CTXLPT2 {
            get {
                return VirtualChannel.RawResources.VcId_CTXLPT2;
            }
        }
        
        public static string VcId_CTXMOB {
            get {
                return VirtualChannel.RawResources.VcId_CTXMOB;
            }
        }
        
        public static string VcId_CTXMTCH {
            get {
                return VirtualChannel.RawResources.VcId_CTXMTCH;
            }
        }
        
        public static string VcId_CTXPFWD {
            get {
                return VirtualChannel.RawResources.VcId_CTXPFWD;
            }
        }
        
        public static string VcId_CTXSENS {
            get {
                return VirtualChannel.RawResources.VcId_CTXSENS;
            }
        }
        
        public static string VcId_CTXTUI {
            get {
                return VirtualChannel.RawResources.VcId_CTXTUI;
            }
        }
        
        public static string VcId_CTXZLC {
            get {
                return VirtualChannel.RawResources.VcId_CTXZLC;
            }
        }
        
        public static string VcId_CTXZLFK {
            get {
                return VirtualChannel.RawResources.VcId_CTXZLFK;
            }
        }
        
        public static string InvalidStreamAssignment(string entry) {
            return string.Format(Culture, ResourceManager.GetString("InvalidStreamAssignment", Culture), entry);
        }
        
        public static string VcId_InvalidStreamNumber(string number) {
            return string.Format(Culture, ResourceManager.GetString("VcId_InvalidStreamNumber", Culture), number);
        }
        
        public static string VcId_InvalidId(string id) {
            return string.Format(Culture, ResourceManager.GetString("VcId_InvalidId", Culture), id);
        }
        
        public static string NoDuplicateIdInAssignment {
            get {
                return VirtualChannel.RawResources.NoDuplicateIdInAssignment;
            }
        }
        
        public static string VcId_MustNotBeEmpty {
            get {
                return VirtualChannel.RawResources.VcId_MustNotBeEmpty;
            }
        }
        
        public static string VcId_DefaultSummary {
            get {
                return VirtualChannel.RawResources.VcId_DefaultSummary;
            }
        }
        
        public static string Category_MSI {
            get {
                return VirtualChannel.RawResources.Category_MSI;
            }
        }
        
        public static string VcId_CTXDND {
            get {
                return VirtualChannel.RawResources.VcId_CTXDND;
            }
        }
        
        public static string VirtualChannelWhiteList_Explanation {
            get {
                return VirtualChannel.RawResources.VirtualChannelWhiteList_Explanation;
            }
        }
        
        public static string VirtualChannelWhiteList_Name {
            get {
                return VirtualChannel.RawResources.VirtualChannelWhiteList_Name;
            }
        }
        
        public static string WhiteList_Invalid {
            get {
                return VirtualChannel.RawResources.WhiteList_Invalid;
            }
        }
        
        public static string WhiteListEntry_Invalid(string id) {
            return string.Format(Culture, ResourceManager.GetString("WhiteListEntry_Invalid", Culture), id);
        }
        
        public static string LimitClipboardTransferC2H_Explanation {
            get {
                return VirtualChannel.RawResources.LimitClipboardTransferC2H_Explanation;
            }
        }
        
        public static string LimitClipboardTransferC2H_Name {
            get {
                return VirtualChannel.RawResources.LimitClipboardTransferC2H_Name;
            }
        }
        
        public static string LimitClipboardTransferC2H_ValidationMessage {
            get {
                return VirtualChannel.RawResources.LimitClipboardTransferC2H_ValidationMessage;
            }
        }
        
        public static string LimitClipboardTransferH2C_Explanation {
            get {
                return VirtualChannel.RawResources.LimitClipboardTransferH2C_Explanation;
            }
        }
        
        public static string LimitClipboardTransferH2C_Name {
            get {
                return VirtualChannel.RawResources.LimitClipboardTransferH2C_Name;
            }
        }
        
        public static string LimitClipboardTransferH2C_ValidationMessage {
            get {
                return VirtualChannel.RawResources.LimitClipboardTransferH2C_ValidationMessage;
            }
        }
        
        public static string Disabled {
            get {
                return VirtualChannel.RawResources.Disabled;
            }
        }
        
        public static string LimitClipboardTransferC2H_DisabledDescription {
            get {
                return VirtualChannel.RawResources.LimitClipboardTransferC2H_DisabledDescription;
            }
        }
        
        public static string LimitClipboardTransferC2H_EnabledDescription {
            get {
                return VirtualChannel.RawResources.LimitClipboardTransferC2H_EnabledDescription;
            }
        }
        
        public static string LimitClipboardTransferC2H_ValueTextBoxLabel {
            get {
                return VirtualChannel.RawResources.LimitClipboardTransferC2H_ValueTextBoxLabel;
            }
        }
        
        public static string LimitClipboardTransferH2C_DisabledDescription {
            get {
                return VirtualChannel.RawResources.LimitClipboardTransferH2C_DisabledDescription;
            }
        }
        
        public static string LimitClipboardTransferH2C_EnabledDescription {
            get {
                return VirtualChannel.RawResources.LimitClipboardTransferH2C_EnabledDescription;
            }
        }
        
        public static string LimitClipboardTransferH2C_ValueTextBoxLabel {
            get {
                return VirtualChannel.RawResources.LimitClipboardTransferH2C_ValueTextBoxLabel;
            }
        }
        
        public static string UsbConnectEnum_never {
            get {
                return VirtualChannel.RawResources.UsbConnectEnum_never;
            }
        }
        
        public static string UsbConnectEnum_ask {
            get {
                return VirtualChannel.RawResources.UsbConnectEnum_ask;
            }
        }
        
        public static string UsbConnectEnum_always {
            get {
                return VirtualChannel.RawResources.UsbConnectEnum_always;
            }
        }
        
        public static string VDAURLs_ValidationMessage {
            get {
                return VirtualChannel.RawResources.VDAURLs_ValidationMessage;
            }
        }
        
        public static string ClientURLs_ValidationMessage {
            get {
                return VirtualChannel.RawResources.ClientURLs_ValidationMessage;
            }
        }
        
        public static string VirtualChannelWhiteListLoggingEnum_Disabled {
            get {
                return VirtualChannel.RawResources.VirtualChannelWhiteListLoggingEnum_Disabled;
            }
        }
        
        public static string VirtualChannelWhiteListLoggingEnum_LogAllEvents {
            get {
                return VirtualChannel.RawResources.VirtualChannelWhiteListLoggingEnum_LogAllEvents;
            }
        }
        
        public static string VirtualChannelWhiteListLoggingEnum_LogWarningsOnly {
            get {
                return VirtualChannel.RawResources.VirtualChannelWhiteListLoggingEnum_LogWarningsOnly;
            }
        }
        
        public static string VirtualChannelWhiteListLogging_Explanation {
            get {
                return VirtualChannel.RawResources.VirtualChannelWhiteListLogging_Explanation;
            }
        }
        
        public static string VirtualChannelWhiteListLogging_Name {
            get {
                return VirtualChannel.RawResources.VirtualChannelWhiteListLogging_Name;
            }
        }
        
        public static string VirtualChannelWhiteListLogThrottling_Explanation {
            get {
                return VirtualChannel.RawResources.VirtualChannelWhiteListLogThrottling_Explanation;
            }
        }
        
        public static string VirtualChannelWhiteListLogThrottling_Name {
            get {
                return VirtualChannel.RawResources.VirtualChannelWhiteListLogThrottling_Name;
            }
        }
        
        public static string VirtualChannelWhiteListLogThrottling_Units {
            get {
                return VirtualChannel.RawResources.VirtualChannelWhiteListLogThrottling_Units;
            }
        }
        
        public static string VirtualChannelWhiteListLogThrottling_ValidationMessage {
            get {
                return VirtualChannel.RawResources.VirtualChannelWhiteListLogThrottling_ValidationMessage;
            }
        }
        
        public static string Category_AppProtection {
            get {
                return VirtualChannel.RawResources.Category_AppProtection;
            }
        }
        
        public static string AppProtectionPostureCheck_Explanation {
            get {
                return VirtualChannel.RawResources.AppProtectionPostureCheck_Explanation;
            }
        }
        
        public static string AppProtectionPostureCheck_Name {
            get {
                return VirtualChannel.RawResources.AppProtectionPostureCheck_Name;
            }
        }
        
        public static string BidirectionalRedirectionConfig_Name {
            get {
                return VirtualChannel.RawResources.BidirectionalRedirectionConfig_Name;
            }
        }
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Obrotro.DevTools.ResXFileCodeGenerator.ResXFileCodeGeneratorExPublicStatic", "6" +
            ".0.0.0")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public sealed class RawResources {
            
            private RawResources() {
            }
            
            public static string LimitCdmBwPercent_Explanation {
                get {
                    return VirtualChannel.ResourceManager.GetString("LimitCdmBwPercent_Explanation", VirtualChannel.Culture);
                }
            }
            
            public static string NegativeValues_ValidationMessage {
                get {
                    return VirtualChannel.ResourceManager.GetString("NegativeValues_ValidationMessage", VirtualChannel.Culture);
                }
            }
            
            public static string Percentage_ValidationMessage {
                get {
                    return VirtualChannel.ResourceManager.GetString("Percentage_ValidationMessage", VirtualChannel.Culture);
                }
            }
            
            public static string LimitCdmBwPercent_Name {
                get {
                    return VirtualChannel.ResourceManager.GetString("LimitCdmBwPercent_Name", VirtualChannel.Culture);
                }
            }
            
            public static string LimitCdmBw_Name {
                get {
                    return VirtualChannel.ResourceManager.GetString("LimitCdmBw_Name", VirtualChannel.Culture);
                }
            }
            
            public static string LimitComBw_Explanation {
                get {
                    return VirtualChannel.ResourceManager.GetString("LimitComBw_Explanation", VirtualChannel.Culture);
                }
            }
            
            public static string LimitComBw_Name {
                get {
                    return VirtualChannel.ResourceManager.GetString("LimitComBw_Name", VirtualChannel.Culture);
                }
            }
            
            public static string LimitLptBwPercent_Explanation {
                get {
                    return VirtualChannel.ResourceManager.GetString("LimitLptBwPercent_Explanation", VirtualChannel.Culture);
                }
            }
            
            public static string LimitLptBwPercent_Name {
                get {
                    return VirtualChannel.ResourceManager.GetString("LimitLptBwPercent_Name", VirtualChannel.Culture);
                }
            }
            
            public static string LimitLptBw_Explanation {
                get {
                    return VirtualChannel.ResourceManager.GetString("LimitLptBw_Explanation", VirtualChannel.Culture);
                }
            }
            
            public static string LimitLptBw_Name {
                get {
                    return VirtualChannel.ResourceManager.GetString("LimitLptBw_Name", VirtualChannel.Culture);
                }
            }
            
            public static string LimitOverallBw_Explanation {
                get {
                    return VirtualChannel.ResourceManager.GetString("LimitOverallBw_Explanation", VirtualChannel.Culture);
                }
            }
            
            public static string LimitOverallBw_Name {
                get {
                    return VirtualChannel.ResourceManager.GetString("LimitOverallBw_Name", VirtualChannel.Culture);
                }
            }
            
            public static string LimitPrinterBwPercent_Explanation {
                get {
                    return VirtualChannel.ResourceManager.GetString("LimitPrinterBwPercent_Explanation", VirtualChannel.Culture);
                }
            }
            
            public static string LimitPrinterBwPercent_Name {
                get {
                    return VirtualChannel.ResourceManager.GetString("LimitPrinterBwPercent_Name", VirtualChannel.Culture);
                }
            }
            
            public static string LimitPrinterBw_Explanation {
                get {
                    return VirtualChannel.ResourceManager.GetString("LimitPrinterBw_Explanation", VirtualChannel.Culture);
                }
            }
            
            public static string LimitPrinterBw_Name {
                get {
                    return VirtualChannel.ResourceManager.GetString("LimitPrinterBw_Name", VirtualChannel.Culture);
                }
            }
            
            public static string LimitTwainBw_Name {
                get {
                    return VirtualChannel.ResourceManager.GetString("LimitTwainBw_Name", VirtualChannel.Culture);
                }
            }
            
            public static string LimitTwainBw_Explanation {
                get {
                    return VirtualChannel.ResourceManager.GetString("LimitTwainBw_Explanation", VirtualChannel.Culture);
                }
            }
            
            public static string LimitTwainBwPercent_Name {
                get {
                    return VirtualChannel.ResourceManager.GetString("LimitTwainBwPercent_Name", VirtualChannel.Culture);
                }
            }
            
            public static string LimitTwainBwPercent_Explanation {
                get {
                    return VirtualChannel.ResourceManager.GetString("LimitTwainBwPercent_Explanation", VirtualChannel.Culture);
                }
            }
            
            public static string LimitUSBBw_Name {
                get {
                    return VirtualChannel.ResourceManager.GetString("LimitUSBBw_Name", VirtualChannel.Culture);
                }
            }
            
            public static string LimitUSBBw_Explanation {
                get {
                    return VirtualChannel.ResourceManager.GetString("LimitUSBBw_Explanation", VirtualChannel.Culture);
                }
            }
            
            public static string LimitUSBBwPercent_Name {
                get {
                    return VirtualChannel.ResourceManager.GetString("LimitUSBBwPercent_Name", VirtualChannel.Culture);
                }
            }
            
            public static string LimitUSBBwPercent_Explanation {
                get {
                    return VirtualChannel.ResourceManager.GetString("LimitUSBBwPercent_Explanation", VirtualChannel.Culture);
                }
            }
            
            public static string LimitRAVEBw_Name {
                get {
                    return VirtualChannel.ResourceManager.GetString("LimitRAVEBw_Name", VirtualChannel.Culture);
                }
            }
            
            public static string LimitRAVEBw_Explanation {
                get {
                    return VirtualChannel.ResourceManager.GetString("LimitRAVEBw_Explanation", VirtualChannel.Culture);
                }
            }
            
            public static string LimitRAVEBwPercent_Name {
                get {
                    return VirtualChannel.ResourceManager.GetString("LimitRAVEBwPercent_Name", VirtualChannel.Culture);
                }
            }
            
            public static string LimitRAVEBwPercent_Explanation {
                get {
                    return VirtualChannel.ResourceManager.GetString("LimitRAVEBwPercent_Explanation", VirtualChannel.Culture);
                }
            }
            
            public static string AllowAudioRedirection_Name {
                get {
                    return VirtualChannel.ResourceManager.GetString("AllowAudioRedirection_Name", VirtualChannel.Culture);
                }
            }
            
            public static string AllowAudioRedirection_Explanation {
                get {
                    return VirtualChannel.ResourceManager.GetString("AllowAudioRedirection_Explanation", VirtualChannel.Culture);
                }
            }
            
            public static string AllowComPortRedirection_Name {
                get {
                    return VirtualChannel.ResourceManager.GetString("AllowComPortRedirection_Name", VirtualChannel.Culture);
                }
            }
            
            public static string AllowComPortRedirection_Explanation {
                get {
                    return VirtualChannel.ResourceManager.GetString("AllowComPortRedirection_Explanation", VirtualChannel.Culture);
                }
            }
            
            public static string AllowDriveRedir_Name {
                get {
                    return VirtualChannel.ResourceManager.GetString("AllowDriveRedir_Name", VirtualChannel.Culture);
                }
            }
            
            public static string AllowDriveRedir_Explanation {
                get {
                    return VirtualChannel.ResourceManager.GetString("AllowDriveRedir_Explanation", VirtualChannel.Culture);
                }
            }
            
            public static string AllowLptPortRedirection_Name {
                get {
                    return VirtualChannel.ResourceManager.GetString("AllowLptPortRedirection_Name", VirtualChannel.Culture);
                }
            }
            
            public static string AllowLptPortRedirection_Explanation {
                get {
                    return VirtualChannel.ResourceManager.GetString("AllowLptPortRedirection_Explanation", VirtualChannel.Culture);
                }
            }
            
            public static string AllowPrinterRedir_Name {
                get {
                    return VirtualChannel.ResourceManager.GetString("AllowPrinterRedir_Name", VirtualChannel.Culture);
                }
            }
            
            public static string AllowPrinterRedir_Explanation {
                get {
                    return VirtualChannel.ResourceManager.GetString("AllowPrinterRedir_Explanation", VirtualChannel.Culture);
                }
            }
            
            public static string AllowClipboardRedir_Name {
                get {
                    return VirtualChannel.ResourceManager.GetString("AllowClipboardRedir_Name", VirtualChannel.Culture);
                }
            }
            
            public static string AllowClipboardRedir_Explanation {
                get {
                    return VirtualChannel.ResourceManager.GetString("AllowClipboardRedir_Explanation", VirtualChannel.Culture);
                }
            }
            
            public static string AllowUSBSupport_Name {
                get {
                    return VirtualChannel.ResourceManager.GetString("AllowUSBSupport_Name", VirtualChannel.Culture);
                }
            }
            
            public static string AllowUSBSupport_Explanation {
                get {
                    return VirtualChannel.ResourceManager.GetString("AllowUSBSupport_Explanation", VirtualChannel.Culture);
                }
            }
            
            public static string USBDeviceRules_Name {
                get {
                    return VirtualChannel.ResourceManager.GetString("USBDeviceRules_Name", VirtualChannel.Culture);
                }
            }
            
            public static string USBDeviceRules_Explanation {
                get {
                    return VirtualChannel.ResourceManager.GetString("USBDeviceRules_Explanation", VirtualChannel.Culture);
                }
            }
            
            public static string USBDeviceRulesV2_Name {
                get {
                    return VirtualChannel.ResourceManager.GetString("USBDeviceRulesV2_Name", VirtualChannel.Culture);
                }
            }
            
            public static string USBDeviceRulesV2_Explanation {
                get {
                    return VirtualChannel.ResourceManager.GetString("USBDeviceRulesV2_Explanation", VirtualChannel.Culture);
                }
            }
            
            public static string USBDeviceRulesV2_DefaultShortened {
                get {
                    return VirtualChannel.ResourceManager.GetString("USBDeviceRulesV2_DefaultShortened", VirtualChannel.Culture);
                }
            }
            
            public static string LimitClipbdBW_Name {
                get {
                    return VirtualChannel.ResourceManager.GetString("LimitClipbdBW_Name", VirtualChannel.Culture);
                }
            }
            
            public static string LimitClipbdBW_Explanation {
                get {
                    return VirtualChannel.ResourceManager.GetString("LimitClipbdBW_Explanation", VirtualChannel.Culture);
                }
            }
            
            public static string LimitClipbdBWPercent_Name {
                get {
                    return VirtualChannel.ResourceManager.GetString("LimitClipbdBWPercent_Name", VirtualChannel.Culture);
                }
            }
            
            public static string LimitClipbdBWPercent_Explanation {
                get {
                    return VirtualChannel.ResourceManager.GetString("LimitClipbdBWPercent_Explanation", VirtualChannel.Culture);
                }
            }
            
            public static string LimitAudioBw_Name {
                get {
                    return VirtualChannel.ResourceManager.GetString("LimitAudioBw_Name", VirtualChannel.Culture);
                }
            }
            
            public static string LimitAudioBw_Explanation {
                get {
                    return VirtualChannel.ResourceManager.GetString("LimitAudioBw_Explanation", VirtualChannel.Culture);
                }
            }
            
            public static string LimitAudioBwPercent_Name {
                get {
                    return VirtualChannel.ResourceManager.GetString("LimitAudioBwPercent_Name", VirtualChannel.Culture);
                }
            }
            
            public static string LimitAudioBwPercent_Explanation {
                get {
                    return VirtualChannel.ResourceManager.GetString("LimitAudioBwPercent_Explanation", VirtualChannel.Culture);
                }
            }
            
            public static string LimitComBWPercent_Explanation {
                get {
                    return VirtualChannel.ResourceManager.GetString("LimitComBWPercent_Explanation", VirtualChannel.Culture);
                }
            }
            
            public static string LimitComBWPercent_Name {
                get {
                    return VirtualChannel.ResourceManager.GetString("LimitComBWPercent_Name", VirtualChannel.Culture);
                }
            }
            
            public static string LimitCdmBw_Explanation {
                get {
                    return VirtualChannel.ResourceManager.GetString("LimitCdmBw_Explanation", VirtualChannel.Culture);
                }
            }
            
            public static string Category_Audio {
                get {
                    return VirtualChannel.ResourceManager.GetString("Category_Audio", VirtualChannel.Culture);
                }
            }
            
            public static string Category_FileRedirection {
                get {
                    return VirtualChannel.ResourceManager.GetString("Category_FileRedirection", VirtualChannel.Culture);
                }
            }
            
            public static string Category_ICA {
                get {
                    return VirtualChannel.ResourceManager.GetString("Category_ICA", VirtualChannel.Culture);
                }
            }
            
            public static string Category_Ports {
                get {
                    return VirtualChannel.ResourceManager.GetString("Category_Ports", VirtualChannel.Culture);
                }
            }
            
            public static string Category_Printing {
                get {
                    return VirtualChannel.ResourceManager.GetString("Category_Printing", VirtualChannel.Culture);
                }
            }
            
            public static string Category_USBDevices {
                get {
                    return VirtualChannel.ResourceManager.GetString("Category_USBDevices", VirtualChannel.Culture);
                }
            }
            
            public static string AllowAudioRedirection_AllowedDescription {
                get {
                    return VirtualChannel.ResourceManager.GetString("AllowAudioRedirection_AllowedDescription", VirtualChannel.Culture);
                }
            }
            
            public static string AllowAudioRedirection_ProhibitedDescription {
                get {
                    return VirtualChannel.ResourceManager.GetString("AllowAudioRedirection_ProhibitedDescription", VirtualChannel.Culture);
                }
            }
            
            public static string AllowClipboardRedir_AllowedDescription {
                get {
                    return VirtualChannel.ResourceManager.GetString("AllowClipboardRedir_AllowedDescription", VirtualChannel.Culture);
                }
            }
            
            public static string AllowFidoRedirection_Name {
                get {
                    return VirtualChannel.ResourceManager.GetString("AllowFidoRedirection_Name", VirtualChannel.Culture);
                }
            }
            
            public static string AllowFidoRedirection_Explanation {
                get {
                    return VirtualChannel.ResourceManager.GetString("AllowFidoRedirection_Explanation", VirtualChannel.Culture);
                }
            }
            
            public static string AllowFidoRedirection_ProhibitedDescription {
                get {
                    return VirtualChannel.ResourceManager.GetString("AllowFidoRedirection_ProhibitedDescription", VirtualChannel.Culture);
                }
            }
            
            public static string AllowFidoRedirection_AllowedDescription {
                get {
                    return VirtualChannel.ResourceManager.GetString("AllowFidoRedirection_AllowedDescription", VirtualChannel.Culture);
                }
            }
            
            public static string AllowWIARedirection_Name {
                get {
                    return VirtualChannel.ResourceManager.GetString("AllowWIARedirection_Name", VirtualChannel.Culture);
                }
            }
            
            public static string AllowWIARedirection_Explanation {
                get {
                    return VirtualChannel.ResourceManager.GetString("AllowWIARedirection_Explanation", VirtualChannel.Culture);
                }
            }
            
            public static string AllowWIARedirection_ProhibitedDescription {
                get {
                    return VirtualChannel.ResourceManager.GetString("AllowWIARedirection_ProhibitedDescription", VirtualChannel.Culture);
                }
            }
            
            public static string AllowWIARedirection_AllowedDescription {
                get {
                    return VirtualChannel.ResourceManager.GetString("AllowWIARedirection_AllowedDescription", VirtualChannel.Culture);
                }
            }
            
            public static string AllowClipboardRedir_ProhibitedDescription {
                get {
                    return VirtualChannel.ResourceManager.GetString("AllowClipboardRedir_ProhibitedDescription", VirtualChannel.Culture);
                }
            }
            
            public static string AllowComPortRedirection_AllowedDescription {
                get {
                    return VirtualChannel.ResourceManager.GetString("AllowComPortRedirection_AllowedDescription", VirtualChannel.Culture);
                }
            }
            
            public static string AllowComPortRedirection_ProhibitedDescription {
                get {
                    return VirtualChannel.ResourceManager.GetString("AllowComPortRedirection_ProhibitedDescription", VirtualChannel.Culture);
                }
            }
            
            public static string AllowDriveRedir_AllowedDescription {
                get {
                    return VirtualChannel.ResourceManager.GetString("AllowDriveRedir_AllowedDescription", VirtualChannel.Culture);
                }
            }
            
            public static string AllowDriveRedir_ProhibitedDescription {
                get {
                    return VirtualChannel.ResourceManager.GetString("AllowDriveRedir_ProhibitedDescription", VirtualChannel.Culture);
                }
            }
            
            public static string AllowLptPortRedirection_AllowedDescription {
                get {
                    return VirtualChannel.ResourceManager.GetString("AllowLptPortRedirection_AllowedDescription", VirtualChannel.Culture);
                }
            }
            
            public static string AllowLptPortRedirection_ProhibitedDescription {
                get {
                    return VirtualChannel.ResourceManager.GetString("AllowLptPortRedirection_ProhibitedDescription", VirtualChannel.Culture);
                }
            }
            
            public static string AllowPrinterRedir_AllowedDescription {
                get {
                    return VirtualChannel.ResourceManager.GetString("AllowPrinterRedir_AllowedDescription", VirtualChannel.Culture);
                }
            }
            
            public static string AllowPrinterRedir_ProhibitedDescription {
                get {
                    return VirtualChannel.ResourceManager.GetString("AllowPrinterRedir_ProhibitedDescription", VirtualChannel.Culture);
                }
            }
            
            public static string AllowUSBSupport_AllowedDescription {
                get {
                    return VirtualChannel.ResourceManager.GetString("AllowUSBSupport_AllowedDescription", VirtualChannel.Culture);
                }
            }
            
            public static string AllowUSBSupport_ProhibitedDescription {
                get {
                    return VirtualChannel.ResourceManager.GetString("AllowUSBSupport_ProhibitedDescription", VirtualChannel.Culture);
                }
            }
            
            public static string LimitAudioBw_Units {
                get {
                    return VirtualChannel.ResourceManager.GetString("LimitAudioBw_Units", VirtualChannel.Culture);
                }
            }
            
            public static string LimitCdmBw_Units {
                get {
                    return VirtualChannel.ResourceManager.GetString("LimitCdmBw_Units", VirtualChannel.Culture);
                }
            }
            
            public static string LimitClipbdBW_Units {
                get {
                    return VirtualChannel.ResourceManager.GetString("LimitClipbdBW_Units", VirtualChannel.Culture);
                }
            }
            
            public static string LimitComBw_Units {
                get {
                    return VirtualChannel.ResourceManager.GetString("LimitComBw_Units", VirtualChannel.Culture);
                }
            }
            
            public static string LimitLptBw_Units {
                get {
                    return VirtualChannel.ResourceManager.GetString("LimitLptBw_Units", VirtualChannel.Culture);
                }
            }
            
            public static string LimitOverallBw_Units {
                get {
                    return VirtualChannel.ResourceManager.GetString("LimitOverallBw_Units", VirtualChannel.Culture);
                }
            }
            
            public static string LimitPrinterBw_Units {
                get {
                    return VirtualChannel.ResourceManager.GetString("LimitPrinterBw_Units", VirtualChannel.Culture);
                }
            }
            
            public static string LimitTwainBw_Units {
                get {
                    return VirtualChannel.ResourceManager.GetString("LimitTwainBw_Units", VirtualChannel.Culture);
                }
            }
            
            public static string Category_Bandwidth {
                get {
                    return VirtualChannel.ResourceManager.GetString("Category_Bandwidth", VirtualChannel.Culture);
                }
            }
            
            public static string AllowPNPRedirection_Explanation {
                get {
                    return VirtualChannel.ResourceManager.GetString("AllowPNPRedirection_Explanation", VirtualChannel.Culture);
                }
            }
            
            public static string AllowPNPRedirection_Name {
                get {
                    return VirtualChannel.ResourceManager.GetString("AllowPNPRedirection_Name", VirtualChannel.Culture);
                }
            }
            
            public static string AllowLocalAppAccess_Explanation {
                get {
                    return VirtualChannel.ResourceManager.GetString("AllowLocalAppAccess_Explanation", VirtualChannel.Culture);
                }
            }
            
            public static string AllowLocalAppAccess_Name {
                get {
                    return VirtualChannel.ResourceManager.GetString("AllowLocalAppAccess_Name", VirtualChannel.Culture);
                }
            }
            
            public static string Category_LocalAppAccess {
                get {
                    return VirtualChannel.ResourceManager.GetString("Category_LocalAppAccess", VirtualChannel.Culture);
                }
            }
            
            public static string Category_BidirectionalContentRedirection {
                get {
                    return VirtualChannel.ResourceManager.GetString("Category_BidirectionalContentRedirection", VirtualChannel.Culture);
                }
            }
            
            public static string AllowBidirectionalContentRedirection_Explanation {
                get {
                    return VirtualChannel.ResourceManager.GetString("AllowBidirectionalContentRedirection_Explanation", VirtualChannel.Culture);
                }
            }
            
            public static string AllowBidirectionalContentRedirection_Name {
                get {
                    return VirtualChannel.ResourceManager.GetString("AllowBidirectionalContentRedirection_Name", VirtualChannel.Culture);
                }
            }
            
            public static string UsbConnectNewDevices_Explanation {
                get {
                    return VirtualChannel.ResourceManager.GetString("UsbConnectNewDevices_Explanation", VirtualChannel.Culture);
                }
            }
            
            public static string UsbConnectNewDevices_Name {
                get {
                    return VirtualChannel.ResourceManager.GetString("UsbConnectNewDevices_Name", VirtualChannel.Culture);
                }
            }
            
            public static string UsbConnectExistingDevices_Explanation {
                get {
                    return VirtualChannel.ResourceManager.GetString("UsbConnectExistingDevices_Explanation", VirtualChannel.Culture);
                }
            }
            
            public static string UsbConnectExistingDevices_Name {
                get {
                    return VirtualChannel.ResourceManager.GetString("UsbConnectExistingDevices_Name", VirtualChannel.Culture);
                }
            }
            
            public static string VDAURLs_Explanation {
                get {
                    return VirtualChannel.ResourceManager.GetString("VDAURLs_Explanation", VirtualChannel.Culture);
                }
            }
            
            public static string VDAURLs_Name {
                get {
                    return VirtualChannel.ResourceManager.GetString("VDAURLs_Name", VirtualChannel.Culture);
                }
            }
            
            public static string ClientURLs_Explanation {
                get {
                    return VirtualChannel.ResourceManager.GetString("ClientURLs_Explanation", VirtualChannel.Culture);
                }
            }
            
            public static string ClientURLs_Name {
                get {
                    return VirtualChannel.ResourceManager.GetString("ClientURLs_Name", VirtualChannel.Culture);
                }
            }
            
            public static string ReadonlyClipboard_Explanation {
                get {
                    return VirtualChannel.ResourceManager.GetString("ReadonlyClipboard_Explanation", VirtualChannel.Culture);
                }
            }
            
            public static string ReadonlyClipboard_Name {
                get {
                    return VirtualChannel.ResourceManager.GetString("ReadonlyClipboard_Name", VirtualChannel.Culture);
                }
            }
            
            public static string DragDrop_Explanation {
                get {
                    return VirtualChannel.ResourceManager.GetString("DragDrop_Explanation", VirtualChannel.Culture);
                }
            }
            
            public static string DragDrop_Name {
                get {
                    return VirtualChannel.ResourceManager.GetString("DragDrop_Name", VirtualChannel.Culture);
                }
            }
            
            public static string URLRedirectionBlackList_Explanation {
                get {
                    return VirtualChannel.ResourceManager.GetString("URLRedirectionBlackList_Explanation", VirtualChannel.Culture);
                }
            }
            
            public static string URLRedirectionBlackList_Name {
                get {
                    return VirtualChannel.ResourceManager.GetString("URLRedirectionBlackList_Name", VirtualChannel.Culture);
                }
            }
            
            public static string URLRedirectionWhiteList_Explanation {
                get {
                    return VirtualChannel.ResourceManager.GetString("URLRedirectionWhiteList_Explanation", VirtualChannel.Culture);
                }
            }
            
            public static string URLRedirectionWhiteList_Name {
                get {
                    return VirtualChannel.ResourceManager.GetString("URLRedirectionWhiteList_Name", VirtualChannel.Culture);
                }
            }
            
            public static string RestrictSessionClipboardWrite_Explanation {
                get {
                    return VirtualChannel.ResourceManager.GetString("RestrictSessionClipboardWrite_Explanation", VirtualChannel.Culture);
                }
            }
            
            public static string RestrictSessionClipboardWrite_Name {
                get {
                    return VirtualChannel.ResourceManager.GetString("RestrictSessionClipboardWrite_Name", VirtualChannel.Culture);
                }
            }
            
            public static string RestrictClientClipboardWrite_Explanation {
                get {
                    return VirtualChannel.ResourceManager.GetString("RestrictClientClipboardWrite_Explanation", VirtualChannel.Culture);
                }
            }
            
            public static string RestrictClientClipboardWrite_Name {
                get {
                    return VirtualChannel.ResourceManager.GetString("RestrictClientClipboardWrite_Name", VirtualChannel.Culture);
                }
            }
            
            public static string ClientClipboardWriteAllowedFormats_Explanation {
                get {
                    return VirtualChannel.ResourceManager.GetString("ClientClipboardWriteAllowedFormats_Explanation", VirtualChannel.Culture);
                }
            }
            
            public static string ClientClipboardWriteAllowedFormats_Name {
                get {
                    return VirtualChannel.ResourceManager.GetString("ClientClipboardWriteAllowedFormats_Name", VirtualChannel.Culture);
                }
            }
            
            public static string SessionClipboardWriteAllowedFormats_Explanation {
                get {
                    return VirtualChannel.ResourceManager.GetString("SessionClipboardWriteAllowedFormats_Explanation", VirtualChannel.Culture);
                }
            }
            
            public static string SessionClipboardWriteAllowedFormats_Name {
                get {
                    return VirtualChannel.ResourceManager.GetString("SessionClipboardWriteAllowedFormats_Name", VirtualChannel.Culture);
                }
            }
            
            public static string ClientUsbDeviceOptimizationRules_Explanation {
                get {
                    return VirtualChannel.ResourceManager.GetString("ClientUsbDeviceOptimizationRules_Explanation", VirtualChannel.Culture);
                }
            }
            
            public static string ClientUsbDeviceOptimizationRules_Invalid {
                get {
                    return VirtualChannel.ResourceManager.GetString("ClientUsbDeviceOptimizationRules_Invalid", VirtualChannel.Culture);
                }
            }
            
            public static string ClientUsbDeviceOptimizationRules_Name {
                get {
                    return VirtualChannel.ResourceManager.GetString("ClientUsbDeviceOptimizationRules_Name", VirtualChannel.Culture);
                }
            }
            
            public static string AllowCdromDrives_AllowedDescription {
                get {
                    return VirtualChannel.ResourceManager.GetString("AllowCdromDrives_AllowedDescription", VirtualChannel.Culture);
                }
            }
            
            public static string AllowCdromDrives_Explanation {
                get {
                    return VirtualChannel.ResourceManager.GetString("AllowCdromDrives_Explanation", VirtualChannel.Culture);
                }
            }
            
            public static string AllowCdromDrives_Name {
                get {
                    return VirtualChannel.ResourceManager.GetString("AllowCdromDrives_Name", VirtualChannel.Culture);
                }
            }
            
            public static string AllowCdromDrives_ProhibitedDescription {
                get {
                    return VirtualChannel.ResourceManager.GetString("AllowCdromDrives_ProhibitedDescription", VirtualChannel.Culture);
                }
            }
            
            public static string AllowFileDownload_Explanation {
                get {
                    return VirtualChannel.ResourceManager.GetString("AllowFileDownload_Explanation", VirtualChannel.Culture);
                }
            }
            
            public static string AllowFileDownload_Name {
                get {
                    return VirtualChannel.ResourceManager.GetString("AllowFileDownload_Name", VirtualChannel.Culture);
                }
            }
            
            public static string AllowFileTransfer_Explanation {
                get {
                    return VirtualChannel.ResourceManager.GetString("AllowFileTransfer_Explanation", VirtualChannel.Culture);
                }
            }
            
            public static string AllowFileTransfer_Name {
                get {
                    return VirtualChannel.ResourceManager.GetString("AllowFileTransfer_Name", VirtualChannel.Culture);
                }
            }
            
            public static string AllowFileUpload_Explanation {
                get {
                    return VirtualChannel.ResourceManager.GetString("AllowFileUpload_Explanation", VirtualChannel.Culture);
                }
            }
            
            public static string AllowFileUpload_Name {
                get {
                    return VirtualChannel.ResourceManager.GetString("AllowFileUpload_Name", VirtualChannel.Culture);
                }
            }
            
            public static string AllowFixedDrives_AllowedDescription {
                get {
                    return VirtualChannel.ResourceManager.GetString("AllowFixedDrives_AllowedDescription", VirtualChannel.Culture);
                }
            }
            
            public static string AllowFixedDrives_Explanation {
                get {
                    return VirtualChannel.ResourceManager.GetString("AllowFixedDrives_Explanation", VirtualChannel.Culture);
                }
            }
            
            public static string AllowFixedDrives_Name {
                get {
                    return VirtualChannel.ResourceManager.GetString("AllowFixedDrives_Name", VirtualChannel.Culture);
                }
            }
            
            public static string AllowFixedDrives_ProhibitedDescription {
                get {
                    return VirtualChannel.ResourceManager.GetString("AllowFixedDrives_ProhibitedDescription", VirtualChannel.Culture);
                }
            }
            
            public static string AllowFloppyDrives_AllowedDescription {
                get {
                    return VirtualChannel.ResourceManager.GetString("AllowFloppyDrives_AllowedDescription", VirtualChannel.Culture);
                }
            }
            
            public static string AllowFloppyDrives_Explanation {
                get {
                    return VirtualChannel.ResourceManager.GetString("AllowFloppyDrives_Explanation", VirtualChannel.Culture);
                }
            }
            
            public static string AllowFloppyDrives_Name {
                get {
                    return VirtualChannel.ResourceManager.GetString("AllowFloppyDrives_Name", VirtualChannel.Culture);
                }
            }
            
            public static string AllowFloppyDrives_ProhibitedDescription {
                get {
                    return VirtualChannel.ResourceManager.GetString("AllowFloppyDrives_ProhibitedDescription", VirtualChannel.Culture);
                }
            }
            
            public static string AllowNetworkDrives_AllowedDescription {
                get {
                    return VirtualChannel.ResourceManager.GetString("AllowNetworkDrives_AllowedDescription", VirtualChannel.Culture);
                }
            }
            
            public static string AllowNetworkDrives_Explanation {
                get {
                    return VirtualChannel.ResourceManager.GetString("AllowNetworkDrives_Explanation", VirtualChannel.Culture);
                }
            }
            
            public static string AllowNetworkDrives_Name {
                get {
                    return VirtualChannel.ResourceManager.GetString("AllowNetworkDrives_Name", VirtualChannel.Culture);
                }
            }
            
            public static string AllowNetworkDrives_ProhibitedDescription {
                get {
                    return VirtualChannel.ResourceManager.GetString("AllowNetworkDrives_ProhibitedDescription", VirtualChannel.Culture);
                }
            }
            
            public static string AllowRemoveableDrives_AllowedDescription {
                get {
                    return VirtualChannel.ResourceManager.GetString("AllowRemoveableDrives_AllowedDescription", VirtualChannel.Culture);
                }
            }
            
            public static string AllowRemoveableDrives_Explanation {
                get {
                    return VirtualChannel.ResourceManager.GetString("AllowRemoveableDrives_Explanation", VirtualChannel.Culture);
                }
            }
            
            public static string AllowRemoveableDrives_Name {
                get {
                    return VirtualChannel.ResourceManager.GetString("AllowRemoveableDrives_Name", VirtualChannel.Culture);
                }
            }
            
            public static string AllowRemoveableDrives_ProhibitedDescription {
                get {
                    return VirtualChannel.ResourceManager.GetString("AllowRemoveableDrives_ProhibitedDescription", VirtualChannel.Culture);
                }
            }
            
            public static string AutoConnectClientComPorts_AllowedDescription {
                get {
                    return VirtualChannel.ResourceManager.GetString("AutoConnectClientComPorts_AllowedDescription", VirtualChannel.Culture);
                }
            }
            
            public static string AutoConnectClientComPorts_Explanation {
                get {
                    return VirtualChannel.ResourceManager.GetString("AutoConnectClientComPorts_Explanation", VirtualChannel.Culture);
                }
            }
            
            public static string AutoConnectClientComPorts_Name {
                get {
                    return VirtualChannel.ResourceManager.GetString("AutoConnectClientComPorts_Name", VirtualChannel.Culture);
                }
            }
            
            public static string AutoConnectClientComPorts_ProhibitedDescription {
                get {
                    return VirtualChannel.ResourceManager.GetString("AutoConnectClientComPorts_ProhibitedDescription", VirtualChannel.Culture);
                }
            }
            
            public static string AutoConnectClientLptPorts_AllowedDescription {
                get {
                    return VirtualChannel.ResourceManager.GetString("AutoConnectClientLptPorts_AllowedDescription", VirtualChannel.Culture);
                }
            }
            
            public static string AutoConnectClientLptPorts_Explanation {
                get {
                    return VirtualChannel.ResourceManager.GetString("AutoConnectClientLptPorts_Explanation", VirtualChannel.Culture);
                }
            }
            
            public static string AutoConnectClientLptPorts_Name {
                get {
                    return VirtualChannel.ResourceManager.GetString("AutoConnectClientLptPorts_Name", VirtualChannel.Culture);
                }
            }
            
            public static string AutoConnectClientLptPorts_ProhibitedDescription {
                get {
                    return VirtualChannel.ResourceManager.GetString("AutoConnectClientLptPorts_ProhibitedDescription", VirtualChannel.Culture);
                }
            }
            
            public static string AutoConnectDrives_AllowedDescription {
                get {
                    return VirtualChannel.ResourceManager.GetString("AutoConnectDrives_AllowedDescription", VirtualChannel.Culture);
                }
            }
            
            public static string AutoConnectDrives_Explanation {
                get {
                    return VirtualChannel.ResourceManager.GetString("AutoConnectDrives_Explanation", VirtualChannel.Culture);
                }
            }
            
            public static string AutoConnectDrives_Name {
                get {
                    return VirtualChannel.ResourceManager.GetString("AutoConnectDrives_Name", VirtualChannel.Culture);
                }
            }
            
            public static string AutoConnectDrives_ProhibitedDescription {
                get {
                    return VirtualChannel.ResourceManager.GetString("AutoConnectDrives_ProhibitedDescription", VirtualChannel.Culture);
                }
            }
            
            public static string Category_ClientDriveMapping {
                get {
                    return VirtualChannel.ResourceManager.GetString("Category_ClientDriveMapping", VirtualChannel.Culture);
                }
            }
            
            public static string ReadOnlyMappedDrive_AllowedDescription {
                get {
                    return VirtualChannel.ResourceManager.GetString("ReadOnlyMappedDrive_AllowedDescription", VirtualChannel.Culture);
                }
            }
            
            public static string ReadOnlyMappedDrive_Explanation {
                get {
                    return VirtualChannel.ResourceManager.GetString("ReadOnlyMappedDrive_Explanation", VirtualChannel.Culture);
                }
            }
            
            public static string ReadOnlyMappedDrive_Name {
                get {
                    return VirtualChannel.ResourceManager.GetString("ReadOnlyMappedDrive_Name", VirtualChannel.Culture);
                }
            }
            
            public static string ReadOnlyMappedDrive_ProhibitedDescription {
                get {
                    return VirtualChannel.ResourceManager.GetString("ReadOnlyMappedDrive_ProhibitedDescription", VirtualChannel.Culture);
                }
            }
            
            public static string TryMapToClientDriveLetter_AllowedDescription {
                get {
                    return VirtualChannel.ResourceManager.GetString("TryMapToClientDriveLetter_AllowedDescription", VirtualChannel.Culture);
                }
            }
            
            public static string TryMapToClientDriveLetter_Explanation {
                get {
                    return VirtualChannel.ResourceManager.GetString("TryMapToClientDriveLetter_Explanation", VirtualChannel.Culture);
                }
            }
            
            public static string TryMapToClientDriveLetter_Name {
                get {
                    return VirtualChannel.ResourceManager.GetString("TryMapToClientDriveLetter_Name", VirtualChannel.Culture);
                }
            }
            
            public static string TryMapToClientDriveLetter_ProhibitedDescription {
                get {
                    return VirtualChannel.ResourceManager.GetString("TryMapToClientDriveLetter_ProhibitedDescription", VirtualChannel.Culture);
                }
            }
            
            public static string UseAsyncWrites_AllowedDescription {
                get {
                    return VirtualChannel.ResourceManager.GetString("UseAsyncWrites_AllowedDescription", VirtualChannel.Culture);
                }
            }
            
            public static string UseAsyncWrites_Explanation {
                get {
                    return VirtualChannel.ResourceManager.GetString("UseAsyncWrites_Explanation", VirtualChannel.Culture);
                }
            }
            
            public static string UseAsyncWrites_Name {
                get {
                    return VirtualChannel.ResourceManager.GetString("UseAsyncWrites_Name", VirtualChannel.Culture);
                }
            }
            
            public static string UseAsyncWrites_ProhibitedDescription {
                get {
                    return VirtualChannel.ResourceManager.GetString("UseAsyncWrites_ProhibitedDescription", VirtualChannel.Culture);
                }
            }
            
            public static string ClipboardSelectionUpdateMode_Explanation {
                get {
                    return VirtualChannel.ResourceManager.GetString("ClipboardSelectionUpdateMode_Explanation", VirtualChannel.Culture);
                }
            }
            
            public static string ClipboardSelectionUpdateMode_Name {
                get {
                    return VirtualChannel.ResourceManager.GetString("ClipboardSelectionUpdateMode_Name", VirtualChannel.Culture);
                }
            }
            
            public static string PrimarySelectionUpdateMode_Explanation {
                get {
                    return VirtualChannel.ResourceManager.GetString("PrimarySelectionUpdateMode_Explanation", VirtualChannel.Culture);
                }
            }
            
            public static string PrimarySelectionUpdateMode_Name {
                get {
                    return VirtualChannel.ResourceManager.GetString("PrimarySelectionUpdateMode_Name", VirtualChannel.Culture);
                }
            }
            
            public static string SelectionUpdateModeEnum_AllUpdatesAllowed {
                get {
                    return VirtualChannel.ResourceManager.GetString("SelectionUpdateModeEnum_AllUpdatesAllowed", VirtualChannel.Culture);
                }
            }
            
            public static string SelectionUpdateModeEnum_AllUpdatesDenied {
                get {
                    return VirtualChannel.ResourceManager.GetString("SelectionUpdateModeEnum_AllUpdatesDenied", VirtualChannel.Culture);
                }
            }
            
            public static string SelectionUpdateModeEnum_UpdateToClientDenied {
                get {
                    return VirtualChannel.ResourceManager.GetString("SelectionUpdateModeEnum_UpdateToClientDenied", VirtualChannel.Culture);
                }
            }
            
            public static string SelectionUpdateModeEnum_UpdateToHostDenied {
                get {
                    return VirtualChannel.ResourceManager.GetString("SelectionUpdateModeEnum_UpdateToHostDenied", VirtualChannel.Culture);
                }
            }
            
            public static string MaxSpeexQuality_Explanation {
                get {
                    return VirtualChannel.ResourceManager.GetString("MaxSpeexQuality_Explanation", VirtualChannel.Culture);
                }
            }
            
            public static string MaxSpeexQuality_Name {
                get {
                    return VirtualChannel.ResourceManager.GetString("MaxSpeexQuality_Name", VirtualChannel.Culture);
                }
            }
            
            public static string MaxSpeexQuality_ValueRangeMessage {
                get {
                    return VirtualChannel.ResourceManager.GetString("MaxSpeexQuality_ValueRangeMessage", VirtualChannel.Culture);
                }
            }
            
            public static string ApplicationLaunchWaitTimeout_Explanation {
                get {
                    return VirtualChannel.ResourceManager.GetString("ApplicationLaunchWaitTimeout_Explanation", VirtualChannel.Culture);
                }
            }
            
            public static string ApplicationLaunchWaitTimeout_Name {
                get {
                    return VirtualChannel.ResourceManager.GetString("ApplicationLaunchWaitTimeout_Name", VirtualChannel.Culture);
                }
            }
            
            public static string ApplicationLaunchWaitTimeout_ValidationMessage {
                get {
                    return VirtualChannel.ResourceManager.GetString("ApplicationLaunchWaitTimeout_ValidationMessage", VirtualChannel.Culture);
                }
            }
            
            public static string LogoffCheckerStartupDelay_Explanation {
                get {
                    return VirtualChannel.ResourceManager.GetString("LogoffCheckerStartupDelay_Explanation", VirtualChannel.Culture);
                }
            }
            
            public static string LogoffCheckerStartupDelay_Name {
                get {
                    return VirtualChannel.ResourceManager.GetString("LogoffCheckerStartupDelay_Name", VirtualChannel.Culture);
                }
            }
            
            public static string LogoffChecker_ValidationMessage {
                get {
                    return VirtualChannel.ResourceManager.GetString("LogoffChecker_ValidationMessage", VirtualChannel.Culture);
                }
            }
            
            public static string ApplicationLaunchWaitTimeout_Units {
                get {
                    return VirtualChannel.ResourceManager.GetString("ApplicationLaunchWaitTimeout_Units", VirtualChannel.Culture);
                }
            }
            
            public static string LogoffCheckerStartupDelay_Units {
                get {
                    return VirtualChannel.ResourceManager.GetString("LogoffCheckerStartupDelay_Units", VirtualChannel.Culture);
                }
            }
            
            public static string LimitRAVEBw_Units {
                get {
                    return VirtualChannel.ResourceManager.GetString("LimitRAVEBw_Units", VirtualChannel.Culture);
                }
            }
            
            public static string LimitUSBBw_Units {
                get {
                    return VirtualChannel.ResourceManager.GetString("LimitUSBBw_Units", VirtualChannel.Culture);
                }
            }
            
            public static string MultiStreamAssignment_Explanation {
                get {
                    return VirtualChannel.ResourceManager.GetString("MultiStreamAssignment_Explanation", VirtualChannel.Culture);
                }
            }
            
            public static string MultiStreamAssignment_Name {
                get {
                    return VirtualChannel.ResourceManager.GetString("MultiStreamAssignment_Name", VirtualChannel.Culture);
                }
            }
            
            public static string VcId_CTXCAM {
                get {
                    return VirtualChannel.ResourceManager.GetString("VcId_CTXCAM", VirtualChannel.Culture);
                }
            }
            
            public static string VcId_CTXCCM {
                get {
                    return VirtualChannel.ResourceManager.GetString("VcId_CTXCCM", VirtualChannel.Culture);
                }
            }
            
            public static string VcId_CTXCDM {
                get {
                    return VirtualChannel.ResourceManager.GetString("VcId_CTXCDM", VirtualChannel.Culture);
                }
            }
            
            public static string VcId_CTXCLIP {
                get {
                    return VirtualChannel.ResourceManager.GetString("VcId_CTXCLIP", VirtualChannel.Culture);
                }
            }
            
            public static string VcId_CTXCPM {
                get {
                    return VirtualChannel.ResourceManager.GetString("VcId_CTXCPM", VirtualChannel.Culture);
                }
            }
            
            public static string VcId_CTXCSB {
                get {
                    return VirtualChannel.ResourceManager.GetString("VcId_CTXCSB", VirtualChannel.Culture);
                }
            }
            
            public static string VcId_CTXGUSB {
                get {
                    return VirtualChannel.ResourceManager.GetString("VcId_CTXGUSB", VirtualChannel.Culture);
                }
            }
            
            public static string VcId_CTXMM {
                get {
                    return VirtualChannel.ResourceManager.GetString("VcId_CTXMM", VirtualChannel.Culture);
                }
            }
            
            public static string VcId_CTXMTOP {
                get {
                    return VirtualChannel.ResourceManager.GetString("VcId_CTXMTOP", VirtualChannel.Culture);
                }
            }
            
            public static string VcId_CTXSCRD {
                get {
                    return VirtualChannel.ResourceManager.GetString("VcId_CTXSCRD", VirtualChannel.Culture);
                }
            }
            
            public static string VcId_CTXTW {
                get {
                    return VirtualChannel.ResourceManager.GetString("VcId_CTXTW", VirtualChannel.Culture);
                }
            }
            
            public static string VcId_CTXTWI {
                get {
                    return VirtualChannel.ResourceManager.GetString("VcId_CTXTWI", VirtualChannel.Culture);
                }
            }
            
            public static string VcId_CTXTWN {
                get {
                    return VirtualChannel.ResourceManager.GetString("VcId_CTXTWN", VirtualChannel.Culture);
                }
            }
            
            public static string VcId_CTXCOM1 {
                get {
                    return VirtualChannel.ResourceManager.GetString("VcId_CTXCOM1", VirtualChannel.Culture);
                }
            }
            
            public static string VcId_CTXCOM2 {
                get {
                    return VirtualChannel.ResourceManager.GetString("VcId_CTXCOM2", VirtualChannel.Culture);
                }
            }
            
            public static string VcId_CTXCTL {
                get {
                    return VirtualChannel.ResourceManager.GetString("VcId_CTXCTL", VirtualChannel.Culture);
                }
            }
            
            public static string VcId_CTXEUEM {
                get {
                    return VirtualChannel.ResourceManager.GetString("VcId_CTXEUEM", VirtualChannel.Culture);
                }
            }
            
            public static string VcId_CTXFILE {
                get {
                    return VirtualChannel.ResourceManager.GetString("VcId_CTXFILE", VirtualChannel.Culture);
                }
            }
            
            public static string VcId_CTXGDT {
                get {
                    return VirtualChannel.ResourceManager.GetString("VcId_CTXGDT", VirtualChannel.Culture);
                }
            }
            
            public static string VcId_CTXIME {
                get {
                    return VirtualChannel.ResourceManager.GetString("VcId_CTXIME", VirtualChannel.Culture);
                }
            }
            
            public static string VcId_CTXLIC {
                get {
                    return VirtualChannel.ResourceManager.GetString("VcId_CTXLIC", VirtualChannel.Culture);
                }
            }
            
            public static string VcId_CTXLPT1 {
                get {
                    return VirtualChannel.ResourceManager.GetString("VcId_CTXLPT1", VirtualChannel.Culture);
                }
            }
            
            public static string VcId_CTXLPT2 {
                get {
                    return VirtualChannel.ResourceManager.GetString("VcId_CTXLPT2", VirtualChannel.Culture);
                }
            }
            
            public static string VcId_CTXMOB {
                get {
                    return VirtualChannel.ResourceManager.GetString("VcId_CTXMOB", VirtualChannel.Culture);
                }
            }
            
            public static string VcId_CTXMTCH {
                get {
                    return VirtualChannel.ResourceManager.GetString("VcId_CTXMTCH", VirtualChannel.Culture);
                }
            }
            
            public static string VcId_CTXPFWD {
                get {
                    return VirtualChannel.ResourceManager.GetString("VcId_CTXPFWD", VirtualChannel.Culture);
                }
            }
            
            public static string VcId_CTXSENS {
                get {
                    return VirtualChannel.ResourceManager.GetString("VcId_CTXSENS", VirtualChannel.Culture);
                }
            }
            
            public static string VcId_CTXTUI {
                get {
                    return VirtualChannel.ResourceManager.GetString("VcId_CTXTUI", VirtualChannel.Culture);
                }
            }
            
            public static string VcId_CTXZLC {
                get {
                    return VirtualChannel.ResourceManager.GetString("VcId_CTXZLC", VirtualChannel.Culture);
                }
            }
            
            public static string VcId_CTXZLFK {
                get {
                    return VirtualChannel.ResourceManager.GetString("VcId_CTXZLFK", VirtualChannel.Culture);
                }
            }
            
            public static string InvalidStreamAssignment {
                get {
                    return VirtualChannel.ResourceManager.GetString("InvalidStreamAssignment", VirtualChannel.Culture);
                }
            }
            
            public static string VcId_InvalidStreamNumber {
                get {
                    return VirtualChannel.ResourceManager.GetString("VcId_InvalidStreamNumber", VirtualChannel.Culture);
                }
            }
            
            public static string VcId_InvalidId {
                get {
                    return VirtualChannel.ResourceManager.GetString("VcId_InvalidId", VirtualChannel.Culture);
                }
            }
            
            public static string NoDuplicateIdInAssignment {
                get {
                    return VirtualChannel.ResourceManager.GetString("NoDuplicateIdInAssignment", VirtualChannel.Culture);
                }
            }
            
            public static string VcId_MustNotBeEmpty {
                get {
                    return VirtualChannel.ResourceManager.GetString("VcId_MustNotBeEmpty", VirtualChannel.Culture);
                }
            }
            
            public static string VcId_DefaultSummary {
                get {
                    return VirtualChannel.ResourceManager.GetString("VcId_DefaultSummary", VirtualChannel.Culture);
                }
            }
            
            public static string Category_MSI {
                get {
                    return VirtualChannel.ResourceManager.GetString("Category_MSI", VirtualChannel.Culture);
                }
            }
            
            public static string VcId_CTXDND {
                get {
                    return VirtualChannel.ResourceManager.GetString("VcId_CTXDND", VirtualChannel.Culture);
                }
            }
            
            public static string VirtualChannelWhiteList_Explanation {
                get {
                    return VirtualChannel.ResourceManager.GetString("VirtualChannelWhiteList_Explanation", VirtualChannel.Culture);
                }
            }
            
            public static string VirtualChannelWhiteList_Name {
                get {
                    return VirtualChannel.ResourceManager.GetString("VirtualChannelWhiteList_Name", VirtualChannel.Culture);
                }
            }
            
            public static string WhiteList_Invalid {
                get {
                    return VirtualChannel.ResourceManager.GetString("WhiteList_Invalid", VirtualChannel.Culture);
                }
            }
            
            public static string WhiteListEntry_Invalid {
                get {
                    return VirtualChannel.ResourceManager.GetString("WhiteListEntry_Invalid", VirtualChannel.Culture);
                }
            }
            
            public static string LimitClipboardTransferC2H_Explanation {
                get {
                    return VirtualChannel.ResourceManager.GetString("LimitClipboardTransferC2H_Explanation", VirtualChannel.Culture);
                }
            }
            
            public static string LimitClipboardTransferC2H_Name {
                get {
                    return VirtualChannel.ResourceManager.GetString("LimitClipboardTransferC2H_Name", VirtualChannel.Culture);
                }
            }
            
            public static string LimitClipboardTransferC2H_ValidationMessage {
                get {
                    return VirtualChannel.ResourceManager.GetString("LimitClipboardTransferC2H_ValidationMessage", VirtualChannel.Culture);
                }
            }
            
            public static string LimitClipboardTransferH2C_Explanation {
                get {
                    return VirtualChannel.ResourceManager.GetString("LimitClipboardTransferH2C_Explanation", VirtualChannel.Culture);
                }
            }
            
            public static string LimitClipboardTransferH2C_Name {
                get {
                    return VirtualChannel.ResourceManager.GetString("LimitClipboardTransferH2C_Name", VirtualChannel.Culture);
                }
            }
            
            public static string LimitClipboardTransferH2C_ValidationMessage {
                get {
                    return VirtualChannel.ResourceManager.GetString("LimitClipboardTransferH2C_ValidationMessage", VirtualChannel.Culture);
                }
            }
            
            public static string Disabled {
                get {
                    return VirtualChannel.ResourceManager.GetString("Disabled", VirtualChannel.Culture);
                }
            }
            
            public static string LimitClipboardTransferC2H_DisabledDescription {
                get {
                    return VirtualChannel.ResourceManager.GetString("LimitClipboardTransferC2H_DisabledDescription", VirtualChannel.Culture);
                }
            }
            
            public static string LimitClipboardTransferC2H_EnabledDescription {
                get {
                    return VirtualChannel.ResourceManager.GetString("LimitClipboardTransferC2H_EnabledDescription", VirtualChannel.Culture);
                }
            }
            
            public static string LimitClipboardTransferC2H_ValueTextBoxLabel {
                get {
                    return VirtualChannel.ResourceManager.GetString("LimitClipboardTransferC2H_ValueTextBoxLabel", VirtualChannel.Culture);
                }
            }
            
            public static string LimitClipboardTransferH2C_DisabledDescription {
                get {
                    return VirtualChannel.ResourceManager.GetString("LimitClipboardTransferH2C_DisabledDescription", VirtualChannel.Culture);
                }
            }
            
            public static string LimitClipboardTransferH2C_EnabledDescription {
                get {
                    return VirtualChannel.ResourceManager.GetString("LimitClipboardTransferH2C_EnabledDescription", VirtualChannel.Culture);
                }
            }
            
            public static string LimitClipboardTransferH2C_ValueTextBoxLabel {
                get {
                    return VirtualChannel.ResourceManager.GetString("LimitClipboardTransferH2C_ValueTextBoxLabel", VirtualChannel.Culture);
                }
            }
            
            public static string UsbConnectEnum_never {
                get {
                    return VirtualChannel.ResourceManager.GetString("UsbConnectEnum_never", VirtualChannel.Culture);
                }
            }
            
            public static string UsbConnectEnum_ask {
                get {
                    return VirtualChannel.ResourceManager.GetString("UsbConnectEnum_ask", VirtualChannel.Culture);
                }
            }
            
            public static string UsbConnectEnum_always {
                get {
                    return VirtualChannel.ResourceManager.GetString("UsbConnectEnum_always", VirtualChannel.Culture);
                }
            }
            
            public static string VDAURLs_ValidationMessage {
                get {
                    return VirtualChannel.ResourceManager.GetString("VDAURLs_ValidationMessage", VirtualChannel.Culture);
                }
            }
            
            public static string ClientURLs_ValidationMessage {
                get {
                    return VirtualChannel.ResourceManager.GetString("ClientURLs_ValidationMessage", VirtualChannel.Culture);
                }
            }
            
            public static string VirtualChannelWhiteListLoggingEnum_Disabled {
                get {
                    return VirtualChannel.ResourceManager.GetString("VirtualChannelWhiteListLoggingEnum_Disabled", VirtualChannel.Culture);
                }
            }
            
            public static string VirtualChannelWhiteListLoggingEnum_LogAllEvents {
                get {
                    return VirtualChannel.ResourceManager.GetString("VirtualChannelWhiteListLoggingEnum_LogAllEvents", VirtualChannel.Culture);
                }
            }
            
            public static string VirtualChannelWhiteListLoggingEnum_LogWarningsOnly {
                get {
                    return VirtualChannel.ResourceManager.GetString("VirtualChannelWhiteListLoggingEnum_LogWarningsOnly", VirtualChannel.Culture);
                }
            }
            
            public static string VirtualChannelWhiteListLogging_Explanation {
                get {
                    return VirtualChannel.ResourceManager.GetString("VirtualChannelWhiteListLogging_Explanation", VirtualChannel.Culture);
                }
            }
            
            public static string VirtualChannelWhiteListLogging_Name {
                get {
                    return VirtualChannel.ResourceManager.GetString("VirtualChannelWhiteListLogging_Name", VirtualChannel.Culture);
                }
            }
            
            public static string VirtualChannelWhiteListLogThrottling_Explanation {
                get {
                    return VirtualChannel.ResourceManager.GetString("VirtualChannelWhiteListLogThrottling_Explanation", VirtualChannel.Culture);
                }
            }
            
            public static string VirtualChannelWhiteListLogThrottling_Name {
                get {
                    return VirtualChannel.ResourceManager.GetString("VirtualChannelWhiteListLogThrottling_Name", VirtualChannel.Culture);
                }
            }
            
            public static string VirtualChannelWhiteListLogThrottling_Units {
                get {
                    return VirtualChannel.ResourceManager.GetString("VirtualChannelWhiteListLogThrottling_Units", VirtualChannel.Culture);
                }
            }
            
            public static string VirtualChannelWhiteListLogThrottling_ValidationMessage {
                get {
                    return VirtualChannel.ResourceManager.GetString("VirtualChannelWhiteListLogThrottling_ValidationMessage", VirtualChannel.Culture);
                }
            }
            
            public static string Category_AppProtection {
                get {
                    return VirtualChannel.ResourceManager.GetString("Category_AppProtection", VirtualChannel.Culture);
                }
            }
            
            public static string AppProtectionPostureCheck_Explanation {
                get {
                    return VirtualChannel.ResourceManager.GetString("AppProtectionPostureCheck_Explanation", VirtualChannel.Culture);
                }
            }
            
            public static string AppProtectionPostureCheck_Name {
                get {
                    return VirtualChannel.ResourceManager.GetString("AppProtectionPostureCheck_Name", VirtualChannel.Culture);
                }
            }
            
            public static string BidirectionalRedirectionConfig_Explanation {
                get {
                    return VirtualChannel.ResourceManager.GetString("BidirectionalRedirectionConfig_Explanation", VirtualChannel.Culture);
                }
            }
            
            public static string BidirectionalRedirectionConfig_Name {
                get {
                    return VirtualChannel.ResourceManager.GetString("BidirectionalRedirectionConfig_Name", VirtualChannel.Culture);
                }
            }
        }
    }
}
