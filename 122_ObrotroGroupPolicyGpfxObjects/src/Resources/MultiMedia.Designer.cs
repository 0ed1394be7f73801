namespace Obrotro.GroupPolicy.GpfxObjects.Resources {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    // To add or remove a member, edit your .ResX file then rerun the ResXFileCodeGenerator custom tool or rebuild your VS project.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Obrotro.DevTools.ResXFileCodeGenerator.ResXFileCodeGeneratorExPublicStatic", "6.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public sealed class MultiMedia {
        
        private static global::System.Resources.ResourceManager _resourceManager;

        private static global::System.Globalization.CultureInfo _culture;

        static MultiMedia() {
                _resourceManager = new global::System.Resources.ResourceManager("Obrotro.GroupPolicy.GpfxObjects.Resources.MultiMedia", typeof(MultiMedia).Assembly);
        }

        private MultiMedia() {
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
        ///   class's string lookups.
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

        public static string AllowMicrophoneRedir_Explanation {
            get {
                return RawResources.AllowMicrophoneRedir_Explanation;
            }
        }
        public static string AllowMicrophoneRedir_Name {
            get {
                return RawResources.AllowMicrophoneRedir_Name;
            }
        }
        public static string EnableConferencing_Explanation {
            get {
                return RawResources.EnableConferencing_Explanation;
            }
        }
        public static string EnableConferencing_Name {
            get {
                return RawResources.EnableConferencing_Name;
            }
        }
        public static string EnableRAVE_Explanation {
            get {
                return RawResources.EnableRAVE_Explanation;
            }
        }
        public static string EnableRAVE_Name {
            get {
                return RawResources.EnableRAVE_Name;
            }
        }
        public static string EnumSoundQuality_High {
            get {
                return RawResources.EnumSoundQuality_High;
            }
        }
        public static string EnumSoundQuality_Low {
            get {
                return RawResources.EnumSoundQuality_Low;
            }
        }
        public static string EnumSoundQuality_Medium {
            get {
                return RawResources.EnumSoundQuality_Medium;
            }
        }
        public static string EnumTranscodingVideoQuality_Unconfigured {
            get {
                return RawResources.EnumTranscodingVideoQuality_Unconfigured;
            }
        }
        public static string EnumTranscodingVideoQuality_P1080 {
            get {
                return RawResources.EnumTranscodingVideoQuality_P1080;
            }
        }
        public static string EnumTranscodingVideoQuality_P720 {
            get {
                return RawResources.EnumTranscodingVideoQuality_P720;
            }
        }
        public static string EnumTranscodingVideoQuality_P480 {
            get {
                return RawResources.EnumTranscodingVideoQuality_P480;
            }
        }
        public static string EnumTranscodingVideoQuality_P380 {
            get {
                return RawResources.EnumTranscodingVideoQuality_P380;
            }
        }
        public static string EnumTranscodingVideoQuality_P240 {
            get {
                return RawResources.EnumTranscodingVideoQuality_P240;
            }
        }
        public static string EnumVideoLoadManagement_Unconfigured {
            get {
                return RawResources.EnumVideoLoadManagement_Unconfigured;
            }
        }
        public static string EnumVideoLoadManagement_SFSR {
            get {
                return RawResources.EnumVideoLoadManagement_SFSR;
            }
        }
        public static string EnumVideoLoadManagement_SFCR {
            get {
                return RawResources.EnumVideoLoadManagement_SFCR;
            }
        }
        public static string EnumVideoLoadManagement_CFCR {
            get {
                return RawResources.EnumVideoLoadManagement_CFCR;
            }
        }
        public static string EnumHDXFlashLoadManagement_Unconfigured {
            get {
                return RawResources.EnumHDXFlashLoadManagement_Unconfigured;
            }
        }
        public static string EnumHDXFlashLoadManagement_SmallContent {
            get {
                return RawResources.EnumHDXFlashLoadManagement_SmallContent;
            }
        }
        public static string EnumHDXFlashLoadManagement_SmallContentWRedirection {
            get {
                return RawResources.EnumHDXFlashLoadManagement_SmallContentWRedirection;
            }
        }
        public static string EnumHDXFlashLoadManagement_NoServerSide {
            get {
                return RawResources.EnumHDXFlashLoadManagement_NoServerSide;
            }
        }
        public static string HDXFlashLoadManagement_Explanation {
            get {
                return RawResources.HDXFlashLoadManagement_Explanation;
            }
        }
        public static string HDXFlashLoadManagement_Name {
            get {
                return RawResources.HDXFlashLoadManagement_Name;
            }
        }
        public static string HDXFlashLoadManagementErrorSwf_Explanation {
            get {
                return RawResources.HDXFlashLoadManagementErrorSwf_Explanation;
            }
        }
        public static string HDXFlashLoadManagementErrorSwf_Name {
            get {
                return RawResources.HDXFlashLoadManagementErrorSwf_Name;
            }
        }
        public static string HDXFlashLoadManagementErrorSwf_ValidationMessage {
            get {
                return RawResources.HDXFlashLoadManagementErrorSwf_ValidationMessage;
            }
        }
        public static string HDXFlashEnable_Name {
            get {
                return RawResources.HDXFlashEnable_Name;
            }
        }
        public static string HDXFlashEnable_Explanation {
            get {
                return RawResources.HDXFlashEnable_Explanation;
            }
        }
        public static string HDXFlashEnableLogging_Name {
            get {
                return RawResources.HDXFlashEnableLogging_Name;
            }
        }
        public static string HDXFlashEnableLogging_Explanation {
            get {
                return RawResources.HDXFlashEnableLogging_Explanation;
            }
        }
        public static string HDXFlashLatencyThreshold_Name {
            get {
                return RawResources.HDXFlashLatencyThreshold_Name;
            }
        }
        public static string HDXFlashLatencyThreshold_Explanation {
            get {
                return RawResources.HDXFlashLatencyThreshold_Explanation;
            }
        }
        public static string HDXFlashLatencyThreshold_Units {
            get {
                return RawResources.HDXFlashLatencyThreshold_Units;
            }
        }
        public static string HDXFlashUrlCompatibilityList_Name {
            get {
                return RawResources.HDXFlashUrlCompatibilityList_Name;
            }
        }
        public static string HDXFlashUrlCompatibilityList_Explanation {
            get {
                return RawResources.HDXFlashUrlCompatibilityList_Explanation;
            }
        }
        public static string HDXFlashServerSideContentFetchingWhitelist_Name {
            get {
                return RawResources.HDXFlashServerSideContentFetchingWhitelist_Name;
            }
        }
        public static string HDXFlashServerSideContentFetchingWhitelist_Explanation {
            get {
                return RawResources.HDXFlashServerSideContentFetchingWhitelist_Explanation;
            }
        }
        public static string RAVEBufferSize_Explanation {
            get {
                return RawResources.RAVEBufferSize_Explanation;
            }
        }
        public static string RAVEBufferSize_Name {
            get {
                return RawResources.RAVEBufferSize_Name;
            }
        }
        public static string RAVEBufferSize_Units {
            get {
                return RawResources.RAVEBufferSize_Units;
            }
        }
        public static string VideoQuality_Explanation {
            get {
                return RawResources.VideoQuality_Explanation;
            }
        }
        public static string VideoQuality_Name {
            get {
                return RawResources.VideoQuality_Name;
            }
        }
        public static string VideoLoadManagement_Explanation {
            get {
                return RawResources.VideoLoadManagement_Explanation;
            }
        }
        public static string VideoLoadManagement_Name {
            get {
                return RawResources.VideoLoadManagement_Name;
            }
        }
        public static string SoundQuality_Explanation {
            get {
                return RawResources.SoundQuality_Explanation;
            }
        }
        public static string SoundQuality_Name {
            get {
                return RawResources.SoundQuality_Name;
            }
        }
        public static string UseDefaultBufferSize_Explanation {
            get {
                return RawResources.UseDefaultBufferSize_Explanation;
            }
        }
        public static string UseDefaultBufferSize_Name {
            get {
                return RawResources.UseDefaultBufferSize_Name;
            }
        }
        public static string HDXFlashLatencyThreshold_ValidationMessage {
            get {
                return RawResources.HDXFlashLatencyThreshold_ValidationMessage;
            }
        }
        public static string RAVEBufferSize_ValidationMessage {
            get {
                return RawResources.RAVEBufferSize_ValidationMessage;
            }
        }
        public static string Category_Audio {
            get {
                return RawResources.Category_Audio;
            }
        }
        public static string Category_HDXMediaStreamForFlash {
            get {
                return RawResources.Category_HDXMediaStreamForFlash;
            }
        }
        public static string Category_ICA {
            get {
                return RawResources.Category_ICA;
            }
        }
        public static string Category_Multimedia {
            get {
                return RawResources.Category_Multimedia;
            }
        }
        public static string Category_MSI {
            get {
                return RawResources.Category_MSI;
            }
        }
        public static string AllowMicrophoneRedir_AllowedDescription {
            get {
                return RawResources.AllowMicrophoneRedir_AllowedDescription;
            }
        }
        public static string AllowMicrophoneRedir_ProhibitedDescription {
            get {
                return RawResources.AllowMicrophoneRedir_ProhibitedDescription;
            }
        }
        public static string EnableRAVE_AllowedDescription {
            get {
                return RawResources.EnableRAVE_AllowedDescription;
            }
        }
        public static string EnableRAVE_ProhibitedDescription {
            get {
                return RawResources.EnableRAVE_ProhibitedDescription;
            }
        }
        public static string UseDefaultBufferSize_AllowedDescription {
            get {
                return RawResources.UseDefaultBufferSize_AllowedDescription;
            }
        }
        public static string UseDefaultBufferSize_ProhibitedDescription {
            get {
                return RawResources.UseDefaultBufferSize_ProhibitedDescription;
            }
        }
        public static string EnableConferencing_AllowedDescription {
            get {
                return RawResources.EnableConferencing_AllowedDescription;
            }
        }
        public static string EnableConferencing_ProhibitedDescription {
            get {
                return RawResources.EnableConferencing_ProhibitedDescription;
            }
        }
        public static string HDXFlashEnable_AllowedDescription {
            get {
                return RawResources.HDXFlashEnable_AllowedDescription;
            }
        }
        public static string HDXFlashEnable_ProhibitedDescription {
            get {
                return RawResources.HDXFlashEnable_ProhibitedDescription;
            }
        }
        public static string HDXFlashEnableLogging_AllowedDescription {
            get {
                return RawResources.HDXFlashEnableLogging_AllowedDescription;
            }
        }
        public static string HDXFlashEnableLogging_ProhibitedDescription {
            get {
                return RawResources.HDXFlashEnableLogging_ProhibitedDescription;
            }
        }
        public static string EnumFlashBehavior_Block {
            get {
                return RawResources.EnumFlashBehavior_Block;
            }
        }
        public static string EnumFlashBehavior_Disable {
            get {
                return RawResources.EnumFlashBehavior_Disable;
            }
        }
        public static string EnumFlashBehavior_Enable {
            get {
                return RawResources.EnumFlashBehavior_Enable;
            }
        }
        public static string HDXFlashDefaultBehavior_Explanation {
            get {
                return RawResources.HDXFlashDefaultBehavior_Explanation;
            }
        }
        public static string HDXFlashDefaultBehavior_Name {
            get {
                return RawResources.HDXFlashDefaultBehavior_Name;
            }
        }
        public static string HDXFlashBackwardsCompatibility_Explanation {
            get {
                return RawResources.HDXFlashBackwardsCompatibility_Explanation;
            }
        }
        public static string HDXFlashBackwardsCompatibility_Name {
            get {
                return RawResources.HDXFlashBackwardsCompatibility_Name;
            }
        }
        public static string HDXFlashUrlColorList_Explanation {
            get {
                return RawResources.HDXFlashUrlColorList_Explanation;
            }
        }
        public static string HDXFlashUrlColorList_Name {
            get {
                return RawResources.HDXFlashUrlColorList_Name;
            }
        }
        public static string HDXFlashUrlColorList_ValidationMessage {
            get {
                return RawResources.HDXFlashUrlColorList_ValidationMessage;
            }
        }
        public static string HDXFlashUrlCompatibilityList_ValidationMessage {
            get {
                return RawResources.HDXFlashUrlCompatibilityList_ValidationMessage;
            }
        }
        public static string HDXFlashIntelligentFallback_Explanation {
            get {
                return RawResources.HDXFlashIntelligentFallback_Explanation;
            }
        }
        public static string HDXFlashIntelligentFallback_Name {
            get {
                return RawResources.HDXFlashIntelligentFallback_Name;
            }
        }
        public static string AllowRtpAudio_AllowedDescription {
            get {
                return RawResources.AllowRtpAudio_AllowedDescription;
            }
        }
        public static string AllowRtpAudio_Explanation {
            get {
                return RawResources.AllowRtpAudio_Explanation;
            }
        }
        public static string AllowRtpAudio_Name {
            get {
                return RawResources.AllowRtpAudio_Name;
            }
        }
        public static string AllowRtpAudio_ProhibitedDescription {
            get {
                return RawResources.AllowRtpAudio_ProhibitedDescription;
            }
        }
        public static string AllowMultimediaOptimization_AllowedDescription {
            get {
                return RawResources.AllowMultimediaOptimization_AllowedDescription;
            }
        }
        public static string AllowMultimediaOptimization_Explanation {
            get {
                return RawResources.AllowMultimediaOptimization_Explanation;
            }
        }
        public static string AllowMultimediaOptimization_Name {
            get {
                return RawResources.AllowMultimediaOptimization_Name;
            }
        }
        public static string AllowMultimediaOptimization_ProhibitedDescription {
            get {
                return RawResources.AllowMultimediaOptimization_ProhibitedDescription;
            }
        }
        public static string UseGPUForMultimediaOptimization_AllowedDescription {
            get {
                return RawResources.UseGPUForMultimediaOptimization_AllowedDescription;
            }
        }
        public static string UseGPUForMultimediaOptimization_Explanation {
            get {
                return RawResources.UseGPUForMultimediaOptimization_Explanation;
            }
        }
        public static string UseGPUForMultimediaOptimization_Name {
            get {
                return RawResources.UseGPUForMultimediaOptimization_Name;
            }
        }
        public static string UseGPUForMultimediaOptimization_ProhibitedDescription {
            get {
                return RawResources.UseGPUForMultimediaOptimization_ProhibitedDescription;
            }
        }
        public static string RtpAudioPortRange_Explanation {
            get {
                return RawResources.RtpAudioPortRange_Explanation;
            }
        }
        public static string RtpAudioPortRange_Name {
            get {
                return RawResources.RtpAudioPortRange_Name;
            }
        }
        public static string UDPAudioOnServer_Explanation {
            get {
                return RawResources.UDPAudioOnServer_Explanation;
            }
        }
        public static string UDPAudioOnServer_Name {
            get {
                return RawResources.UDPAudioOnServer_Name;
            }
        }
        public static string UDPAudioOnServer_AllowedDescription {
            get {
                return RawResources.UDPAudioOnServer_AllowedDescription;
            }
        }
        public static string UDPAudioOnServer_ProhibitedDescription {
            get {
                return RawResources.UDPAudioOnServer_ProhibitedDescription;
            }
        }
        public static string EnableAdaptiveAudio_Name {
            get {
                return RawResources.EnableAdaptiveAudio_Name;
            }
        }
        public static string EnableAdaptiveAudio_Explanation {
            get {
                return RawResources.EnableAdaptiveAudio_Explanation;
            }
        }
        public static string EnableAdaptiveAudio_AllowedDescription {
            get {
                return RawResources.EnableAdaptiveAudio_AllowedDescription;
            }
        }
        public static string EnableAdaptiveAudio_ProhibitedDescription {
            get {
                return RawResources.EnableAdaptiveAudio_ProhibitedDescription;
            }
        }
        public static string LossTolerantAudio_Name {
            get {
                return RawResources.LossTolerantAudio_Name;
            }
        }
        public static string LossTolerantAudio_Explanation {
            get {
                return RawResources.LossTolerantAudio_Explanation;
            }
        }
        public static string LossTolerantAudio_AllowedDescription {
            get {
                return RawResources.LossTolerantAudio_AllowedDescription;
            }
        }
        public static string LossTolerantAudio_ProhibitedDescription {
            get {
                return RawResources.LossTolerantAudio_ProhibitedDescription;
            }
        }
        public static string EnableAudioPlugNPlay_AllowedDescription {
            get {
                return RawResources.EnableAudioPlugNPlay_AllowedDescription;
            }
        }
        public static string EnableAudioPlugNPlay_Explanation {
            get {
                return RawResources.EnableAudioPlugNPlay_Explanation;
            }
        }
        public static string EnableAudioPlugNPlay_Name {
            get {
                return RawResources.EnableAudioPlugNPlay_Name;
            }
        }
        public static string EnableAudioPlugNPlay_ProhibitedDescription {
            get {
                return RawResources.EnableAudioPlugNPlay_ProhibitedDescription;
            }
        }
        public static string RtpAudioPortRange_ValidationMessage {
            get {
                return RawResources.RtpAudioPortRange_ValidationMessage;
            }
        }
        public static string Category_AdobeFlashDelivery {
            get {
                return RawResources.Category_AdobeFlashDelivery;
            }
        }
        public static string HDXFlashDefaultBehavior_AllowedDescription {
            get {
                return RawResources.HDXFlashDefaultBehavior_AllowedDescription;
            }
        }
        public static string HDXFlashDefaultBehavior_ProhibitedDescription {
            get {
                return RawResources.HDXFlashDefaultBehavior_ProhibitedDescription;
            }
        }
        public static string EnableCSF_Name {
            get {
                return RawResources.EnableCSF_Name;
            }
        }
        public static string EnableCSF_ProhibitedDescription {
            get {
                return RawResources.EnableCSF_ProhibitedDescription;
            }
        }
        public static string EnableCSF_AllowedDescription {
            get {
                return RawResources.EnableCSF_AllowedDescription;
            }
        }
        public static string EnableCSF_Explanation {
            get {
                return RawResources.EnableCSF_Explanation;
            }
        }
        public static string BadUrlFormat {
            get {
                return RawResources.BadUrlFormat;
            }
        }
        public static string HTML5VideoRedirection_Name {
            get {
                return RawResources.HTML5VideoRedirection_Name;
            }
        }
        public static string HTML5VideoRedirection_ProhibitedDescription {
            get {
                return RawResources.HTML5VideoRedirection_ProhibitedDescription;
            }
        }
        public static string HTML5VideoRedirection_AllowedDescription {
            get {
                return RawResources.HTML5VideoRedirection_AllowedDescription;
            }
        }
        public static string HTML5VideoRedirection_Explanation {
            get {
                return RawResources.HTML5VideoRedirection_Explanation;
            }
        }
        public static string WebBrowserRedirection_AllowedDescription {
            get {
                return RawResources.WebBrowserRedirection_AllowedDescription;
            }
        }
        public static string WebBrowserRedirection_Explanation {
            get {
                return RawResources.WebBrowserRedirection_Explanation;
            }
        }
        public static string WebBrowserRedirection_Name {
            get {
                return RawResources.WebBrowserRedirection_Name;
            }
        }
        public static string WebBrowserRedirection_ProhibitedDescription {
            get {
                return RawResources.WebBrowserRedirection_ProhibitedDescription;
            }
        }
        public static string WebBrowserRedirectionProxy_Explanation {
            get {
                return RawResources.WebBrowserRedirectionProxy_Explanation;
            }
        }
        public static string WebBrowserRedirectionProxy_Name {
            get {
                return RawResources.WebBrowserRedirectionProxy_Name;
            }
        }
        public static string WebBrowserRedirectionAcl_Explanation {
            get {
                return RawResources.WebBrowserRedirectionAcl_Explanation;
            }
        }
        public static string WebBrowserRedirectionAcl_Name {
            get {
                return RawResources.WebBrowserRedirectionAcl_Name;
            }
        }
        public static string WebBrowserRedirectionProxy_AllowedDescription {
            get {
                return RawResources.WebBrowserRedirectionProxy_AllowedDescription;
            }
        }
        public static string WebBrowserRedirectionProxy_ProhibitedDescription {
            get {
                return RawResources.WebBrowserRedirectionProxy_ProhibitedDescription;
            }
        }
        public static string WebBrowserRedirectionBlacklist_Explanation {
            get {
                return RawResources.WebBrowserRedirectionBlacklist_Explanation;
            }
        }
        public static string WebBrowserRedirectionBlacklist_Name {
            get {
                return RawResources.WebBrowserRedirectionBlacklist_Name;
            }
        }
        public static string WebBrowserRedirectionAuthenticationSites_Explanation {
            get {
                return RawResources.WebBrowserRedirectionAuthenticationSites_Explanation;
            }
        }
        public static string WebBrowserRedirectionAuthenticationSites_Name {
            get {
                return RawResources.WebBrowserRedirectionAuthenticationSites_Name;
            }
        }
        public static string MSTeamsRedirection_Explanation {
            get {
                return RawResources.MSTeamsRedirection_Explanation;
            }
        }
        public static string MSTeamsRedirection_Name {
            get {
                return RawResources.MSTeamsRedirection_Name;
            }
        }
        public static string NoWhitespaceInFlashUrlPattern(string data) {
            return string.Format(Culture, RawResources.NoWhitespaceInFlashUrlPattern, data);
        }
        public static string InvalidFlashRenderAction(string action) {
            return string.Format(Culture, RawResources.InvalidFlashRenderAction, action);
        }
        public static string InvalidFlashUrlEntry(string entry) {
            return string.Format(Culture, RawResources.InvalidFlashUrlEntry, entry);
        }
        public static string NoWhitespaceInFlashUrlInstance(string data) {
            return string.Format(Culture, RawResources.NoWhitespaceInFlashUrlInstance, data);
        }
        public static string WebBrowserRedirectionProxyAuth_AllowedDescription {
            get {
                return RawResources.WebBrowserRedirectionProxyAuth_AllowedDescription;
            }
        }
        public static string WebBrowserRedirectionProxyAuth_Explanation {
            get {
                return RawResources.WebBrowserRedirectionProxyAuth_Explanation;
            }
        }
        public static string WebBrowserRedirectionProxyAuth_Name {
            get {
                return RawResources.WebBrowserRedirectionProxyAuth_Name;
            }
        }
        public static string WebBrowserRedirectionProxyAuth_ProhibitedDescription {
            get {
                return RawResources.WebBrowserRedirectionProxyAuth_ProhibitedDescription;
            }
        }
        public static string WebBrowserRedirectionIwaSupport_AllowedDescription {
            get {
                return RawResources.WebBrowserRedirectionIwaSupport_AllowedDescription;
            }
        }
        public static string WebBrowserRedirectionIwaSupport_Explanation {
            get {
                return RawResources.WebBrowserRedirectionIwaSupport_Explanation;
            }
        }
        public static string WebBrowserRedirectionIwaSupport_Name {
            get {
                return RawResources.WebBrowserRedirectionIwaSupport_Name;
            }
        }
        public static string WebBrowserRedirectionIwaSupport_ProhibitedDescription {
            get {
                return RawResources.WebBrowserRedirectionIwaSupport_ProhibitedDescription;
            }
        }
        public static string WebBrowserRedirectionProxy_ValidationMessage {
            get {
                return RawResources.WebBrowserRedirectionProxy_ValidationMessage;
            }
        }

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Obrotro.DevTools.ResXFileCodeGenerator.ResXFileCodeGeneratorExPublicStatic", "6.0.0.0")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public sealed class RawResources {
            private RawResources() {
            }
                public static string AllowMicrophoneRedir_Explanation {
                    get {
                        return ResourceManager.GetString("AllowMicrophoneRedir_Explanation", Culture);
                    }
                }
                public static string AllowMicrophoneRedir_Name {
                    get {
                        return ResourceManager.GetString("AllowMicrophoneRedir_Name", Culture);
                    }
                }
                public static string EnableConferencing_Explanation {
                    get {
                        return ResourceManager.GetString("EnableConferencing_Explanation", Culture);
                    }
                }
                public static string EnableConferencing_Name {
                    get {
                        return ResourceManager.GetString("EnableConferencing_Name", Culture);
                    }
                }
                public static string EnableRAVE_Explanation {
                    get {
                        return ResourceManager.GetString("EnableRAVE_Explanation", Culture);
                    }
                }
                public static string EnableRAVE_Name {
                    get {
                        return ResourceManager.GetString("EnableRAVE_Name", Culture);
                    }
                }
                public static string EnumSoundQuality_High {
                    get {
                        return ResourceManager.GetString("EnumSoundQuality_High", Culture);
                    }
                }
                public static string EnumSoundQuality_Low {
                    get {
                        return ResourceManager.GetString("EnumSoundQuality_Low", Culture);
                    }
                }
                public static string EnumSoundQuality_Medium {
                    get {
                        return ResourceManager.GetString("EnumSoundQuality_Medium", Culture);
                    }
                }
                public static string EnumTranscodingVideoQuality_Unconfigured {
                    get {
                        return ResourceManager.GetString("EnumTranscodingVideoQuality_Unconfigured", Culture);
                    }
                }
                public static string EnumTranscodingVideoQuality_P1080 {
                    get {
                        return ResourceManager.GetString("EnumTranscodingVideoQuality_P1080", Culture);
                    }
                }
                public static string EnumTranscodingVideoQuality_P720 {
                    get {
                        return ResourceManager.GetString("EnumTranscodingVideoQuality_P720", Culture);
                    }
                }
                public static string EnumTranscodingVideoQuality_P480 {
                    get {
                        return ResourceManager.GetString("EnumTranscodingVideoQuality_P480", Culture);
                    }
                }
                public static string EnumTranscodingVideoQuality_P380 {
                    get {
                        return ResourceManager.GetString("EnumTranscodingVideoQuality_P380", Culture);
                    }
                }
                public static string EnumTranscodingVideoQuality_P240 {
                    get {
                        return ResourceManager.GetString("EnumTranscodingVideoQuality_P240", Culture);
                    }
                }
                public static string EnumVideoLoadManagement_Unconfigured {
                    get {
                        return ResourceManager.GetString("EnumVideoLoadManagement_Unconfigured", Culture);
                    }
                }
                public static string EnumVideoLoadManagement_SFSR {
                    get {
                        return ResourceManager.GetString("EnumVideoLoadManagement_SFSR", Culture);
                    }
                }
                public static string EnumVideoLoadManagement_SFCR {
                    get {
                        return ResourceManager.GetString("EnumVideoLoadManagement_SFCR", Culture);
                    }
                }
                public static string EnumVideoLoadManagement_CFCR {
                    get {
                        return ResourceManager.GetString("EnumVideoLoadManagement_CFCR", Culture);
                    }
                }
                public static string EnumHDXFlashLoadManagement_Unconfigured {
                    get {
                        return ResourceManager.GetString("EnumHDXFlashLoadManagement_Unconfigured", Culture);
                    }
                }
                public static string EnumHDXFlashLoadManagement_SmallContent {
                    get {
                        return ResourceManager.GetString("EnumHDXFlashLoadManagement_SmallContent", Culture);
                    }
                }
                public static string EnumHDXFlashLoadManagement_SmallContentWRedirection {
                    get {
                        return ResourceManager.GetString("EnumHDXFlashLoadManagement_SmallContentWRedirection", Culture);
                    }
                }
                public static string EnumHDXFlashLoadManagement_NoServerSide {
                    get {
                        return ResourceManager.GetString("EnumHDXFlashLoadManagement_NoServerSide", Culture);
                    }
                }
                public static string HDXFlashLoadManagement_Explanation {
                    get {
                        return ResourceManager.GetString("HDXFlashLoadManagement_Explanation", Culture);
                    }
                }
                public static string HDXFlashLoadManagement_Name {
                    get {
                        return ResourceManager.GetString("HDXFlashLoadManagement_Name", Culture);
                    }
                }
                public static string HDXFlashLoadManagementErrorSwf_Explanation {
                    get {
                        return ResourceManager.GetString("HDXFlashLoadManagementErrorSwf_Explanation", Culture);
                    }
                }
                public static string HDXFlashLoadManagementErrorSwf_Name {
                    get {
                        return ResourceManager.GetString("HDXFlashLoadManagementErrorSwf_Name", Culture);
                    }
                }
                public static string HDXFlashLoadManagementErrorSwf_ValidationMessage {
                    get {
                        return ResourceManager.GetString("HDXFlashLoadManagementErrorSwf_ValidationMessage", Culture);
                    }
                }
                public static string HDXFlashEnable_Name {
                    get {
                        return ResourceManager.GetString("HDXFlashEnable_Name", Culture);
                    }
                }
                public static string HDXFlashEnable_Explanation {
                    get {
                        return ResourceManager.GetString("HDXFlashEnable_Explanation", Culture);
                    }
                }
                public static string HDXFlashEnableLogging_Name {
                    get {
                        return ResourceManager.GetString("HDXFlashEnableLogging_Name", Culture);
                    }
                }
                public static string HDXFlashEnableLogging_Explanation {
                    get {
                        return ResourceManager.GetString("HDXFlashEnableLogging_Explanation", Culture);
                    }
                }
                public static string HDXFlashLatencyThreshold_Name {
                    get {
                        return ResourceManager.GetString("HDXFlashLatencyThreshold_Name", Culture);
                    }
                }
                public static string HDXFlashLatencyThreshold_Explanation {
                    get {
                        return ResourceManager.GetString("HDXFlashLatencyThreshold_Explanation", Culture);
                    }
                }
                public static string HDXFlashLatencyThreshold_Units {
                    get {
                        return ResourceManager.GetString("HDXFlashLatencyThreshold_Units", Culture);
                    }
                }
                public static string HDXFlashUrlCompatibilityList_Name {
                    get {
                        return ResourceManager.GetString("HDXFlashUrlCompatibilityList_Name", Culture);
                    }
                }
                public static string HDXFlashUrlCompatibilityList_Explanation {
                    get {
                        return ResourceManager.GetString("HDXFlashUrlCompatibilityList_Explanation", Culture);
                    }
                }
                public static string HDXFlashServerSideContentFetchingWhitelist_Name {
                    get {
                        return ResourceManager.GetString("HDXFlashServerSideContentFetchingWhitelist_Name", Culture);
                    }
                }
                public static string HDXFlashServerSideContentFetchingWhitelist_Explanation {
                    get {
                        return ResourceManager.GetString("HDXFlashServerSideContentFetchingWhitelist_Explanation", Culture);
                    }
                }
                public static string RAVEBufferSize_Explanation {
                    get {
                        return ResourceManager.GetString("RAVEBufferSize_Explanation", Culture);
                    }
                }
                public static string RAVEBufferSize_Name {
                    get {
                        return ResourceManager.GetString("RAVEBufferSize_Name", Culture);
                    }
                }
                public static string RAVEBufferSize_Units {
                    get {
                        return ResourceManager.GetString("RAVEBufferSize_Units", Culture);
                    }
                }
                public static string VideoQuality_Explanation {
                    get {
                        return ResourceManager.GetString("VideoQuality_Explanation", Culture);
                    }
                }
                public static string VideoQuality_Name {
                    get {
                        return ResourceManager.GetString("VideoQuality_Name", Culture);
                    }
                }
                public static string VideoLoadManagement_Explanation {
                    get {
                        return ResourceManager.GetString("VideoLoadManagement_Explanation", Culture);
                    }
                }
                public static string VideoLoadManagement_Name {
                    get {
                        return ResourceManager.GetString("VideoLoadManagement_Name", Culture);
                    }
                }
                public static string SoundQuality_Explanation {
                    get {
                        return ResourceManager.GetString("SoundQuality_Explanation", Culture);
                    }
                }
                public static string SoundQuality_Name {
                    get {
                        return ResourceManager.GetString("SoundQuality_Name", Culture);
                    }
                }
                public static string UseDefaultBufferSize_Explanation {
                    get {
                        return ResourceManager.GetString("UseDefaultBufferSize_Explanation", Culture);
                    }
                }
                public static string UseDefaultBufferSize_Name {
                    get {
                        return ResourceManager.GetString("UseDefaultBufferSize_Name", Culture);
                    }
                }
                public static string HDXFlashLatencyThreshold_ValidationMessage {
                    get {
                        return ResourceManager.GetString("HDXFlashLatencyThreshold_ValidationMessage", Culture);
                    }
                }
                public static string RAVEBufferSize_ValidationMessage {
                    get {
                        return ResourceManager.GetString("RAVEBufferSize_ValidationMessage", Culture);
                    }
                }
                public static string Category_Audio {
                    get {
                        return ResourceManager.GetString("Category_Audio", Culture);
                    }
                }
                public static string Category_HDXMediaStreamForFlash {
                    get {
                        return ResourceManager.GetString("Category_HDXMediaStreamForFlash", Culture);
                    }
                }
                public static string Category_ICA {
                    get {
                        return ResourceManager.GetString("Category_ICA", Culture);
                    }
                }
                public static string Category_Multimedia {
                    get {
                        return ResourceManager.GetString("Category_Multimedia", Culture);
                    }
                }
                public static string Category_MSI {
                    get {
                        return ResourceManager.GetString("Category_MSI", Culture);
                    }
                }
                public static string AllowMicrophoneRedir_AllowedDescription {
                    get {
                        return ResourceManager.GetString("AllowMicrophoneRedir_AllowedDescription", Culture);
                    }
                }
                public static string AllowMicrophoneRedir_ProhibitedDescription {
                    get {
                        return ResourceManager.GetString("AllowMicrophoneRedir_ProhibitedDescription", Culture);
                    }
                }
                public static string EnableRAVE_AllowedDescription {
                    get {
                        return ResourceManager.GetString("EnableRAVE_AllowedDescription", Culture);
                    }
                }
                public static string EnableRAVE_ProhibitedDescription {
                    get {
                        return ResourceManager.GetString("EnableRAVE_ProhibitedDescription", Culture);
                    }
                }
                public static string UseDefaultBufferSize_AllowedDescription {
                    get {
                        return ResourceManager.GetString("UseDefaultBufferSize_AllowedDescription", Culture);
                    }
                }
                public static string UseDefaultBufferSize_ProhibitedDescription {
                    get {
                        return ResourceManager.GetString("UseDefaultBufferSize_ProhibitedDescription", Culture);
                    }
                }
                public static string EnableConferencing_AllowedDescription {
                    get {
                        return ResourceManager.GetString("EnableConferencing_AllowedDescription", Culture);
                    }
                }
                public static string EnableConferencing_ProhibitedDescription {
                    get {
                        return ResourceManager.GetString("EnableConferencing_ProhibitedDescription", Culture);
                    }
                }
                public static string HDXFlashEnable_AllowedDescription {
                    get {
                        return ResourceManager.GetString("HDXFlashEnable_AllowedDescription", Culture);
                    }
                }
                public static string HDXFlashEnable_ProhibitedDescription {
                    get {
                        return ResourceManager.GetString("HDXFlashEnable_ProhibitedDescription", Culture);
                    }
                }
                public static string HDXFlashEnableLogging_AllowedDescription {
                    get {
                        return ResourceManager.GetString("HDXFlashEnableLogging_AllowedDescription", Culture);
                    }
                }
                public static string HDXFlashEnableLogging_ProhibitedDescription {
                    get {
                        return ResourceManager.GetString("HDXFlashEnableLogging_ProhibitedDescription", Culture);
                    }
                }
                public static string EnumFlashBehavior_Block {
                    get {
                        return ResourceManager.GetString("EnumFlashBehavior_Block", Culture);
                    }
                }
                public static string EnumFlashBehavior_Disable {
                    get {
                        return ResourceManager.GetString("EnumFlashBehavior_Disable", Culture);
                    }
                }
                public static string EnumFlashBehavior_Enable {
                    get {
                        return ResourceManager.GetString("EnumFlashBehavior_Enable", Culture);
                    }
                }
                public static string HDXFlashDefaultBehavior_Explanation {
                    get {
                        return ResourceManager.GetString("HDXFlashDefaultBehavior_Explanation", Culture);
                    }
                }
                public static string HDXFlashDefaultBehavior_Name {
                    get {
                        return ResourceManager.GetString("HDXFlashDefaultBehavior_Name", Culture);
                    }
                }
                public static string HDXFlashBackwardsCompatibility_Explanation {
                    get {
                        return ResourceManager.GetString("HDXFlashBackwardsCompatibility_Explanation", Culture);
                    }
                }
                public static string HDXFlashBackwardsCompatibility_Name {
                    get {
                        return ResourceManager.GetString("HDXFlashBackwardsCompatibility_Name", Culture);
                    }
                }
                public static string HDXFlashUrlColorList_Explanation {
                    get {
                        return ResourceManager.GetString("HDXFlashUrlColorList_Explanation", Culture);
                    }
                }
                public static string HDXFlashUrlColorList_Name {
                    get {
                        return ResourceManager.GetString("HDXFlashUrlColorList_Name", Culture);
                    }
                }
                public static string HDXFlashUrlColorList_ValidationMessage {
                    get {
                        return ResourceManager.GetString("HDXFlashUrlColorList_ValidationMessage", Culture);
                    }
                }
                public static string HDXFlashUrlCompatibilityList_ValidationMessage {
                    get {
                        return ResourceManager.GetString("HDXFlashUrlCompatibilityList_ValidationMessage", Culture);
                    }
                }
                public static string HDXFlashIntelligentFallback_Explanation {
                    get {
                        return ResourceManager.GetString("HDXFlashIntelligentFallback_Explanation", Culture);
                    }
                }
                public static string HDXFlashIntelligentFallback_Name {
                    get {
                        return ResourceManager.GetString("HDXFlashIntelligentFallback_Name", Culture);
                    }
                }
                public static string AllowRtpAudio_AllowedDescription {
                    get {
                        return ResourceManager.GetString("AllowRtpAudio_AllowedDescription", Culture);
                    }
                }
                public static string AllowRtpAudio_Explanation {
                    get {
                        return ResourceManager.GetString("AllowRtpAudio_Explanation", Culture);
                    }
                }
                public static string AllowRtpAudio_Name {
                    get {
                        return ResourceManager.GetString("AllowRtpAudio_Name", Culture);
                    }
                }
                public static string AllowRtpAudio_ProhibitedDescription {
                    get {
                        return ResourceManager.GetString("AllowRtpAudio_ProhibitedDescription", Culture);
                    }
                }
                public static string AllowMultimediaOptimization_AllowedDescription {
                    get {
                        return ResourceManager.GetString("AllowMultimediaOptimization_AllowedDescription", Culture);
                    }
                }
                public static string AllowMultimediaOptimization_Explanation {
                    get {
                        return ResourceManager.GetString("AllowMultimediaOptimization_Explanation", Culture);
                    }
                }
                public static string AllowMultimediaOptimization_Name {
                    get {
                        return ResourceManager.GetString("AllowMultimediaOptimization_Name", Culture);
                    }
                }
                public static string AllowMultimediaOptimization_ProhibitedDescription {
                    get {
                        return ResourceManager.GetString("AllowMultimediaOptimization_ProhibitedDescription", Culture);
                    }
                }
                public static string UseGPUForMultimediaOptimization_AllowedDescription {
                    get {
                        return ResourceManager.GetString("UseGPUForMultimediaOptimization_AllowedDescription", Culture);
                    }
                }
                public static string UseGPUForMultimediaOptimization_Explanation {
                    get {
                        return ResourceManager.GetString("UseGPUForMultimediaOptimization_Explanation", Culture);
                    }
                }
                public static string UseGPUForMultimediaOptimization_Name {
                    get {
                        return ResourceManager.GetString("UseGPUForMultimediaOptimization_Name", Culture);
                    }
                }
                public static string UseGPUForMultimediaOptimization_ProhibitedDescription {
                    get {
                        return ResourceManager.GetString("UseGPUForMultimediaOptimization_ProhibitedDescription", Culture);
                    }
                }
                public static string RtpAudioPortRange_Explanation {
                    get {
                        return ResourceManager.GetString("RtpAudioPortRange_Explanation", Culture);
                    }
                }
                public static string RtpAudioPortRange_Name {
                    get {
                        return ResourceManager.GetString("RtpAudioPortRange_Name", Culture);
                    }
                }
                public static string UDPAudioOnServer_Explanation {
                    get {
                        return ResourceManager.GetString("UDPAudioOnServer_Explanation", Culture);
                    }
                }
                public static string UDPAudioOnServer_Name {
                    get {
                        return ResourceManager.GetString("UDPAudioOnServer_Name", Culture);
                    }
                }
                public static string UDPAudioOnServer_AllowedDescription {
                    get {
                        return ResourceManager.GetString("UDPAudioOnServer_AllowedDescription", Culture);
                    }
                }
                public static string UDPAudioOnServer_ProhibitedDescription {
                    get {
                        return ResourceManager.GetString("UDPAudioOnServer_ProhibitedDescription", Culture);
                    }
                }
                public static string EnableAdaptiveAudio_Name {
                    get {
                        return ResourceManager.GetString("EnableAdaptiveAudio_Name", Culture);
                    }
                }
                public static string EnableAdaptiveAudio_Explanation {
                    get {
                        return ResourceManager.GetString("EnableAdaptiveAudio_Explanation", Culture);
                    }
                }
                public static string EnableAdaptiveAudio_AllowedDescription {
                    get {
                        return ResourceManager.GetString("EnableAdaptiveAudio_AllowedDescription", Culture);
                    }
                }
                public static string EnableAdaptiveAudio_ProhibitedDescription {
                    get {
                        return ResourceManager.GetString("EnableAdaptiveAudio_ProhibitedDescription", Culture);
                    }
                }
                public static string LossTolerantAudio_Name {
                    get {
                        return ResourceManager.GetString("LossTolerantAudio_Name", Culture);
                    }
                }
                public static string LossTolerantAudio_Explanation {
                    get {
                        return ResourceManager.GetString("LossTolerantAudio_Explanation", Culture);
                    }
                }
                public static string LossTolerantAudio_AllowedDescription {
                    get {
                        return ResourceManager.GetString("LossTolerantAudio_AllowedDescription", Culture);
                    }
                }
                public static string LossTolerantAudio_ProhibitedDescription {
                    get {
                        return ResourceManager.GetString("LossTolerantAudio_ProhibitedDescription", Culture);
                    }
                }
                public static string EnableAudioPlugNPlay_AllowedDescription {
                    get {
                        return ResourceManager.GetString("EnableAudioPlugNPlay_AllowedDescription", Culture);
                    }
                }
                public static string EnableAudioPlugNPlay_Explanation {
                    get {
                        return ResourceManager.GetString("EnableAudioPlugNPlay_Explanation", Culture);
                    }
                }
                public static string EnableAudioPlugNPlay_Name {
                    get {
                        return ResourceManager.GetString("EnableAudioPlugNPlay_Name", Culture);
                    }
                }
                public static string EnableAudioPlugNPlay_ProhibitedDescription {
                    get {
                        return ResourceManager.GetString("EnableAudioPlugNPlay_ProhibitedDescription", Culture);
                    }
                }
                public static string RtpAudioPortRange_ValidationMessage {
                    get {
                        return ResourceManager.GetString("RtpAudioPortRange_ValidationMessage", Culture);
                    }
                }
                public static string Category_AdobeFlashDelivery {
                    get {
                        return ResourceManager.GetString("Category_AdobeFlashDelivery", Culture);
                    }
                }
                public static string HDXFlashDefaultBehavior_AllowedDescription {
                    get {
                        return ResourceManager.GetString("HDXFlashDefaultBehavior_AllowedDescription", Culture);
                    }
                }
                public static string HDXFlashDefaultBehavior_ProhibitedDescription {
                    get {
                        return ResourceManager.GetString("HDXFlashDefaultBehavior_ProhibitedDescription", Culture);
                    }
                }
                public static string EnableCSF_Name {
                    get {
                        return ResourceManager.GetString("EnableCSF_Name", Culture);
                    }
                }
                public static string EnableCSF_ProhibitedDescription {
                    get {
                        return ResourceManager.GetString("EnableCSF_ProhibitedDescription", Culture);
                    }
                }
                public static string EnableCSF_AllowedDescription {
                    get {
                        return ResourceManager.GetString("EnableCSF_AllowedDescription", Culture);
                    }
                }
                public static string EnableCSF_Explanation {
                    get {
                        return ResourceManager.GetString("EnableCSF_Explanation", Culture);
                    }
                }
                public static string BadUrlFormat {
                    get {
                        return ResourceManager.GetString("BadUrlFormat", Culture);
                    }
                }
                public static string HTML5VideoRedirection_Name {
                    get {
                        return ResourceManager.GetString("HTML5VideoRedirection_Name", Culture);
                    }
                }
                public static string HTML5VideoRedirection_ProhibitedDescription {
                    get {
                        return ResourceManager.GetString("HTML5VideoRedirection_ProhibitedDescription", Culture);
                    }
                }
                public static string HTML5VideoRedirection_AllowedDescription {
                    get {
                        return ResourceManager.GetString("HTML5VideoRedirection_AllowedDescription", Culture);
                    }
                }
                public static string HTML5VideoRedirection_Explanation {
                    get {
                        return ResourceManager.GetString("HTML5VideoRedirection_Explanation", Culture);
                    }
                }
                public static string WebBrowserRedirection_AllowedDescription {
                    get {
                        return ResourceManager.GetString("WebBrowserRedirection_AllowedDescription", Culture);
                    }
                }
                public static string WebBrowserRedirection_Explanation {
                    get {
                        return ResourceManager.GetString("WebBrowserRedirection_Explanation", Culture);
                    }
                }
                public static string WebBrowserRedirection_Name {
                    get {
                        return ResourceManager.GetString("WebBrowserRedirection_Name", Culture);
                    }
                }
                public static string WebBrowserRedirection_ProhibitedDescription {
                    get {
                        return ResourceManager.GetString("WebBrowserRedirection_ProhibitedDescription", Culture);
                    }
                }
                public static string WebBrowserRedirectionProxy_Explanation {
                    get {
                        return ResourceManager.GetString("WebBrowserRedirectionProxy_Explanation", Culture);
                    }
                }
                public static string WebBrowserRedirectionProxy_Name {
                    get {
                        return ResourceManager.GetString("WebBrowserRedirectionProxy_Name", Culture);
                    }
                }
                public static string WebBrowserRedirectionAcl_Explanation {
                    get {
                        return ResourceManager.GetString("WebBrowserRedirectionAcl_Explanation", Culture);
                    }
                }
                public static string WebBrowserRedirectionAcl_Name {
                    get {
                        return ResourceManager.GetString("WebBrowserRedirectionAcl_Name", Culture);
                    }
                }
                public static string WebBrowserRedirectionProxy_AllowedDescription {
                    get {
                        return ResourceManager.GetString("WebBrowserRedirectionProxy_AllowedDescription", Culture);
                    }
                }
                public static string WebBrowserRedirectionProxy_ProhibitedDescription {
                    get {
                        return ResourceManager.GetString("WebBrowserRedirectionProxy_ProhibitedDescription", Culture);
                    }
                }
                public static string WebBrowserRedirectionBlacklist_Explanation {
                    get {
                        return ResourceManager.GetString("WebBrowserRedirectionBlacklist_Explanation", Culture);
                    }
                }
                public static string WebBrowserRedirectionBlacklist_Name {
                    get {
                        return ResourceManager.GetString("WebBrowserRedirectionBlacklist_Name", Culture);
                    }
                }
                public static string WebBrowserRedirectionAuthenticationSites_Explanation {
                    get {
                        return ResourceManager.GetString("WebBrowserRedirectionAuthenticationSites_Explanation", Culture);
                    }
                }
                public static string WebBrowserRedirectionAuthenticationSites_Name {
                    get {
                        return ResourceManager.GetString("WebBrowserRedirectionAuthenticationSites_Name", Culture);
                    }
                }
                public static string MSTeamsRedirection_Explanation {
                    get {
                        return ResourceManager.GetString("MSTeamsRedirection_Explanation", Culture);
                    }
                }
                public static string MSTeamsRedirection_Name {
                    get {
                        return ResourceManager.GetString("MSTeamsRedirection_Name", Culture);
                    }
                }
            public static string NoWhitespaceInFlashUrlPattern {
                get {
                    return ResourceManager.GetString("NoWhitespaceInFlashUrlPattern", Culture);
                }
            }
            public static string InvalidFlashRenderAction {
                get {
                    return ResourceManager.GetString("InvalidFlashRenderAction", Culture);
                }
            }
            public static string InvalidFlashUrlEntry {
                get {
                    return ResourceManager.GetString("InvalidFlashUrlEntry", Culture);
                }
            }
            public static string NoWhitespaceInFlashUrlInstance {
                get {
                    return ResourceManager.GetString("NoWhitespaceInFlashUrlInstance", Culture);
                }
            }
                public static string WebBrowserRedirectionProxyAuth_AllowedDescription {
                    get {
                        return ResourceManager.GetString("WebBrowserRedirectionProxyAuth_AllowedDescription", Culture);
                    }
                }
                public static string WebBrowserRedirectionProxyAuth_Explanation {
                    get {
                        return ResourceManager.GetString("WebBrowserRedirectionProxyAuth_Explanation", Culture);
                    }
                }
                public static string WebBrowserRedirectionProxyAuth_Name {
                    get {
                        return ResourceManager.GetString("WebBrowserRedirectionProxyAuth_Name", Culture);
                    }
                }
                public static string WebBrowserRedirectionProxyAuth_ProhibitedDescription {
                    get {
                        return ResourceManager.GetString("WebBrowserRedirectionProxyAuth_ProhibitedDescription", Culture);
                    }
                }
                public static string WebBrowserRedirectionIwaSupport_AllowedDescription {
                    get {
                        return ResourceManager.GetString("WebBrowserRedirectionIwaSupport_AllowedDescription", Culture);
                    }
                }
                public static string WebBrowserRedirectionIwaSupport_Explanation {
                    get {
                        return ResourceManager.GetString("WebBrowserRedirectionIwaSupport_Explanation", Culture);
                    }
                }
                public static string WebBrowserRedirectionIwaSupport_Name {
                    get {
                        return ResourceManager.GetString("WebBrowserRedirectionIwaSupport_Name", Culture);
                    }
                }
                public static string WebBrowserRedirectionIwaSupport_ProhibitedDescription {
                    get {
                        return ResourceManager.GetString("WebBrowserRedirectionIwaSupport_ProhibitedDescription", Culture);
                    }
                }
                public static string WebBrowserRedirectionProxy_ValidationMessage {
                    get {
                        return ResourceManager.GetString("WebBrowserRedirectionProxy_ValidationMessage", Culture);
                    }
                }
            }
    }
}
