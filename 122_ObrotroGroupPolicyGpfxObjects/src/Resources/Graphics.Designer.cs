namespace Obrotro.GroupPolicy.GpfxObjects.Resources {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Obrotro.DevTools.ResXFileCodeGenerator.ResXFileCodeGeneratorExPublicStatic", "6.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public sealed class Graphics {
        
        private static global::System.Resources.ResourceManager _resourceManager;

        private static global::System.Globalization.CultureInfo _culture;

        static Graphics() {
            if ((_resourceManager == null)) {
                global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Obrotro.GroupPolicy.GpfxObjects.Resources.Graphics", typeof(Graphics).Assembly);
                _resourceManager = temp;
            }
        }
        
        private Graphics() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                return _resourceManager;
            }
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            get {
                return _culture;
            }
            set {
                _culture = value;
            }
        }
        
        public static string AllowImageCaching_Explanation {
            get {
                return Graphics.RawResources.AllowImageCaching_Explanation;
            }
        }
        
        public static string AllowImageCaching_Name {
            get {
                return Graphics.RawResources.AllowImageCaching_Name;
            }
        }
        
        public static string AllowQueueandToss_Explanation {
            get {
                return Graphics.RawResources.AllowQueueandToss_Explanation;
            }
        }
        
        public static string AllowQueueandToss_Name {
            get {
                return Graphics.RawResources.AllowQueueandToss_Name;
            }
        }
        
        public static string AllowSpeedBrowseCompression_Explanation {
            get {
                return Graphics.RawResources.AllowSpeedBrowseCompression_Explanation;
            }
        }
        
        public static string AllowSpeedBrowseCompression_Name {
            get {
                return Graphics.RawResources.AllowSpeedBrowseCompression_Name;
            }
        }
        
        public static string AllowSpeedBrowse_Explanation {
            get {
                return Graphics.RawResources.AllowSpeedBrowse_Explanation;
            }
        }
        
        public static string AllowSpeedBrowse_Name {
            get {
                return Graphics.RawResources.AllowSpeedBrowse_Name;
            }
        }
        
        public static string AllowSpeedFlash_Explanation {
            get {
                return Graphics.RawResources.AllowSpeedFlash_Explanation;
            }
        }
        
        public static string AllowSpeedFlash_Name {
            get {
                return Graphics.RawResources.AllowSpeedFlash_Name;
            }
        }
        
        public static string Category_ICA {
            get {
                return Graphics.RawResources.Category_ICA;
            }
        }
        
        public static string Category_Graphics {
            get {
                return Graphics.RawResources.Category_Graphics;
            }
        }
        
        public static string Category_VisualDisplay {
            get {
                return Graphics.RawResources.Category_VisualDisplay;
            }
        }
        
        public static string Category_TWAINDevices {
            get {
                return Graphics.RawResources.Category_TWAINDevices;
            }
        }
        
        public static string Category_BrowserAcceleration {
            get {
                return Graphics.RawResources.Category_BrowserAcceleration;
            }
        }
        
        public static string Category_AdobeFlashDelivery {
            get {
                return Graphics.RawResources.Category_AdobeFlashDelivery;
            }
        }
        
        public static string Category_HDXMultimediaForFlash {
            get {
                return Graphics.RawResources.Category_HDXMultimediaForFlash;
            }
        }
        
        public static string Category_Caching {
            get {
                return Graphics.RawResources.Category_Caching;
            }
        }
        
        public static string DisplayDegradeNotifyUser_Explanation {
            get {
                return Graphics.RawResources.DisplayDegradeNotifyUser_Explanation;
            }
        }
        
        public static string DisplayDegradeNotifyUser_Name {
            get {
                return Graphics.RawResources.DisplayDegradeNotifyUser_Name;
            }
        }
        
        public static string DisplayDegradePolicy_Explanation {
            get {
                return Graphics.RawResources.DisplayDegradePolicy_Explanation;
            }
        }
        
        public static string DisplayDegradePolicy_Name {
            get {
                return Graphics.RawResources.DisplayDegradePolicy_Name;
            }
        }
        
        public static string PersistentCache_Name {
            get {
                return Graphics.RawResources.PersistentCache_Name;
            }
        }
        
        public static string PersistentCache_Explanation {
            get {
                return Graphics.RawResources.PersistentCache_Explanation;
            }
        }
        
        public static string EnableHeavyweightCompression_Explanation {
            get {
                return Graphics.RawResources.EnableHeavyweightCompression_Explanation;
            }
        }
        
        public static string EnableHeavyweightCompression_Name {
            get {
                return Graphics.RawResources.EnableHeavyweightCompression_Name;
            }
        }
        
        public static string EnableLossyCompressionThreshold_Explanation {
            get {
                return Graphics.RawResources.EnableLossyCompressionThreshold_Explanation;
            }
        }
        
        public static string EnableLossyCompressionThreshold_Name {
            get {
                return Graphics.RawResources.EnableLossyCompressionThreshold_Name;
            }
        }
        
        public static string EnableLossyCompression_Explanation {
            get {
                return Graphics.RawResources.EnableLossyCompression_Explanation;
            }
        }
        
        public static string EnableLossyCompression_Name {
            get {
                return Graphics.RawResources.EnableLossyCompression_Name;
            }
        }
        
        public static string EnableProgressiveCompressionThreshold_Explanation {
            get {
                return Graphics.RawResources.EnableProgressiveCompressionThreshold_Explanation;
            }
        }
        
        public static string EnableProgressiveCompressionThreshold_Name {
            get {
                return Graphics.RawResources.EnableProgressiveCompressionThreshold_Name;
            }
        }
        
        public static string EnumDisplayDegrade_DEGRADE_COLOR_DEPTH_FIRST {
            get {
                return Graphics.RawResources.EnumDisplayDegrade_DEGRADE_COLOR_DEPTH_FIRST;
            }
        }
        
        public static string EnumDisplayDegrade_DEGRADE_RESOLUTION_FIRST {
            get {
                return Graphics.RawResources.EnumDisplayDegrade_DEGRADE_RESOLUTION_FIRST;
            }
        }
        
        public static string EnumLossy_LOSSY_COMPRESSION_HIGH {
            get {
                return Graphics.RawResources.EnumLossy_LOSSY_COMPRESSION_HIGH;
            }
        }
        
        public static string EnumLossy_LOSSY_COMPRESSION_LOW {
            get {
                return Graphics.RawResources.EnumLossy_LOSSY_COMPRESSION_LOW;
            }
        }
        
        public static string EnumLossy_LOSSY_COMPRESSION_MEDIUM {
            get {
                return Graphics.RawResources.EnumLossy_LOSSY_COMPRESSION_MEDIUM;
            }
        }
        
        public static string EnumLossy_LOSSY_COMPRESSION_NONE {
            get {
                return Graphics.RawResources.EnumLossy_LOSSY_COMPRESSION_NONE;
            }
        }
        
        public static string EnumProgressiveCompressionLevel_HIGH {
            get {
                return Graphics.RawResources.EnumProgressiveCompressionLevel_HIGH;
            }
        }
        
        public static string EnumProgressiveCompressionLevel_MEDIUM {
            get {
                return Graphics.RawResources.EnumProgressiveCompressionLevel_MEDIUM;
            }
        }
        
        public static string EnumProgressiveCompressionLevel_NONE {
            get {
                return Graphics.RawResources.EnumProgressiveCompressionLevel_NONE;
            }
        }
        
        public static string EnumProgressiveCompressionLevel_ULTRAHIGH {
            get {
                return Graphics.RawResources.EnumProgressiveCompressionLevel_ULTRAHIGH;
            }
        }
        
        public static string EnumProgressiveCompressionLevel_VERYHIGH {
            get {
                return Graphics.RawResources.EnumProgressiveCompressionLevel_VERYHIGH;
            }
        }
        
        public static string EnumSpeedBrowseCompressionLevel_AUTO {
            get {
                return Graphics.RawResources.EnumSpeedBrowseCompressionLevel_AUTO;
            }
        }
        
        public static string EnumSpeedBrowseCompressionLevel_HIGH {
            get {
                return Graphics.RawResources.EnumSpeedBrowseCompressionLevel_HIGH;
            }
        }
        
        public static string EnumSpeedBrowseCompressionLevel_LOW {
            get {
                return Graphics.RawResources.EnumSpeedBrowseCompressionLevel_LOW;
            }
        }
        
        public static string EnumSpeedBrowseCompressionLevel_MEDIUM {
            get {
                return Graphics.RawResources.EnumSpeedBrowseCompressionLevel_MEDIUM;
            }
        }
        
        public static string EnumSpeedFlash_SPEEDFLASH_OFF {
            get {
                return Graphics.RawResources.EnumSpeedFlash_SPEEDFLASH_OFF;
            }
        }
        
        public static string EnumSpeedFlash_SPEEDFLASH_LOWBW {
            get {
                return Graphics.RawResources.EnumSpeedFlash_SPEEDFLASH_LOWBW;
            }
        }
        
        public static string EnumSpeedFlash_SPEEDFLASH_ON {
            get {
                return Graphics.RawResources.EnumSpeedFlash_SPEEDFLASH_ON;
            }
        }
        
        public static string EnumTWAINCompressionLevel_High {
            get {
                return Graphics.RawResources.EnumTWAINCompressionLevel_High;
            }
        }
        
        public static string EnumTWAINCompressionLevel_LOW {
            get {
                return Graphics.RawResources.EnumTWAINCompressionLevel_LOW;
            }
        }
        
        public static string EnumTWAINCompressionLevel_MEDIUM {
            get {
                return Graphics.RawResources.EnumTWAINCompressionLevel_MEDIUM;
            }
        }
        
        public static string EnumTWAINCompressionLevel_NONE {
            get {
                return Graphics.RawResources.EnumTWAINCompressionLevel_NONE;
            }
        }
        
        public static string EnumSpeedBrowseCompression_NO_COMPRESSION {
            get {
                return Graphics.RawResources.EnumSpeedBrowseCompression_NO_COMPRESSION;
            }
        }
        
        public static string EnumSpeedBrowseCompression_STATIC_COMPRESSION {
            get {
                return Graphics.RawResources.EnumSpeedBrowseCompression_STATIC_COMPRESSION;
            }
        }
        
        public static string EnumSpeedBrowseCompression_DYNAMIC_COMPRESSION {
            get {
                return Graphics.RawResources.EnumSpeedBrowseCompression_DYNAMIC_COMPRESSION;
            }
        }
        
        public static string LossyCompressionLevel_Explanation {
            get {
                return Graphics.RawResources.LossyCompressionLevel_Explanation;
            }
        }
        
        public static string LossyCompressionLevel_Name {
            get {
                return Graphics.RawResources.LossyCompressionLevel_Name;
            }
        }
        
        public static string LossyCompressionThreshold_Explanation {
            get {
                return Graphics.RawResources.LossyCompressionThreshold_Explanation;
            }
        }
        
        public static string LossyCompressionThreshold_Name {
            get {
                return Graphics.RawResources.LossyCompressionThreshold_Name;
            }
        }
        
        public static string MaxDisplayMemory_Explanation {
            get {
                return Graphics.RawResources.MaxDisplayMemory_Explanation;
            }
        }
        
        public static string MaxDisplayMemory_Name {
            get {
                return Graphics.RawResources.MaxDisplayMemory_Name;
            }
        }
        
        public static string OutstandingDataPercent_Explanation {
            get {
                return Graphics.RawResources.OutstandingDataPercent_Explanation;
            }
        }
        
        public static string OutstandingDataPercent_Name {
            get {
                return Graphics.RawResources.OutstandingDataPercent_Name;
            }
        }
        
        public static string ProgressiveCompressionLevel_Explanation {
            get {
                return Graphics.RawResources.ProgressiveCompressionLevel_Explanation;
            }
        }
        
        public static string ProgressiveCompressionLevel_Name {
            get {
                return Graphics.RawResources.ProgressiveCompressionLevel_Name;
            }
        }
        
        public static string ProgressiveCompressionThreshold_Explanation {
            get {
                return Graphics.RawResources.ProgressiveCompressionThreshold_Explanation;
            }
        }
        
        public static string ProgressiveCompressionThreshold_Name {
            get {
                return Graphics.RawResources.ProgressiveCompressionThreshold_Name;
            }
        }
        
        public static string MaxDisplayMemory_ValidationMessage {
            get {
                return Graphics.RawResources.MaxDisplayMemory_ValidationMessage;
            }
        }
        
        public static string SSRange_ValidationMessage {
            get {
                return Graphics.RawResources.SSRange_ValidationMessage;
            }
        }
        
        public static string SpeedBrowseChunkSize_Explanation {
            get {
                return Graphics.RawResources.SpeedBrowseChunkSize_Explanation;
            }
        }
        
        public static string SpeedBrowseChunkSize_Name {
            get {
                return Graphics.RawResources.SpeedBrowseChunkSize_Name;
            }
        }
        
        public static string SpeedBrowseCompressionLevel_Explanation {
            get {
                return Graphics.RawResources.SpeedBrowseCompressionLevel_Explanation;
            }
        }
        
        public static string SpeedBrowseCompressionLevel_Name {
            get {
                return Graphics.RawResources.SpeedBrowseCompressionLevel_Name;
            }
        }
        
        public static string SpeedBrowseCompression_Explanation {
            get {
                return Graphics.RawResources.SpeedBrowseCompression_Explanation;
            }
        }
        
        public static string SpeedBrowseCompression_Name {
            get {
                return Graphics.RawResources.SpeedBrowseCompression_Name;
            }
        }
        
        public static string TWAINCompressionLevel_Explanation {
            get {
                return Graphics.RawResources.TWAINCompressionLevel_Explanation;
            }
        }
        
        public static string TWAINCompressionLevel_Name {
            get {
                return Graphics.RawResources.TWAINCompressionLevel_Name;
            }
        }
        
        public static string TWAINRedirectionEnable_Explanation {
            get {
                return Graphics.RawResources.TWAINRedirectionEnable_Explanation;
            }
        }
        
        public static string TWAINRedirectionEnable_Name {
            get {
                return Graphics.RawResources.TWAINRedirectionEnable_Name;
            }
        }
        
        public static string EnumProgressiveCompressionLevel_LOW {
            get {
                return Graphics.RawResources.EnumProgressiveCompressionLevel_LOW;
            }
        }
        
        public static string AllowImageCaching_AllowedDescription {
            get {
                return Graphics.RawResources.AllowImageCaching_AllowedDescription;
            }
        }
        
        public static string AllowImageCaching_ProhibitedDescription {
            get {
                return Graphics.RawResources.AllowImageCaching_ProhibitedDescription;
            }
        }
        
        public static string DisplayDegradeNotifyUser_AllowedDescription {
            get {
                return Graphics.RawResources.DisplayDegradeNotifyUser_AllowedDescription;
            }
        }
        
        public static string DisplayDegradeNotifyUser_ProhibitedDescription {
            get {
                return Graphics.RawResources.DisplayDegradeNotifyUser_ProhibitedDescription;
            }
        }
        
        public static string AllowQueueandToss_AllowedDescription {
            get {
                return Graphics.RawResources.AllowQueueandToss_AllowedDescription;
            }
        }
        
        public static string AllowQueueandToss_ProhibitedDescription {
            get {
                return Graphics.RawResources.AllowQueueandToss_ProhibitedDescription;
            }
        }
        
        public static string AllowSpeedBrowse_AllowedDescription {
            get {
                return Graphics.RawResources.AllowSpeedBrowse_AllowedDescription;
            }
        }
        
        public static string AllowSpeedBrowse_ProhibitedDescription {
            get {
                return Graphics.RawResources.AllowSpeedBrowse_ProhibitedDescription;
            }
        }
        
        public static string TWAINRedirectionEnable_AllowedDescription {
            get {
                return Graphics.RawResources.TWAINRedirectionEnable_AllowedDescription;
            }
        }
        
        public static string TWAINRedirectionEnable_ProhibitedDescription {
            get {
                return Graphics.RawResources.TWAINRedirectionEnable_ProhibitedDescription;
            }
        }
        
        public static string EnableHeavyweightCompression_AllowedDescription {
            get {
                return Graphics.RawResources.EnableHeavyweightCompression_AllowedDescription;
            }
        }
        
        public static string EnableHeavyweightCompression_ProhibitedDescription {
            get {
                return Graphics.RawResources.EnableHeavyweightCompression_ProhibitedDescription;
            }
        }
        
        public static string MaxDisplayMemory_Units {
            get {
                return Graphics.RawResources.MaxDisplayMemory_Units;
            }
        }
        
        public static string LossyCompressionThreshold_Units {
            get {
                return Graphics.RawResources.LossyCompressionThreshold_Units;
            }
        }
        
        public static string ProgressiveCompressionThreshold_Units {
            get {
                return Graphics.RawResources.ProgressiveCompressionThreshold_Units;
            }
        }
        
        public static string ExtraColorCompressionThreshold_Explanation {
            get {
                return Graphics.RawResources.ExtraColorCompressionThreshold_Explanation;
            }
        }
        
        public static string EnableDynamicPreview_Explanation {
            get {
                return Graphics.RawResources.EnableDynamicPreview_Explanation;
            }
        }
        
        public static string ExtraColorCompressionThreshold_Name {
            get {
                return Graphics.RawResources.ExtraColorCompressionThreshold_Name;
            }
        }
        
        public static string ExtraColorCompressionThreshold_Units {
            get {
                return Graphics.RawResources.ExtraColorCompressionThreshold_Units;
            }
        }
        
        public static string ExtraColorCompressionThreshold_ValidationMessage {
            get {
                return Graphics.RawResources.ExtraColorCompressionThreshold_ValidationMessage;
            }
        }
        
        public static string ExtraColorCompression_AllowedDescription {
            get {
                return Graphics.RawResources.ExtraColorCompression_AllowedDescription;
            }
        }
        
        public static string ExtraColorCompression_Explanation {
            get {
                return Graphics.RawResources.ExtraColorCompression_Explanation;
            }
        }
        
        public static string ExtraColorCompression_Name {
            get {
                return Graphics.RawResources.ExtraColorCompression_Name;
            }
        }
        
        public static string ExtraColorCompression_ProhibitedDescription {
            get {
                return Graphics.RawResources.ExtraColorCompression_ProhibitedDescription;
            }
        }
        
        public static string FramesPerSecond_Explanation {
            get {
                return Graphics.RawResources.FramesPerSecond_Explanation;
            }
        }
        
        public static string FramesPerSecond_Name {
            get {
                return Graphics.RawResources.FramesPerSecond_Name;
            }
        }
        
        public static string FramesPerSecond_Units {
            get {
                return Graphics.RawResources.FramesPerSecond_Units;
            }
        }
        
        public static string PersistentCache_Units {
            get {
                return Graphics.RawResources.PersistentCache_Units;
            }
        }
        
        public static string EnableDynamicPreview_Name {
            get {
                return Graphics.RawResources.EnableDynamicPreview_Name;
            }
        }
        
        public static string EnableDynamicPreview_AllowedDescription {
            get {
                return Graphics.RawResources.EnableDynamicPreview_AllowedDescription;
            }
        }
        
        public static string EnableDynamicPreview_ProhibitedDescription {
            get {
                return Graphics.RawResources.EnableDynamicPreview_ProhibitedDescription;
            }
        }
        
        public static string MovingImageCompression_AllowedDescription {
            get {
                return Graphics.RawResources.MovingImageCompression_AllowedDescription;
            }
        }
        
        public static string MovingImageCompressionConfiguration_Explanation {
            get {
                return Graphics.RawResources.MovingImageCompressionConfiguration_Explanation;
            }
        }
        
        public static string EnumAdaptiveDisplayJpegQuality_High {
            get {
                return Graphics.RawResources.EnumAdaptiveDisplayJpegQuality_High;
            }
        }
        
        public static string EnumAdaptiveDisplayJpegQuality_Low {
            get {
                return Graphics.RawResources.EnumAdaptiveDisplayJpegQuality_Low;
            }
        }
        
        public static string EnumAdaptiveDisplayJpegQuality_Normal {
            get {
                return Graphics.RawResources.EnumAdaptiveDisplayJpegQuality_Normal;
            }
        }
        
        public static string EnumAdaptiveDisplayJpegQuality_UltraHigh {
            get {
                return Graphics.RawResources.EnumAdaptiveDisplayJpegQuality_UltraHigh;
            }
        }
        
        public static string EnumAdaptiveDisplayJpegQuality_VeryHigh {
            get {
                return Graphics.RawResources.EnumAdaptiveDisplayJpegQuality_VeryHigh;
            }
        }
        
        public static string MinimumAdaptiveDisplayJpegQuality_Explanation {
            get {
                return Graphics.RawResources.MinimumAdaptiveDisplayJpegQuality_Explanation;
            }
        }
        
        public static string MinimumAdaptiveDisplayJpegQuality_Name {
            get {
                return Graphics.RawResources.MinimumAdaptiveDisplayJpegQuality_Name;
            }
        }
        
        public static string TargetedMinimumFramesPerSecond_Explanation {
            get {
                return Graphics.RawResources.TargetedMinimumFramesPerSecond_Explanation;
            }
        }
        
        public static string TargetedMinimumFramesPerSecond_Name {
            get {
                return Graphics.RawResources.TargetedMinimumFramesPerSecond_Name;
            }
        }
        
        public static string AdditionalVideoPlayers_Explanation {
            get {
                return Graphics.RawResources.AdditionalVideoPlayers_Explanation;
            }
        }
        
        public static string AdditionalVideoPlayers_Name {
            get {
                return Graphics.RawResources.AdditionalVideoPlayers_Name;
            }
        }
        
        public static string Category_MovingImages {
            get {
                return Graphics.RawResources.Category_MovingImages;
            }
        }
        
        public static string Category_StillImages {
            get {
                return Graphics.RawResources.Category_StillImages;
            }
        }
        
        public static string MovingImageCompressionConfiguration_Name {
            get {
                return Graphics.RawResources.MovingImageCompressionConfiguration_Name;
            }
        }
        
        public static string TargetedMinimumFramesPerSecond_Units {
            get {
                return Graphics.RawResources.TargetedMinimumFramesPerSecond_Units;
            }
        }
        
        public static string EnumVisualQuality_AlwaysLossless {
            get {
                return Graphics.RawResources.EnumVisualQuality_AlwaysLossless;
            }
        }
        
        public static string EnumVisualQuality_BuildToLossless {
            get {
                return Graphics.RawResources.EnumVisualQuality_BuildToLossless;
            }
        }
        
        public static string EnumVisualQuality_High {
            get {
                return Graphics.RawResources.EnumVisualQuality_High;
            }
        }
        
        public static string EnumVisualQuality_Low {
            get {
                return Graphics.RawResources.EnumVisualQuality_Low;
            }
        }
        
        public static string EnumVisualQuality_Medium {
            get {
                return Graphics.RawResources.EnumVisualQuality_Medium;
            }
        }
        
        public static string VisualQuality_Explanation {
            get {
                return Graphics.RawResources.VisualQuality_Explanation;
            }
        }
        
        public static string VisualQuality_Name {
            get {
                return Graphics.RawResources.VisualQuality_Name;
            }
        }
        
        public static string LegacyGraphicsMode_Explanation {
            get {
                return Graphics.RawResources.LegacyGraphicsMode_Explanation;
            }
        }
        
        public static string LegacyGraphicsMode_Name {
            get {
                return Graphics.RawResources.LegacyGraphicsMode_Name;
            }
        }
        
        public static string FramesPerSecond_ValidationMessage {
            get {
                return Graphics.RawResources.FramesPerSecond_ValidationMessage;
            }
        }
        
        public static string TargetedMinimumFramesPerSecond_ValidationMessage {
            get {
                return Graphics.RawResources.TargetedMinimumFramesPerSecond_ValidationMessage;
            }
        }
        
        public static string AllowVisuallyLosslessCompression_Explanation {
            get {
                return Graphics.RawResources.AllowVisuallyLosslessCompression_Explanation;
            }
        }
        
        public static string AllowVisuallyLosslessCompression_Name {
            get {
                return Graphics.RawResources.AllowVisuallyLosslessCompression_Name;
            }
        }
        
        public static string Category_Framehawk {
            get {
                return Graphics.RawResources.Category_Framehawk;
            }
        }
        
        public static string EnableFramehawkDisplayChannel_Explanation {
            get {
                return Graphics.RawResources.EnableFramehawkDisplayChannel_Explanation;
            }
        }
        
        public static string EnableFramehawkDisplayChannel_Name {
            get {
                return Graphics.RawResources.EnableFramehawkDisplayChannel_Name;
            }
        }
        
        public static string FramehawkDisplayChannelPortRange_Explanation {
            get {
                return Graphics.RawResources.FramehawkDisplayChannelPortRange_Explanation;
            }
        }
        
        public static string FramehawkDisplayChannelPortRange_Name {
            get {
                return Graphics.RawResources.FramehawkDisplayChannelPortRange_Name;
            }
        }
        
        public static string FramehawkDisplayChannelPortRange_ValidationMessage {
            get {
                return Graphics.RawResources.FramehawkDisplayChannelPortRange_ValidationMessage;
            }
        }
        
        public static string EnumPreferredColorDepth_ColorDepth16Bit {
            get {
                return Graphics.RawResources.EnumPreferredColorDepth_ColorDepth16Bit;
            }
        }
        
        public static string EnumPreferredColorDepth_ColorDepth24Bit {
            get {
                return Graphics.RawResources.EnumPreferredColorDepth_ColorDepth24Bit;
            }
        }
        
        public static string EnumVideoCodecUsage_DoNotUseVideoCodec {
            get {
                return Graphics.RawResources.EnumVideoCodecUsage_DoNotUseVideoCodec;
            }
        }
        
        public static string EnumVideoCodecUsage_UseVideoCodecIfAvailable {
            get {
                return Graphics.RawResources.EnumVideoCodecUsage_UseVideoCodecIfAvailable;
            }
        }
        
        public static string PreferredColorDepthForSimpleGraphics_Explanation {
            get {
                return Graphics.RawResources.PreferredColorDepthForSimpleGraphics_Explanation;
            }
        }
        
        public static string PreferredColorDepthForSimpleGraphics_Name {
            get {
                return Graphics.RawResources.PreferredColorDepthForSimpleGraphics_Name;
            }
        }
        
        public static string UseVideoCodecForCompression_Explanation {
            get {
                return Graphics.RawResources.UseVideoCodecForCompression_Explanation;
            }
        }
        
        public static string UseVideoCodecForCompression_Name {
            get {
                return Graphics.RawResources.UseVideoCodecForCompression_Name;
            }
        }
        
        public static string EnumVideoCodecUsage_UseVideoCodecIfPreferred {
            get {
                return Graphics.RawResources.EnumVideoCodecUsage_UseVideoCodecIfPreferred;
            }
        }
        
        public static string EnumVideoCodecUsage_ActivelyChangingRegions {
            get {
                return Graphics.RawResources.EnumVideoCodecUsage_ActivelyChangingRegions;
            }
        }
        
        public static string UseHardwareEncodingForVideoCodec_Explanation {
            get {
                return Graphics.RawResources.UseHardwareEncodingForVideoCodec_Explanation;
            }
        }
        
        public static string UseHardwareEncodingForVideoCodec_Name {
            get {
                return Graphics.RawResources.UseHardwareEncodingForVideoCodec_Name;
            }
        }
        
        public static string EnumPreferredColorDepth_ColorDepth8Bit {
            get {
                return Graphics.RawResources.EnumPreferredColorDepth_ColorDepth8Bit;
            }
        }
        
        public static string DisplayLosslessIndicator_Explanation {
            get {
                return Graphics.RawResources.DisplayLosslessIndicator_Explanation;
            }
        }
        
        public static string DisplayLosslessIndicator_Name {
            get {
                return Graphics.RawResources.DisplayLosslessIndicator_Name;
            }
        }
        
        public static string OptimizeFor3dWorkload_Explanation {
            get {
                return Graphics.RawResources.OptimizeFor3dWorkload_Explanation;
            }
        }
        
        public static string OptimizeFor3dWorkload_Name {
            get {
                return Graphics.RawResources.OptimizeFor3dWorkload_Name;
            }
        }
        
        public static string EnableSessionWatermark_Explanation {
            get {
                return Graphics.RawResources.EnableSessionWatermark_Explanation;
            }
        }
        
        public static string EnableSessionWatermark_Name {
            get {
                return Graphics.RawResources.EnableSessionWatermark_Name;
            }
        }
        
        public static string EnableSessionWatermark_ProhibitedDescription {
            get {
                return Graphics.RawResources.EnableSessionWatermark_ProhibitedDescription;
            }
        }
        
        public static string Category_SessionWatermark {
            get {
                return Graphics.RawResources.Category_SessionWatermark;
            }
        }
        
        public static string Category_WatermarkContent {
            get {
                return Graphics.RawResources.Category_WatermarkContent;
            }
        }
        
        public static string Category_WatermarkStyle {
            get {
                return Graphics.RawResources.Category_WatermarkStyle;
            }
        }
        
        public static string EnumWatermarkStyle_StyleMultiple {
            get {
                return Graphics.RawResources.EnumWatermarkStyle_StyleMultiple;
            }
        }
        
        public static string EnumWatermarkStyle_StyleSingle {
            get {
                return Graphics.RawResources.EnumWatermarkStyle_StyleSingle;
            }
        }
        
        public static string WatermarkIncludeClientIPAddress_AllowedDescription {
            get {
                return Graphics.RawResources.WatermarkIncludeClientIPAddress_AllowedDescription;
            }
        }
        
        public static string WatermarkIncludeClientIPAddress_Explanation {
            get {
                return Graphics.RawResources.WatermarkIncludeClientIPAddress_Explanation;
            }
        }
        
        public static string WatermarkIncludeClientIPAddress_Name {
            get {
                return Graphics.RawResources.WatermarkIncludeClientIPAddress_Name;
            }
        }
        
        public static string WatermarkIncludeClientIPAddress_ProhibtedDescription {
            get {
                return Graphics.RawResources.WatermarkIncludeClientIPAddress_ProhibtedDescription;
            }
        }
        
        public static string WatermarkIncludeLogonUsername_AllowedDescription {
            get {
                return Graphics.RawResources.WatermarkIncludeLogonUsername_AllowedDescription;
            }
        }
        
        public static string WatermarkIncludeLogonUsername_Explanation {
            get {
                return Graphics.RawResources.WatermarkIncludeLogonUsername_Explanation;
            }
        }
        
        public static string WatermarkIncludeLogonUsername_Name {
            get {
                return Graphics.RawResources.WatermarkIncludeLogonUsername_Name;
            }
        }
        
        public static string WatermarkIncludeLogonUsername_ProhibtedDescription {
            get {
                return Graphics.RawResources.WatermarkIncludeLogonUsername_ProhibtedDescription;
            }
        }
        
        public static string WatermarkIncludeConnectTime_AllowedDescription {
            get {
                return Graphics.RawResources.WatermarkIncludeConnectTime_AllowedDescription;
            }
        }
        
        public static string WatermarkIncludeConnectTime_Explanation {
            get {
                return Graphics.RawResources.WatermarkIncludeConnectTime_Explanation;
            }
        }
        
        public static string WatermarkIncludeConnectTime_Name {
            get {
                return Graphics.RawResources.WatermarkIncludeConnectTime_Name;
            }
        }
        
        public static string WatermarkIncludeConnectTime_ProhibtedDescription {
            get {
                return Graphics.RawResources.WatermarkIncludeConnectTime_ProhibtedDescription;
            }
        }
        
        public static string WatermarkIncludeVDAHostName_AllowedDescription {
            get {
                return Graphics.RawResources.WatermarkIncludeVDAHostName_AllowedDescription;
            }
        }
        
        public static string WatermarkIncludeVDAHostName_Explanation {
            get {
                return Graphics.RawResources.WatermarkIncludeVDAHostName_Explanation;
            }
        }
        
        public static string WatermarkIncludeVDAHostName_Name {
            get {
                return Graphics.RawResources.WatermarkIncludeVDAHostName_Name;
            }
        }
        
        public static string WatermarkIncludeVDAHostName_ProhibtedDescription {
            get {
                return Graphics.RawResources.WatermarkIncludeVDAHostName_ProhibtedDescription;
            }
        }
        
        public static string WatermarkIncludeVDAIPAddress_AllowedDescription {
            get {
                return Graphics.RawResources.WatermarkIncludeVDAIPAddress_AllowedDescription;
            }
        }
        
        public static string WatermarkIncludeVDAIPAddress_Explanation {
            get {
                return Graphics.RawResources.WatermarkIncludeVDAIPAddress_Explanation;
            }
        }
        
        public static string WatermarkIncludeVDAIPAddress_Name {
            get {
                return Graphics.RawResources.WatermarkIncludeVDAIPAddress_Name;
            }
        }
        
        public static string WatermarkIncludeVDAIPAddress_ProhibtedDescription {
            get {
                return Graphics.RawResources.WatermarkIncludeVDAIPAddress_ProhibtedDescription;
            }
        }
        
        public static string WatermarkStyle_Explanation {
            get {
                return Graphics.RawResources.WatermarkStyle_Explanation;
            }
        }
        
        public static string WatermarkStyle_Name {
            get {
                return Graphics.RawResources.WatermarkStyle_Name;
            }
        }
        
        public static string EnableSessionWatermark_AllowedDescription {
            get {
                return Graphics.RawResources.EnableSessionWatermark_AllowedDescription;
            }
        }
        
        public static string WatermarkCustomText_Explanation {
            get {
                return Graphics.RawResources.WatermarkCustomText_Explanation;
            }
        }
        
        public static string WatermarkCustomText_Name {
            get {
                return Graphics.RawResources.WatermarkCustomText_Name;
            }
        }
        
        public static string WatermarkCustomText_Value {
            get {
                return Graphics.RawResources.WatermarkCustomText_Value;
            }
        }
        
        public static string WatermarkTransparency_Explanation {
            get {
                return Graphics.RawResources.WatermarkTransparency_Explanation;
            }
        }
        
        public static string WatermarkTransparency_Name {
            get {
                return Graphics.RawResources.WatermarkTransparency_Name;
            }
        }
        
        public static string WatermarkTransparencyInvalid_ValidationMessage {
            get {
                return Graphics.RawResources.WatermarkTransparencyInvalid_ValidationMessage;
            }
        }
        
        public static string PersistentCache_ValidationMessage {
            get {
                return Graphics.RawResources.PersistentCache_ValidationMessage;
            }
        }
        
        public static string ScreenSharing_Explanation {
            get {
                return Graphics.RawResources.ScreenSharing_Explanation;
            }
        }
        
        public static string ScreenSharing_Name {
            get {
                return Graphics.RawResources.ScreenSharing_Name;
            }
        }
        
        public static string AllowWindowsScreenLock_Name {
            get {
                return Graphics.RawResources.AllowWindowsScreenLock_Name;
            }
        }
        
        public static string AllowWindowsScreenLock_Explanation {
            get {
                return Graphics.RawResources.AllowWindowsScreenLock_Explanation;
            }
        }
        
        /// <summary>
        ///   A strongly-typed resource class, for looking up localized strings, etc.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Obrotro.DevTools.ResXFileCodeGenerator.ResXFileCodeGeneratorExPublicStatic", "6.0.0.0")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public sealed class RawResources {
            
            private RawResources() {
            }
            
            public static string AllowImageCaching_Explanation {
                get {
                    return ResourceManager.GetString("AllowImageCaching_Explanation", Culture);
                }
            }
            
            public static string AllowImageCaching_Name {
                get {
                    return ResourceManager.GetString("AllowImageCaching_Name", Culture);
                }
            }
            
            public static string AllowQueueandToss_Explanation {
                get {
                    return ResourceManager.GetString("AllowQueueandToss_Explanation", Culture);
                }
            }
            
            public static string AllowQueueandToss_Name {
                get {
                    return ResourceManager.GetString("AllowQueueandToss_Name", Culture);
                }
            }
            
            public static string AllowSpeedBrowseCompression_Explanation {
                get {
                    return ResourceManager.GetString("AllowSpeedBrowseCompression_Explanation", Culture);
                }
            }
            
            public static string AllowSpeedBrowseCompression_Name {
                get {
                    return ResourceManager.GetString("AllowSpeedBrowseCompression_Name", Culture);
                }
            }
            
            public static string AllowSpeedBrowse_Explanation {
                get {
                    return ResourceManager.GetString("AllowSpeedBrowse_Explanation", Culture);
                }
            }
            
            public static string AllowSpeedBrowse_Name {
                get {
                    return ResourceManager.GetString("AllowSpeedBrowse_Name", Culture);
                }
            }
            
            public static string AllowSpeedFlash_Explanation {
                get {
                    return ResourceManager.GetString("AllowSpeedFlash_Explanation", Culture);
                }
            }
            
            public static string AllowSpeedFlash_Name {
                get {
                    return ResourceManager.GetString("AllowSpeedFlash_Name", Culture);
                }
            }
            
            public static string Category_ICA {
                get {
                    return ResourceManager.GetString("Category_ICA", Culture);
                }
            }
            
            public static string Category_Graphics {
                get {
                    return ResourceManager.GetString("Category_Graphics", Culture);
                }
            }
            
            public static string Category_VisualDisplay {
                get {
                    return ResourceManager.GetString("Category_VisualDisplay", Culture);
                }
            }
            
            public static string Category_TWAINDevices {
                get {
                    return ResourceManager.GetString("Category_TWAINDevices", Culture);
                }
            }
            
            public static string Category_BrowserAcceleration {
                get {
                    return ResourceManager.GetString("Category_BrowserAcceleration", Culture);
                }
            }
            
            public static string Category_AdobeFlashDelivery {
                get {
                    return ResourceManager.GetString("Category_AdobeFlashDelivery", Culture);
                }
            }
            
            public static string Category_HDXMultimediaForFlash {
                get {
                    return ResourceManager.GetString("Category_HDXMultimediaForFlash", Culture);
                }
            }
            
            public static string Category_Caching {
                get {
                    return ResourceManager.GetString("Category_Caching", Culture);
                }
            }
            
            public static string DisplayDegradeNotifyUser_Explanation {
                get {
                    return ResourceManager.GetString("DisplayDegradeNotifyUser_Explanation", Culture);
                }
            }
            
            public static string DisplayDegradeNotifyUser_Name {
                get {
                    return ResourceManager.GetString("DisplayDegradeNotifyUser_Name", Culture);
                }
            }
            
            public static string DisplayDegradePolicy_Explanation {
                get {
                    return ResourceManager.GetString("DisplayDegradePolicy_Explanation", Culture);
                }
            }
            
            public static string DisplayDegradePolicy_Name {
                get {
                    return ResourceManager.GetString("DisplayDegradePolicy_Name", Culture);
                }
            }
            
            public static string PersistentCache_Name {
                get {
                    return ResourceManager.GetString("PersistentCache_Name", Culture);
                }
            }
            
            public static string PersistentCache_Explanation {
                get {
                    return ResourceManager.GetString("PersistentCache_Explanation", Culture);
                }
            }
            
            public static string EnableHeavyweightCompression_Explanation {
                get {
                    return ResourceManager.GetString("EnableHeavyweightCompression_Explanation", Culture);
                }
            }
            
            public static string EnableHeavyweightCompression_Name {
                get {
                    return ResourceManager.GetString("EnableHeavyweightCompression_Name", Culture);
                }
            }
            
            public static string EnableLossyCompressionThreshold_Explanation {
                get {
                    return ResourceManager.GetString("EnableLossyCompressionThreshold_Explanation", Culture);
                }
            }
            
            public static string EnableLossyCompressionThreshold_Name {
                get {
                    return ResourceManager.GetString("EnableLossyCompressionThreshold_Name", Culture);
                }
            }
            
            public static string EnableLossyCompression_Explanation {
                get {
                    return ResourceManager.GetString("EnableLossyCompression_Explanation", Culture);
                }
            }
            
            public static string EnableLossyCompression_Name {
                get {
                    return ResourceManager.GetString("EnableLossyCompression_Name", Culture);
                }
            }
            
            public static string EnableProgressiveCompressionThreshold_Explanation {
                get {
                    return ResourceManager.GetString("EnableProgressiveCompressionThreshold_Explanation", Culture);
                }
            }
            
            public static string EnableProgressiveCompressionThreshold_Name {
                get {
                    return ResourceManager.GetString("EnableProgressiveCompressionThreshold_Name", Culture);
                }
            }
            
            public static string EnumDisplayDegrade_DEGRADE_COLOR_DEPTH_FIRST {
                get {
                    return ResourceManager.GetString("EnumDisplayDegrade_DEGRADE_COLOR_DEPTH_FIRST", Culture);
                }
            }
            
            public static string EnumDisplayDegrade_DEGRADE_RESOLUTION_FIRST {
                get {
                    return ResourceManager.GetString("EnumDisplayDegrade_DEGRADE_RESOLUTION_FIRST", Culture);
                }
            }
            
            public static string EnumLossy_LOSSY_COMPRESSION_HIGH {
                get {
                    return ResourceManager.GetString("EnumLossy_LOSSY_COMPRESSION_HIGH", Culture);
                }
            }
            
            public static string EnumLossy_LOSSY_COMPRESSION_LOW {
                get {
                    return ResourceManager.GetString("EnumLossy_LOSSY_COMPRESSION_LOW", Culture);
                }
            }
            
            public static string EnumLossy_LOSSY_COMPRESSION_MEDIUM {
                get {
                    return ResourceManager.GetString("EnumLossy_LOSSY_COMPRESSION_MEDIUM", Culture);
                }
            }
            
            public static string EnumLossy_LOSSY_COMPRESSION_NONE {
                get {
                    return ResourceManager.GetString("EnumLossy_LOSSY_COMPRESSION_NONE", Culture);
                }
            }
            
            public static string EnumProgressiveCompressionLevel_HIGH {
                get {
                    return ResourceManager.GetString("EnumProgressiveCompressionLevel_HIGH", Culture);
                }
            }
            
            public static string EnumProgressiveCompressionLevel_MEDIUM {
                get {
                    return ResourceManager.GetString("EnumProgressiveCompressionLevel_MEDIUM", Culture);
                }
            }
            
            public static string EnumProgressiveCompressionLevel_NONE {
                get {
                    return ResourceManager.GetString("EnumProgressiveCompressionLevel_NONE", Culture);
                }
            }
            
            public static string EnumProgressiveCompressionLevel_ULTRAHIGH {
                get {
                    return ResourceManager.GetString("EnumProgressiveCompressionLevel_ULTRAHIGH", Culture);
                }
            }
            
            public static string EnumProgressiveCompressionLevel_VERYHIGH {
                get {
                    return ResourceManager.GetString("EnumProgressiveCompressionLevel_VERYHIGH", Culture);
                }
            }
            
            public static string EnumSpeedBrowseCompressionLevel_AUTO {
                get {
                    return ResourceManager.GetString("EnumSpeedBrowseCompressionLevel_AUTO", Culture);
                }
            }
            
            public static string EnumSpeedBrowseCompressionLevel_HIGH {
                get {
                    return ResourceManager.GetString("EnumSpeedBrowseCompressionLevel_HIGH", Culture);
                }
            }
            
            public static string EnumSpeedBrowseCompressionLevel_LOW {
                get {
                    return ResourceManager.GetString("EnumSpeedBrowseCompressionLevel_LOW", Culture);
                }
            }
            
            public static string EnumSpeedBrowseCompressionLevel_MEDIUM {
                get {
                    return ResourceManager.GetString("EnumSpeedBrowseCompressionLevel_MEDIUM", Culture);
                }
            }
            
            public static string EnumSpeedFlash_SPEEDFLASH_OFF {
                get {
                    return ResourceManager.GetString("EnumSpeedFlash_SPEEDFLASH_OFF", Culture);
                }
            }
            
            public static string EnumSpeedFlash_SPEEDFLASH_LOWBW {
                get {
                    return ResourceManager.GetString("EnumSpeedFlash_SPEEDFLASH_LOWBW", Culture);
                }
            }
            
            public static string EnumSpeedFlash_SPEEDFLASH_ON {
                get {
                    return ResourceManager.GetString("EnumSpeedFlash_SPEEDFLASH_ON", Culture);
                }
            }
            
            public static string EnumTWAINCompressionLevel_High {
                get {
                    return ResourceManager.GetString("EnumTWAINCompressionLevel_High", Culture);
                }
            }
            
            public static string EnumTWAINCompressionLevel_LOW {
                get {
                    return ResourceManager.GetString("EnumTWAINCompressionLevel_LOW", Culture);
                }
            }
            
            public static string EnumTWAINCompressionLevel_MEDIUM {
                get {
                    return ResourceManager.GetString("EnumTWAINCompressionLevel_MEDIUM", Culture);
                }
            }
            
            public static string EnumTWAINCompressionLevel_NONE {
                get {
                    return ResourceManager.GetString("EnumTWAINCompressionLevel_NONE", Culture);
                }
            }
            
            public static string EnumSpeedBrowseCompression_NO_COMPRESSION {
                get {
                    return ResourceManager.GetString("EnumSpeedBrowseCompression_NO_COMPRESSION", Culture);
                }
            }
            
            public static string EnumSpeedBrowseCompression_STATIC_COMPRESSION {
                get {
                    return ResourceManager.GetString("EnumSpeedBrowseCompression_STATIC_COMPRESSION", Culture);
                }
            }
            
            public static string EnumSpeedBrowseCompression_DYNAMIC_COMPRESSION {
                get {
                    return ResourceManager.GetString("EnumSpeedBrowseCompression_DYNAMIC_COMPRESSION", Culture);
                }
            }
            
            public static string LossyCompressionLevel_Explanation {
                get {
                    return ResourceManager.GetString("LossyCompressionLevel_Explanation", Culture);
                }
            }
            
            public static string LossyCompressionLevel_Name {
                get {
                    return ResourceManager.GetString("LossyCompressionLevel_Name", Culture);
                }
            }
            
            public static string LossyCompressionThreshold_Explanation {
                get {
                    return ResourceManager.GetString("LossyCompressionThreshold_Explanation", Culture);
                }
            }
            
            public static string LossyCompressionThreshold_Name {
                get {
                    return ResourceManager.GetString("LossyCompressionThreshold_Name", Culture);
                }
            }
            
            public static string MaxDisplayMemory_Explanation {
                get {
                    return ResourceManager.GetString("MaxDisplayMemory_Explanation", Culture);
                }
            }
            
            public static string MaxDisplayMemory_Name {
                get {
                    return ResourceManager.GetString("MaxDisplayMemory_Name", Culture);
                }
            }
            
            public static string OutstandingDataPercent_Explanation {
                get {
                    return ResourceManager.GetString("OutstandingDataPercent_Explanation", Culture);
                }
            }
            
            public static string OutstandingDataPercent_Name {
                get {
                    return ResourceManager.GetString("OutstandingDataPercent_Name", Culture);
                }
            }
            
            public static string ProgressiveCompressionLevel_Explanation {
                get {
                    return ResourceManager.GetString("ProgressiveCompressionLevel_Explanation", Culture);
                }
            }
            
            public static string ProgressiveCompressionLevel_Name {
                get {
                    return ResourceManager.GetString("ProgressiveCompressionLevel_Name", Culture);
                }
            }
            
            public static string ProgressiveCompressionThreshold_Explanation {
                get {
                    return ResourceManager.GetString("ProgressiveCompressionThreshold_Explanation", Culture);
                }
            }
            
            public static string ProgressiveCompressionThreshold_Name {
                get {
                    return ResourceManager.GetString("ProgressiveCompressionThreshold_Name", Culture);
                }
            }
            
            public static string MaxDisplayMemory_ValidationMessage {
                get {
                    return ResourceManager.GetString("MaxDisplayMemory_ValidationMessage", Culture);
                }
            }
            
            public static string SSRange_ValidationMessage {
                get {
                    return ResourceManager.GetString("SSRange_ValidationMessage", Culture);
                }
            }
            
            public static string SpeedBrowseChunkSize_Explanation {
                get {
                    return ResourceManager.GetString("SpeedBrowseChunkSize_Explanation", Culture);
                }
            }
            
            public static string SpeedBrowseChunkSize_Name {
                get {
                    return ResourceManager.GetString("SpeedBrowseChunkSize_Name", Culture);
                }
            }
            
            public static string SpeedBrowseCompressionLevel_Explanation {
                get {
                    return ResourceManager.GetString("SpeedBrowseCompressionLevel_Explanation", Culture);
                }
            }
            
            public static string SpeedBrowseCompressionLevel_Name {
                get {
                    return ResourceManager.GetString("SpeedBrowseCompressionLevel_Name", Culture);
                }
            }
            
            public static string SpeedBrowseCompression_Explanation {
                get {
                    return ResourceManager.GetString("SpeedBrowseCompression_Explanation", Culture);
                }
            }
            
            public static string SpeedBrowseCompression_Name {
                get {
                    return ResourceManager.GetString("SpeedBrowseCompression_Name", Culture);
                }
            }
            
            public static string TWAINCompressionLevel_Explanation {
                get {
                    return ResourceManager.GetString("TWAINCompressionLevel_Explanation", Culture);
                }
            }
            
            public static string TWAINCompressionLevel_Name {
                get {
                    return ResourceManager.GetString("TWAINCompressionLevel_Name", Culture);
                }
            }
            
            public static string TWAINRedirectionEnable_Explanation {
                get {
                    return ResourceManager.GetString("TWAINRedirectionEnable_Explanation", Culture);
                }
            }
            
            public static string TWAINRedirectionEnable_Name {
                get {
                    return ResourceManager.GetString("TWAINRedirectionEnable_Name", Culture);
                }
            }
            
            public static string EnumProgressiveCompressionLevel_LOW {
                get {
                    return ResourceManager.GetString("EnumProgressiveCompressionLevel_LOW", Culture);
                }
            }
            
            public static string AllowImageCaching_AllowedDescription {
                get {
                    return ResourceManager.GetString("AllowImageCaching_AllowedDescription", Culture);
                }
            }
            
            public static string AllowImageCaching_ProhibitedDescription {
                get {
                    return ResourceManager.GetString("AllowImageCaching_ProhibitedDescription", Culture);
                }
            }
            
            public static string DisplayDegradeNotifyUser_AllowedDescription {
                get {
                    return ResourceManager.GetString("DisplayDegradeNotifyUser_AllowedDescription", Culture);
                }
            }
            
            public static string DisplayDegradeNotifyUser_ProhibitedDescription {
                get {
                    return ResourceManager.GetString("DisplayDegradeNotifyUser_ProhibitedDescription", Culture);
                }
            }
            
            public static string AllowQueueandToss_AllowedDescription {
                get {
                    return ResourceManager.GetString("AllowQueueandToss_AllowedDescription", Culture);
                }
            }
            
            public static string AllowQueueandToss_ProhibitedDescription {
                get {
                    return ResourceManager.GetString("AllowQueueandToss_ProhibitedDescription", Culture);
                }
            }
            
            public static string AllowSpeedBrowse_AllowedDescription {
                get {
                    return ResourceManager.GetString("AllowSpeedBrowse_AllowedDescription", Culture);
                }
            }
            
            public static string AllowSpeedBrowse_ProhibitedDescription {
                get {
                    return ResourceManager.GetString("AllowSpeedBrowse_ProhibitedDescription", Culture);
                }
            }
            
            public static string TWAINRedirectionEnable_AllowedDescription {
                get {
                    return ResourceManager.GetString("TWAINRedirectionEnable_AllowedDescription", Culture);
                }
            }
            
            public static string TWAINRedirectionEnable_ProhibitedDescription {
                get {
                    return ResourceManager.GetString("TWAINRedirectionEnable_ProhibitedDescription", Culture);
                }
            }
            
            public static string EnableHeavyweightCompression_AllowedDescription {
                get {
                    return ResourceManager.GetString("EnableHeavyweightCompression_AllowedDescription", Culture);
                }
            }
            
            public static string EnableHeavyweightCompression_ProhibitedDescription {
                get {
                    return ResourceManager.GetString("EnableHeavyweightCompression_ProhibitedDescription", Culture);
                }
            }
            
            public static string MaxDisplayMemory_Units {
                get {
                    return ResourceManager.GetString("MaxDisplayMemory_Units", Culture);
                }
            }
            
            public static string LossyCompressionThreshold_Units {
                get {
                    return ResourceManager.GetString("LossyCompressionThreshold_Units", Culture);
                }
            }
            
            public static string ProgressiveCompressionThreshold_Units {
                get {
                    return ResourceManager.GetString("ProgressiveCompressionThreshold_Units", Culture);
                }
            }
            
            public static string ExtraColorCompressionThreshold_Explanation {
                get {
                    return ResourceManager.GetString("ExtraColorCompressionThreshold_Explanation", Culture);
                }
            }
            
            public static string EnableDynamicPreview_Explanation {
                get {
                    return ResourceManager.GetString("EnableDynamicPreview_Explanation", Culture);
                }
            }
            
            public static string ExtraColorCompressionThreshold_Name {
                get {
                    return ResourceManager.GetString("ExtraColorCompressionThreshold_Name", Culture);
                }
            }
            
            public static string ExtraColorCompressionThreshold_Units {
                get {
                    return ResourceManager.GetString("ExtraColorCompressionThreshold_Units", Culture);
                }
            }
            
            public static string ExtraColorCompressionThreshold_ValidationMessage {
                get {
                    return ResourceManager.GetString("ExtraColorCompressionThreshold_ValidationMessage", Culture);
                }
            }
            
            public static string ExtraColorCompression_AllowedDescription {
                get {
                    return ResourceManager.GetString("ExtraColorCompression_AllowedDescription", Culture);
                }
            }
            
            public static string ExtraColorCompression_Explanation {
                get {
                    return ResourceManager.GetString("ExtraColorCompression_Explanation", Culture);
                }
            }
            
            public static string ExtraColorCompression_Name {
                get {
                    return ResourceManager.GetString("ExtraColorCompression_Name", Culture);
                }
            }
            
            public static string ExtraColorCompression_ProhibitedDescription {
                get {
                    return ResourceManager.GetString("ExtraColorCompression_ProhibitedDescription", Culture);
                }
            }
            
            public static string FramesPerSecond_Explanation {
                get {
                    return ResourceManager.GetString("FramesPerSecond_Explanation", Culture);
                }
            }
            
            public static string FramesPerSecond_Name {
                get {
                    return ResourceManager.GetString("FramesPerSecond_Name", Culture);
                }
            }
            
            public static string FramesPerSecond_Units {
                get {
                    return ResourceManager.GetString("FramesPerSecond_Units", Culture);
                }
            }
            
            public static string PersistentCache_Units {
                get {
                    return ResourceManager.GetString("PersistentCache_Units", Culture);
                }
            }
            
            public static string EnableDynamicPreview_Name {
                get {
                    return ResourceManager.GetString("EnableDynamicPreview_Name", Culture);
                }
            }
            
            public static string EnableDynamicPreview_AllowedDescription {
                get {
                    return ResourceManager.GetString("EnableDynamicPreview_AllowedDescription", Culture);
                }
            }
            
            public static string EnableDynamicPreview_ProhibitedDescription {
                get {
                    return ResourceManager.GetString("EnableDynamicPreview_ProhibitedDescription", Culture);
                }
            }
            
            public static string MovingImageCompression_AllowedDescription {
                get {
                    return ResourceManager.GetString("MovingImageCompression_AllowedDescription", Culture);
                }
            }
            
            public static string MovingImageCompressionConfiguration_Explanation {
                get {
                    return ResourceManager.GetString("MovingImageCompressionConfiguration_Explanation", Culture);
                }
            }
            
            public static string EnumAdaptiveDisplayJpegQuality_High {
                get {
                    return ResourceManager.GetString("EnumAdaptiveDisplayJpegQuality_High", Culture);
                }
            }
            
            public static string EnumAdaptiveDisplayJpegQuality_Low {
                get {
                    return ResourceManager.GetString("EnumAdaptiveDisplayJpegQuality_Low", Culture);
                }
            }
            
            public static string EnumAdaptiveDisplayJpegQuality_Normal {
                get {
                    return ResourceManager.GetString("EnumAdaptiveDisplayJpegQuality_Normal", Culture);
                }
            }
            
            public static string EnumAdaptiveDisplayJpegQuality_UltraHigh {
                get {
                    return ResourceManager.GetString("EnumAdaptiveDisplayJpegQuality_UltraHigh", Culture);
                }
            }
            
            public static string EnumAdaptiveDisplayJpegQuality_VeryHigh {
                get {
                    return ResourceManager.GetString("EnumAdaptiveDisplayJpegQuality_VeryHigh", Culture);
                }
            }
            
            public static string MinimumAdaptiveDisplayJpegQuality_Explanation {
                get {
                    return ResourceManager.GetString("MinimumAdaptiveDisplayJpegQuality_Explanation", Culture);
                }
            }
            
            public static string MinimumAdaptiveDisplayJpegQuality_Name {
                get {
                    return ResourceManager.GetString("MinimumAdaptiveDisplayJpegQuality_Name", Culture);
                }
            }
            
            public static string TargetedMinimumFramesPerSecond_Explanation {
                get {
                    return ResourceManager.GetString("TargetedMinimumFramesPerSecond_Explanation", Culture);
                }
            }
            
            public static string TargetedMinimumFramesPerSecond_Name {
                get {
                    return ResourceManager.GetString("TargetedMinimumFramesPerSecond_Name", Culture);
                }
            }
            
            public static string AdditionalVideoPlayers_Explanation {
                get {
                    return ResourceManager.GetString("AdditionalVideoPlayers_Explanation", Culture);
                }
            }
            
            public static string AdditionalVideoPlayers_Name {
                get {
                    return ResourceManager.GetString("AdditionalVideoPlayers_Name", Culture);
                }
            }
            
            public static string Category_MovingImages {
                get {
                    return ResourceManager.GetString("Category_MovingImages", Culture);
                }
            }
            
            public static string Category_StillImages {
                get {
                    return ResourceManager.GetString("Category_StillImages", Culture);
                }
            }
            
            public static string MovingImageCompressionConfiguration_Name {
                get {
                    return ResourceManager.GetString("MovingImageCompressionConfiguration_Name", Culture);
                }
            }
            
            public static string TargetedMinimumFramesPerSecond_Units {
                get {
                    return ResourceManager.GetString("TargetedMinimumFramesPerSecond_Units", Culture);
                }
            }
            
            public static string EnumVisualQuality_AlwaysLossless {
                get {
                    return ResourceManager.GetString("EnumVisualQuality_AlwaysLossless", Culture);
                }
            }
            
            public static string EnumVisualQuality_BuildToLossless {
                get {
                    return ResourceManager.GetString("EnumVisualQuality_BuildToLossless", Culture);
                }
            }
            
            public static string EnumVisualQuality_High {
                get {
                    return ResourceManager.GetString("EnumVisualQuality_High", Culture);
                }
            }
            
            public static string EnumVisualQuality_Low {
                get {
                    return ResourceManager.GetString("EnumVisualQuality_Low", Culture);
                }
            }
            
            public static string EnumVisualQuality_Medium {
                get {
                    return ResourceManager.GetString("EnumVisualQuality_Medium", Culture);
                }
            }
            
            public static string VisualQuality_Explanation {
                get {
                    return ResourceManager.GetString("VisualQuality_Explanation", Culture);
                }
            }
            
            public static string VisualQuality_Name {
                get {
                    return ResourceManager.GetString("VisualQuality_Name", Culture);
                }
            }
            
            public static string LegacyGraphicsMode_Explanation {
                get {
                    return ResourceManager.GetString("LegacyGraphicsMode_Explanation", Culture);
                }
            }
            
            public static string LegacyGraphicsMode_Name {
                get {
                    return ResourceManager.GetString("LegacyGraphicsMode_Name", Culture);
                }
            }
            
            public static string FramesPerSecond_ValidationMessage {
                get {
                    return ResourceManager.GetString("FramesPerSecond_ValidationMessage", Culture);
                }
            }
            
            public static string TargetedMinimumFramesPerSecond_ValidationMessage {
                get {
                    return ResourceManager.GetString("TargetedMinimumFramesPerSecond_ValidationMessage", Culture);
                }
            }
            
            public static string AllowVisuallyLosslessCompression_Explanation {
                get {
                    return ResourceManager.GetString("AllowVisuallyLosslessCompression_Explanation", Culture);
                }
            }
            
            public static string AllowVisuallyLosslessCompression_Name {
                get {
                    return ResourceManager.GetString("AllowVisuallyLosslessCompression_Name", Culture);
                }
            }
            
            public static string Category_Framehawk {
                get {
                    return ResourceManager.GetString("Category_Framehawk", Culture);
                }
            }
            
            public static string EnableFramehawkDisplayChannel_Explanation {
                get {
                    return ResourceManager.GetString("EnableFramehawkDisplayChannel_Explanation", Culture);
                }
            }
            
            public static string EnableFramehawkDisplayChannel_Name {
                get {
                    return ResourceManager.GetString("EnableFramehawkDisplayChannel_Name", Culture);
                }
            }
            
            public static string FramehawkDisplayChannelPortRange_Explanation {
                get {
                    return ResourceManager.GetString("FramehawkDisplayChannelPortRange_Explanation", Culture);
                }
            }
            
            public static string FramehawkDisplayChannelPortRange_Name {
                get {
                    return ResourceManager.GetString("FramehawkDisplayChannelPortRange_Name", Culture);
                }
            }
            
            public static string FramehawkDisplayChannelPortRange_ValidationMessage {
                get {
                    return ResourceManager.GetString("FramehawkDisplayChannelPortRange_ValidationMessage", Culture);
                }
            }
            
            public static string EnumPreferredColorDepth_ColorDepth16Bit {
                get {
                    return ResourceManager.GetString("EnumPreferredColorDepth_ColorDepth16Bit", Culture);
                }
            }
            
            public static string EnumPreferredColorDepth_ColorDepth24Bit {
                get {
                    return ResourceManager.GetString("EnumPreferredColorDepth_ColorDepth24Bit", Culture);
                }
            }
            
            public static string EnumVideoCodecUsage_DoNotUseVideoCodec {
                get {
                    return ResourceManager.GetString("EnumVideoCodecUsage_DoNotUseVideoCodec", Culture);
                }
            }
            
            public static string EnumVideoCodecUsage_UseVideoCodecIfAvailable {
                get {
                    return ResourceManager.GetString("EnumVideoCodecUsage_UseVideoCodecIfAvailable", Culture);
                }
            }
            
            public static string PreferredColorDepthForSimpleGraphics_Explanation {
                get {
                    return ResourceManager.GetString("PreferredColorDepthForSimpleGraphics_Explanation", Culture);
                }
            }
            
            public static string PreferredColorDepthForSimpleGraphics_Name {
                get {
                    return ResourceManager.GetString("PreferredColorDepthForSimpleGraphics_Name", Culture);
                }
            }
            
            public static string UseVideoCodecForCompression_Explanation {
                get {
                    return ResourceManager.GetString("UseVideoCodecForCompression_Explanation", Culture);
                }
            }
            
            public static string UseVideoCodecForCompression_Name {
                get {
                    return ResourceManager.GetString("UseVideoCodecForCompression_Name", Culture);
                }
            }
            
            public static string EnumVideoCodecUsage_UseVideoCodecIfPreferred {
                get {
                    return ResourceManager.GetString("EnumVideoCodecUsage_UseVideoCodecIfPreferred", Culture);
                }
            }
            
            public static string EnumVideoCodecUsage_ActivelyChangingRegions {
                get {
                    return ResourceManager.GetString("EnumVideoCodecUsage_ActivelyChangingRegions", Culture);
                }
            }
            
            public static string UseHardwareEncodingForVideoCodec_Explanation {
                get {
                    return ResourceManager.GetString("UseHardwareEncodingForVideoCodec_Explanation", Culture);
                }
            }
            
            public static string UseHardwareEncodingForVideoCodec_Name {
                get {
                    return ResourceManager.GetString("UseHardwareEncodingForVideoCodec_Name", Culture);
                }
            }
            
            public static string EnumPreferredColorDepth_ColorDepth8Bit {
                get {
                    return ResourceManager.GetString("EnumPreferredColorDepth_ColorDepth8Bit", Culture);
                }
            }
            
            public static string DisplayLosslessIndicator_Explanation {
                get {
                    return ResourceManager.GetString("DisplayLosslessIndicator_Explanation", Culture);
                }
            }
            
            public static string DisplayLosslessIndicator_Name {
                get {
                    return ResourceManager.GetString("DisplayLosslessIndicator_Name", Culture);
                }
            }
            
            public static string OptimizeFor3dWorkload_Explanation {
                get {
                    return ResourceManager.GetString("OptimizeFor3dWorkload_Explanation", Culture);
                }
            }
            
            public static string OptimizeFor3dWorkload_Name {
                get {
                    return ResourceManager.GetString("OptimizeFor3dWorkload_Name", Culture);
                }
            }
            
            public static string EnableSessionWatermark_Explanation {
                get {
                    return ResourceManager.GetString("EnableSessionWatermark_Explanation", Culture);
                }
            }
            
            public static string EnableSessionWatermark_Name {
                get {
                    return ResourceManager.GetString("EnableSessionWatermark_Name", Culture);
                }
            }
            
            public static string EnableSessionWatermark_ProhibitedDescription {
                get {
                    return ResourceManager.GetString("EnableSessionWatermark_ProhibitedDescription", Culture);
                }
            }
            
            public static string Category_SessionWatermark {
                get {
                    return ResourceManager.GetString("Category_SessionWatermark", Culture);
                }
            }
            
            public static string Category_WatermarkContent {
                get {
                    return ResourceManager.GetString("Category_WatermarkContent", Culture);
                }
            }
            
            public static string Category_WatermarkStyle {
                get {
                    return ResourceManager.GetString("Category_WatermarkStyle", Culture);
                }
            }
            
            public static string EnumWatermarkStyle_StyleMultiple {
                get {
                    return ResourceManager.GetString("EnumWatermarkStyle_StyleMultiple", Culture);
                }
            }
            
            public static string EnumWatermarkStyle_StyleSingle {
                get {
                    return ResourceManager.GetString("EnumWatermarkStyle_StyleSingle", Culture);
                }
            }
            
            public static string WatermarkIncludeClientIPAddress_AllowedDescription {
                get {
                    return ResourceManager.GetString("WatermarkIncludeClientIPAddress_AllowedDescription", Culture);
                }
            }
            
            public static string WatermarkIncludeClientIPAddress_Explanation {
                get {
                    return ResourceManager.GetString("WatermarkIncludeClientIPAddress_Explanation", Culture);
                }
            }
            
            public static string WatermarkIncludeClientIPAddress_Name {
                get {
                    return ResourceManager.GetString("WatermarkIncludeClientIPAddress_Name", Culture);
                }
            }
            
            public static string WatermarkIncludeClientIPAddress_ProhibtedDescription {
                get {
                    return ResourceManager.GetString("WatermarkIncludeClientIPAddress_ProhibtedDescription", Culture);
                }
            }
            
            public static string WatermarkIncludeLogonUsername_AllowedDescription {
                get {
                    return ResourceManager.GetString("WatermarkIncludeLogonUsername_AllowedDescription", Culture);
                }
            }
            
            public static string WatermarkIncludeLogonUsername_Explanation {
                get {
                    return ResourceManager.GetString("WatermarkIncludeLogonUsername_Explanation", Culture);
                }
            }
            
            public static string WatermarkIncludeLogonUsername_Name {
                get {
                    return ResourceManager.GetString("WatermarkIncludeLogonUsername_Name", Culture);
                }
            }
            
            public static string WatermarkIncludeLogonUsername_ProhibtedDescription {
                get {
                    return ResourceManager.GetString("WatermarkIncludeLogonUsername_ProhibtedDescription", Culture);
                }
            }
            
            public static string WatermarkIncludeConnectTime_AllowedDescription {
                get {
                    return ResourceManager.GetString("WatermarkIncludeConnectTime_AllowedDescription", Culture);
                }
            }
            
            public static string WatermarkIncludeConnectTime_Explanation {
                get {
                    return ResourceManager.GetString("WatermarkIncludeConnectTime_Explanation", Culture);
                }
            }
            
            public static string WatermarkIncludeConnectTime_Name {
                get {
                    return ResourceManager.GetString("WatermarkIncludeConnectTime_Name", Culture);
                }
            }
            
            public static string WatermarkIncludeConnectTime_ProhibtedDescription {
                get {
                    return ResourceManager.GetString("WatermarkIncludeConnectTime_ProhibtedDescription", Culture);
                }
            }
            
            public static string WatermarkIncludeVDAHostName_AllowedDescription {
                get {
                    return ResourceManager.GetString("WatermarkIncludeVDAHostName_AllowedDescription", Culture);
                }
            }
            
            public static string WatermarkIncludeVDAHostName_Explanation {
                get {
                    return ResourceManager.GetString("WatermarkIncludeVDAHostName_Explanation", Culture);
                }
            }
            
            public static string WatermarkIncludeVDAHostName_Name {
                get {
                    return ResourceManager.GetString("WatermarkIncludeVDAHostName_Name", Culture);
                }
            }
            
            public static string WatermarkIncludeVDAHostName_ProhibtedDescription {
                get {
                    return ResourceManager.GetString("WatermarkIncludeVDAHostName_ProhibtedDescription", Culture);
                }
            }
            
            public static string WatermarkIncludeVDAIPAddress_AllowedDescription {
                get {
                    return ResourceManager.GetString("WatermarkIncludeVDAIPAddress_AllowedDescription", Culture);
                }
            }
            
            public static string WatermarkIncludeVDAIPAddress_Explanation {
                get {
                    return ResourceManager.GetString("WatermarkIncludeVDAIPAddress_Explanation", Culture);
                }
            }
            
            public static string WatermarkIncludeVDAIPAddress_Name {
                get {
                    return ResourceManager.GetString("WatermarkIncludeVDAIPAddress_Name", Culture);
                }
            }
            
            public static string WatermarkIncludeVDAIPAddress_ProhibtedDescription {
                get {
                    return ResourceManager.GetString("WatermarkIncludeVDAIPAddress_ProhibtedDescription", Culture);
                }
            }
            
            public static string WatermarkStyle_Explanation {
                get {
                    return ResourceManager.GetString("WatermarkStyle_Explanation", Culture);
                }
            }
            
            public static string WatermarkStyle_Name {
                get {
                    return ResourceManager.GetString("WatermarkStyle_Name", Culture);
                }
            }
            
            public static string EnableSessionWatermark_AllowedDescription {
                get {
                    return ResourceManager.GetString("EnableSessionWatermark_AllowedDescription", Culture);
                }
            }
            
            public static string WatermarkCustomText_Explanation {
                get {
                    return ResourceManager.GetString("WatermarkCustomText_Explanation", Culture);
                }
            }
            
            public static string WatermarkCustomText_Name {
                get {
                    return ResourceManager.GetString("WatermarkCustomText_Name", Culture);
                }
            }
            
            public static string WatermarkCustomText_Value {
                get {
                    return ResourceManager.GetString("WatermarkCustomText_Value", Culture);
                }
            }
            
            public static string WatermarkTransparency_Explanation {
                get {
                    return ResourceManager.GetString("WatermarkTransparency_Explanation", Culture);
                }
            }
            
            public static string WatermarkTransparency_Name {
                get {
                    return ResourceManager.GetString("WatermarkTransparency_Name", Culture);
                }
            }
            
            public static string WatermarkTransparencyInvalid_ValidationMessage {
                get {
                    return ResourceManager.GetString("WatermarkTransparencyInvalid_ValidationMessage", Culture);
                }
            }
            
            public static string PersistentCache_ValidationMessage {
                get {
                    return ResourceManager.GetString("PersistentCache_ValidationMessage", Culture);
                }
            }
            
            public static string ScreenSharing_Explanation {
                get {
                    return ResourceManager.GetString("ScreenSharing_Explanation", Culture);
                }
            }
            
            public static string ScreenSharing_Name {
                get {
                    return ResourceManager.GetString("ScreenSharing_Name", Culture);
                }
            }
            
            public static string AllowWindowsScreenLock_Name {
                get {
                    return ResourceManager.GetString("AllowWindowsScreenLock_Name", Culture);
                }
            }
            
            public static string AllowWindowsScreenLock_Explanation {
                get {
                    return ResourceManager.GetString("AllowWindowsScreenLock_Explanation", Culture);
                }
            }
        }
    }
}
