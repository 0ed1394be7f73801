namespace Obrotro.GroupPolicy.GpfxObjects.Resources {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Obrotro.DevTools.ResXFileCodeGenerator.ResXFileCodeGeneratorExInternalStatic" +
        "", "3.6.2.3")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal sealed class SccmConnector {
        static System.Resources.ResourceManager _resourceManager;
        static System.Globalization.CultureInfo _culture;

        static SccmConnector() {
                    _resourceManager = new System.Resources.ResourceManager("Obrotro.GroupPolicy.GpfxObjects.Resources.SccmConnector", typeof(SccmConnector).Assembly);
        }

        private SccmConnector() {
        }

        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static System.Resources.ResourceManager ResourceManager {
            get {
                return _resourceManager;
            }
        }

        /// <summary>
        ///   Overrides the current thread's CurrentUICulture property for all
        ///   resource lookups using this strongly typed resource class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static System.Globalization.CultureInfo Culture {
            get {
                return _culture;
            }
            set {
                _culture = value;
            }
        }

        public static string Category_ConfigMgr {
            get {
                return RawResources.Category_ConfigMgr;
            }
        }

        public static string AgentTaskInterval_Name {
            get {
                return RawResources.AgentTaskInterval_Name;
            }
        }

        public static string AgentTaskInterval_Value {
            get {
                return RawResources.AgentTaskInterval_Value;
            }
        }

        public static string AgentTaskInterval_Explanation {
            get {
                return RawResources.AgentTaskInterval_Explanation;
            }
        }

        public static string AgentTaskIntervalInvalid_ValidationMessage {
            get {
                return RawResources.AgentTaskIntervalInvalid_ValidationMessage;
            }
        }

        public static string AdvanceWarningPeriod_Name {
            get {
                return RawResources.AdvanceWarningPeriod_Name;
            }
        }

        public static string AdvanceWarningPeriod_Value {
            get {
                return RawResources.AdvanceWarningPeriod_Value;
            }
        }

        public static string AdvanceWarningPeriod_Explanation {
            get {
                return RawResources.AdvanceWarningPeriod_Explanation;
            }
        }

        public static string AdvanceWarningPeriodInvalid_ValidationMessage {
            get {
                return RawResources.AdvanceWarningPeriodInvalid_ValidationMessage;
            }
        }

        public static string AdvanceWarningFrequency_Name {
            get {
                return RawResources.AdvanceWarningFrequency_Name;
            }
        }

        public static string AdvanceWarningFrequency_Value {
            get {
                return RawResources.AdvanceWarningFrequency_Value;
            }
        }

        public static string AdvanceWarningFrequency_Explanation {
            get {
                return RawResources.AdvanceWarningFrequency_Explanation;
            }
        }

        public static string AdvanceWarningFrequencyInvalid_ValidationMessage {
            get {
                return RawResources.AdvanceWarningFrequencyInvalid_ValidationMessage;
            }
        }

        public static string AdvanceWarningMessageTitle_Name {
            get {
                return RawResources.AdvanceWarningMessageTitle_Name;
            }
        }

        public static string AdvanceWarningMessageTitle_Value {
            get {
                return RawResources.AdvanceWarningMessageTitle_Value;
            }
        }

        public static string AdvanceWarningMessageTitle_Explanation {
            get {
                return RawResources.AdvanceWarningMessageTitle_Explanation;
            }
        }

        public static string AdvanceWarningMessageTitleInvalid_ValidationMessage {
            get {
                return RawResources.AdvanceWarningMessageTitleInvalid_ValidationMessage;
            }
        }

        public static string AdvanceWarningMessageBody_Name {
            get {
                return RawResources.AdvanceWarningMessageBody_Name;
            }
        }

        public static string AdvanceWarningMessageBody_Value {
            get {
                return RawResources.AdvanceWarningMessageBody_Value;
            }
        }

        public static string AdvanceWarningMessageBody_Explanation {
            get {
                return RawResources.AdvanceWarningMessageBody_Explanation;
            }
        }

        public static string AdvanceWarningMessageBodyInvalid_ValidationMessage {
            get {
                return RawResources.AdvanceWarningMessageBodyInvalid_ValidationMessage;
            }
        }

        public static string ForceLogoffGracePeriod_Name {
            get {
                return RawResources.ForceLogoffGracePeriod_Name;
            }
        }

        public static string ForceLogoffGracePeriod_Value {
            get {
                return RawResources.ForceLogoffGracePeriod_Value;
            }
        }

        public static string ForceLogoffGracePeriod_Explanation {
            get {
                return RawResources.ForceLogoffGracePeriod_Explanation;
            }
        }

        public static string ForceLogoffGracePeriodInvalid_ValidationMessage {
            get {
                return RawResources.ForceLogoffGracePeriodInvalid_ValidationMessage;
            }
        }

        public static string ForceLogoffMessageTitle_Name {
            get {
                return RawResources.ForceLogoffMessageTitle_Name;
            }
        }

        public static string ForceLogoffMessageTitle_Value {
            get {
                return RawResources.ForceLogoffMessageTitle_Value;
            }
        }

        public static string ForceLogoffMessageTitle_Explanation {
            get {
                return RawResources.ForceLogoffMessageTitle_Explanation;
            }
        }

        public static string ForceLogoffMessageTitleInvalid_ValidationMessage {
            get {
                return RawResources.ForceLogoffMessageTitleInvalid_ValidationMessage;
            }
        }

        public static string ForceLogoffMessageBody_Name {
            get {
                return RawResources.ForceLogoffMessageBody_Name;
            }
        }

        public static string ForceLogoffMessageBody_Value {
            get {
                return RawResources.ForceLogoffMessageBody_Value;
            }
        }

        public static string ForceLogoffMessageBody_Explanation {
            get {
                return RawResources.ForceLogoffMessageBody_Explanation;
            }
        }

        public static string ForceLogoffMessageBodyInvalid_ValidationMessage {
            get {
                return RawResources.ForceLogoffMessageBodyInvalid_ValidationMessage;
            }
        }

        public static string FinalForceLogoffMessageTitle_Name {
            get {
                return RawResources.FinalForceLogoffMessageTitle_Name;
            }
        }

        public static string FinalForceLogoffMessageTitle_Value {
            get {
                return RawResources.FinalForceLogoffMessageTitle_Value;
            }
        }

        public static string FinalForceLogoffMessageTitle_Explanation {
            get {
                return RawResources.FinalForceLogoffMessageTitle_Explanation;
            }
        }

        public static string FinalForceLogoffMessageTitleInvalid_ValidationMessage {
            get {
                return RawResources.FinalForceLogoffMessageTitleInvalid_ValidationMessage;
            }
        }

        public static string FinalForceLogoffMessageBody_Name {
            get {
                return RawResources.FinalForceLogoffMessageBody_Name;
            }
        }

        public static string FinalForceLogoffMessageBody_Value {
            get {
                return RawResources.FinalForceLogoffMessageBody_Value;
            }
        }

        public static string FinalForceLogoffMessageBody_Explanation {
            get {
                return RawResources.FinalForceLogoffMessageBody_Explanation;
            }
        }

        public static string FinalForceLogoffMessageBodyInvalid_ValidationMessage {
            get {
                return RawResources.FinalForceLogoffMessageBodyInvalid_ValidationMessage;
            }
        }

        public static string RebootMessageBody_Name {
            get {
                return RawResources.RebootMessageBody_Name;
            }
        }

        public static string RebootMessageBody_Value {
            get {
                return RawResources.RebootMessageBody_Value;
            }
        }

        public static string RebootMessageBody_Explanation {
            get {
                return RawResources.RebootMessageBody_Explanation;
            }
        }

        public static string RebootMessageBodyInvalid_ValidationMessage {
            get {
                return RawResources.RebootMessageBodyInvalid_ValidationMessage;
            }
        }

        public static string ImageProviderIntegrationEnabled_Name {
            get {
                return RawResources.ImageProviderIntegrationEnabled_Name;
            }
        }

        public static string ImageProviderIntegrationEnabled_Explanation {
            get {
                return RawResources.ImageProviderIntegrationEnabled_Explanation;
            }
        }

        public static string ImageProviderIntegrationEnabled_AllowedDescription {
            get {
                return RawResources.ImageProviderIntegrationEnabled_AllowedDescription;
            }
        }

        public static string ImageProviderIntegrationEnabled_ProhibitedDescription {
            get {
                return RawResources.ImageProviderIntegrationEnabled_ProhibitedDescription;
            }
        }

        public static string PvsImageUpdateDeadlinePeriod_Name {
            get {
                return RawResources.PvsImageUpdateDeadlinePeriod_Name;
            }
        }

        public static string PvsImageUpdateDeadlinePeriod_Value {
            get {
                return RawResources.PvsImageUpdateDeadlinePeriod_Value;
            }
        }

        public static string PvsImageUpdateDeadlinePeriod_Explanation {
            get {
                return RawResources.PvsImageUpdateDeadlinePeriod_Explanation;
            }
        }

        public static string PvsImageUpdateDeadlinePeriodInvalid_ValidationMessage {
            get {
                return RawResources.PvsImageUpdateDeadlinePeriodInvalid_ValidationMessage;
            }
        }

        public static string AdvanceWarningMessageBody_Default {
            get {
                return RawResources.AdvanceWarningMessageBody_Default;
            }
        }

        public static string AdvanceWarningMessageTitle_Default {
            get {
                return RawResources.AdvanceWarningMessageTitle_Default;
            }
        }

        public static string FinalForceLogoffMessageBody_Default {
            get {
                return RawResources.FinalForceLogoffMessageBody_Default;
            }
        }

        public static string FinalForceLogoffMessageTitle_Default {
            get {
                return RawResources.FinalForceLogoffMessageTitle_Default;
            }
        }

        public static string ForceLogoffMessageBody_Default {
            get {
                return RawResources.ForceLogoffMessageBody_Default;
            }
        }

        public static string ForceLogoffMessageTitle_Default {
            get {
                return RawResources.ForceLogoffMessageTitle_Default;
            }
        }

        public static string RebootMessageBody_Default {
            get {
                return RawResources.RebootMessageBody_Default;
            }
        }

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Obrotro.DevTools.ResXFileCodeGenerator.ResXFileCodeGeneratorExInternalStatic" +
            "", "3.6.2.3")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public sealed class RawResources {

            private RawResources() {
            }

            public static string Category_ConfigMgr {
                get {
                    return SccmConnector.ResourceManager.GetString("Category_ConfigMgr", SccmConnector.Culture);
                }
            }

            public static string AgentTaskInterval_Name {
                get {
                    return SccmConnector.ResourceManager.GetString("AgentTaskInterval_Name", SccmConnector.Culture);
                }
            }

            public static string AgentTaskInterval_Value {
                get {
                    return SccmConnector.ResourceManager.GetString("AgentTaskInterval_Value", SccmConnector.Culture);
                }
            }

            public static string AgentTaskInterval_Explanation {
                get {
                    return SccmConnector.ResourceManager.GetString("AgentTaskInterval_Explanation", SccmConnector.Culture);
                }
            }

            public static string AgentTaskIntervalInvalid_ValidationMessage {
                get {
                    return SccmConnector.ResourceManager.GetString("AgentTaskIntervalInvalid_ValidationMessage", SccmConnector.Culture);
                }
            }

            public static string AdvanceWarningPeriod_Name {
                get {
                    return SccmConnector.ResourceManager.GetString("AdvanceWarningPeriod_Name", SccmConnector.Culture);
                }
            }

            public static string AdvanceWarningPeriod_Value {
                get {
                    return SccmConnector.ResourceManager.GetString("AdvanceWarningPeriod_Value", SccmConnector.Culture);
                }
            }

            public static string AdvanceWarningPeriod_Explanation {
                get {
                    return SccmConnector.ResourceManager.GetString("AdvanceWarningPeriod_Explanation", SccmConnector.Culture);
                }
            }

            public static string AdvanceWarningPeriodInvalid_ValidationMessage {
                get {
                    return SccmConnector.ResourceManager.GetString("AdvanceWarningPeriodInvalid_ValidationMessage", SccmConnector.Culture);
                }
            }

            public static string AdvanceWarningFrequency_Name {
                get {
                    return SccmConnector.ResourceManager.GetString("AdvanceWarningFrequency_Name", SccmConnector.Culture);
                }
            }

            public static string AdvanceWarningFrequency_Value {
                get {
                    return SccmConnector.ResourceManager.GetString("AdvanceWarningFrequency_Value", SccmConnector.Culture);
                }
            }

            public static string AdvanceWarningFrequency_Explanation {
                get {
                    return SccmConnector.ResourceManager.GetString("AdvanceWarningFrequency_Explanation", SccmConnector.Culture);
                }
            }

            public static string AdvanceWarningFrequencyInvalid_ValidationMessage {
                get {
                    return SccmConnector.ResourceManager.GetString("AdvanceWarningFrequencyInvalid_ValidationMessage", SccmConnector.Culture);
                }
            }

            public static string AdvanceWarningMessageTitle_Name {
                get {
                    return SccmConnector.ResourceManager.GetString("AdvanceWarningMessageTitle_Name", SccmConnector.Culture);
                }
            }

            public static string AdvanceWarningMessageTitle_Value {
                get {
                    return SccmConnector.ResourceManager.GetString("AdvanceWarningMessageTitle_Value", SccmConnector.Culture);
                }
            }

            public static string AdvanceWarningMessageTitle_Explanation {
                get {
                    return SccmConnector.ResourceManager.GetString("AdvanceWarningMessageTitle_Explanation", SccmConnector.Culture);
                }
            }

            public static string AdvanceWarningMessageTitleInvalid_ValidationMessage {
                get {
                    return SccmConnector.ResourceManager.GetString("AdvanceWarningMessageTitleInvalid_ValidationMessage", SccmConnector.Culture);
                }
            }

            public static string AdvanceWarningMessageBody_Name {
                get {
                    return SccmConnector.ResourceManager.GetString("AdvanceWarningMessageBody_Name", SccmConnector.Culture);
                }
            }

            public static string AdvanceWarningMessageBody_Value {
                get {
                    return SccmConnector.ResourceManager.GetString("AdvanceWarningMessageBody_Value", SccmConnector.Culture);
                }
            }

            public static string AdvanceWarningMessageBody_Explanation {
                get {
                    return SccmConnector.ResourceManager.GetString("AdvanceWarningMessageBody_Explanation", SccmConnector.Culture);
                }
            }

            public static string AdvanceWarningMessageBodyInvalid_ValidationMessage {
                get {
                    return SccmConnector.ResourceManager.GetString("AdvanceWarningMessageBodyInvalid_ValidationMessage", SccmConnector.Culture);
                }
            }

            public static string ForceLogoffGracePeriod_Name {
                get {
                    return SccmConnector.ResourceManager.GetString("ForceLogoffGracePeriod_Name", SccmConnector.Culture);
                }
            }

            public static string ForceLogoffGracePeriod_Value {
                get {
                    return SccmConnector.ResourceManager.GetString("ForceLogoffGracePeriod_Value", SccmConnector.Culture);
                }
            }

            public static string ForceLogoffGracePeriod_Explanation {
                get {
                    return SccmConnector.ResourceManager.GetString("ForceLogoffGracePeriod_Explanation", SccmConnector.Culture);
                }
            }

            public static string ForceLogoffGracePeriodInvalid_ValidationMessage {
                get {
                    return SccmConnector.ResourceManager.GetString("ForceLogoffGracePeriodInvalid_ValidationMessage", SccmConnector.Culture);
                }
            }

            public static string ForceLogoffMessageTitle_Name {
                get {
                    return SccmConnector.ResourceManager.GetString("ForceLogoffMessageTitle_Name", SccmConnector.Culture);
                }
            }

            public static string ForceLogoffMessageTitle_Value {
                get {
                    return SccmConnector.ResourceManager.GetString("ForceLogoffMessageTitle_Value", SccmConnector.Culture);
                }
            }

            public static string ForceLogoffMessageTitle_Explanation {
                get {
                    return SccmConnector.ResourceManager.GetString("ForceLogoffMessageTitle_Explanation", SccmConnector.Culture);
                }
            }

            public static string ForceLogoffMessageTitleInvalid_ValidationMessage {
                get {
                    return SccmConnector.ResourceManager.GetString("ForceLogoffMessageTitleInvalid_ValidationMessage", SccmConnector.Culture);
                }
            }

            public static string ForceLogoffMessageBody_Name {
                get {
                    return SccmConnector.ResourceManager.GetString("ForceLogoffMessageBody_Name", SccmConnector.Culture);
                }
            }

            public static string ForceLogoffMessageBody_Value {
                get {
                    return SccmConnector.ResourceManager.GetString("ForceLogoffMessageBody_Value", SccmConnector.Culture);
                }
            }

            public static string ForceLogoffMessageBody_Explanation {
                get {
                    return SccmConnector.ResourceManager.GetString("ForceLogoffMessageBody_Explanation", SccmConnector.Culture);
                }
            }

            public static string ForceLogoffMessageBodyInvalid_ValidationMessage {
                get {
                    return SccmConnector.ResourceManager.GetString("ForceLogoffMessageBodyInvalid_ValidationMessage", SccmConnector.Culture);
                }
            }

            public static string FinalForceLogoffMessageTitle_Name {
                get {
                    return SccmConnector.ResourceManager.GetString("FinalForceLogoffMessageTitle_Name", SccmConnector.Culture);
                }
            }

            public static string FinalForceLogoffMessageTitle_Value {
                get {
                    return SccmConnector.ResourceManager.GetString("FinalForceLogoffMessageTitle_Value", SccmConnector.Culture);
                }
            }

            public static string FinalForceLogoffMessageTitle_Explanation {
                get {
                    return SccmConnector.ResourceManager.GetString("FinalForceLogoffMessageTitle_Explanation", SccmConnector.Culture);
                }
            }

            public static string FinalForceLogoffMessageTitleInvalid_ValidationMessage {
                get {
                    return SccmConnector.ResourceManager.GetString("FinalForceLogoffMessageTitleInvalid_ValidationMessage", SccmConnector.Culture);
                }
            }

            public static string FinalForceLogoffMessageBody_Name {
                get {
                    return SccmConnector.ResourceManager.GetString("FinalForceLogoffMessageBody_Name", SccmConnector.Culture);
                }
            }

            public static string FinalForceLogoffMessageBody_Value {
                get {
                    return SccmConnector.ResourceManager.GetString("FinalForceLogoffMessageBody_Value", SccmConnector.Culture);
                }
            }

            public static string FinalForceLogoffMessageBody_Explanation {
                get {
                    return SccmConnector.ResourceManager.GetString("FinalForceLogoffMessageBody_Explanation", SccmConnector.Culture);
                }
            }

            public static string FinalForceLogoffMessageBodyInvalid_ValidationMessage {
                get {
                    return SccmConnector.ResourceManager.GetString("FinalForceLogoffMessageBodyInvalid_ValidationMessage", SccmConnector.Culture);
                }
            }

            public static string RebootMessageBody_Name {
                get {
                    return SccmConnector.ResourceManager.GetString("RebootMessageBody_Name", SccmConnector.Culture);
                }
            }

            public static string RebootMessageBody_Value {
                get {
                    return SccmConnector.ResourceManager.GetString("RebootMessageBody_Value", SccmConnector.Culture);
                }
            }

            public static string RebootMessageBody_Explanation {
                get {
                    return SccmConnector.ResourceManager.GetString("RebootMessageBody_Explanation", SccmConnector.Culture);
                }
            }

            public static string RebootMessageBodyInvalid_ValidationMessage {
                get {
                    return SccmConnector.ResourceManager.GetString("RebootMessageBodyInvalid_ValidationMessage", SccmConnector.Culture);
                }
            }

            public static string ImageProviderIntegrationEnabled_Name {
                get {
                    return SccmConnector.ResourceManager.GetString("ImageProviderIntegrationEnabled_Name", SccmConnector.Culture);
                }
            }

            public static string ImageProviderIntegrationEnabled_Explanation {
                get {
                    return SccmConnector.ResourceManager.GetString("ImageProviderIntegrationEnabled_Explanation", SccmConnector.Culture);
                }
            }

            public static string ImageProviderIntegrationEnabled_AllowedDescription {
                get {
                    return SccmConnector.ResourceManager.GetString("ImageProviderIntegrationEnabled_AllowedDescription", SccmConnector.Culture);
                }
            }

            public static string ImageProviderIntegrationEnabled_ProhibitedDescription {
                get {
                    return SccmConnector.ResourceManager.GetString("ImageProviderIntegrationEnabled_ProhibitedDescription", SccmConnector.Culture);
                }
            }

            public static string PvsImageUpdateDeadlinePeriod_Name {
                get {
                    return SccmConnector.ResourceManager.GetString("PvsImageUpdateDeadlinePeriod_Name", SccmConnector.Culture);
                }
            }

            public static string PvsImageUpdateDeadlinePeriod_Value {
                get {
                    return SccmConnector.ResourceManager.GetString("PvsImageUpdateDeadlinePeriod_Value", SccmConnector.Culture);
                }
            }

            public static string PvsImageUpdateDeadlinePeriod_Explanation {
                get {
                    return SccmConnector.ResourceManager.GetString("PvsImageUpdateDeadlinePeriod_Explanation", SccmConnector.Culture);
                }
            }

            public static string PvsImageUpdateDeadlinePeriodInvalid_ValidationMessage {
                get {
                    return SccmConnector.ResourceManager.GetString("PvsImageUpdateDeadlinePeriodInvalid_ValidationMessage", SccmConnector.Culture);
                }
            }

            public static string AdvanceWarningMessageBody_Default {
                get {
                    return SccmConnector.ResourceManager.GetString("AdvanceWarningMessageBody_Default", SccmConnector.Culture);
                }
            }

            public static string AdvanceWarningMessageTitle_Default {
                get {
                    return SccmConnector.ResourceManager.GetString("AdvanceWarningMessageTitle_Default", SccmConnector.Culture);
                }
            }

            public static string FinalForceLogoffMessageBody_Default {
                get {
                    return SccmConnector.ResourceManager.GetString("FinalForceLogoffMessageBody_Default", SccmConnector.Culture);
                }
            }

            public static string FinalForceLogoffMessageTitle_Default {
                get {
                    return SccmConnector.ResourceManager.GetString("FinalForceLogoffMessageTitle_Default", SccmConnector.Culture);
                }
            }

            public static string ForceLogoffMessageBody_Default {
                get {
                    return SccmConnector.ResourceManager.GetString("ForceLogoffMessageBody_Default", SccmConnector.Culture);
                }
            }

            public static string ForceLogoffMessageTitle_Default {
                get {
                    return SccmConnector.ResourceManager.GetString("ForceLogoffMessageTitle_Default", SccmConnector.Culture);
                }
            }

            public static string RebootMessageBody_Default {
                get {
                    return SccmConnector.ResourceManager.GetString("RebootMessageBody_Default", SccmConnector.Culture);
                }
            }
        }
    }
}
