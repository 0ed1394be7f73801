namespace Obrotro.GroupPolicy.Document.Resources {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Obrotro.DevTools.ResXFileCodeGenerator.ResXFileCodeGeneratorExInternalStatic", "6.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal sealed class Messages {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        static Messages() {
            resourceMan = new global::System.Resources.ResourceManager("Obrotro.GroupPolicy.Document.Resources.Messages", typeof(Messages).Assembly);
        }
        
        private Messages() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                return resourceMan;
            }
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        public static string ClientPrinters_Description {
            get {
                return RawResources.ClientPrinters_Description;
            }
        }
        
        public static string ClientPrinters_Name {
            get {
                return RawResources.ClientPrinters_Name;
            }
        }
        
        public static string ErrorFilterDataIsEmpty {
            get {
                return RawResources.ErrorFilterDataIsEmpty;
            }
        }
        
        public static string ErrorFilterTypeEmpty {
            get {
                return RawResources.ErrorFilterTypeEmpty;
            }
        }
        
        public static string ErrorFilterValueEmpty {
            get {
                return RawResources.ErrorFilterValueEmpty;
            }
        }
        
        public static string ErrorInvalidFilterType(string t) {
            return string.Format(Culture, RawResources.ErrorInvalidFilterType, t);
        }
        
        public static string ErrorLongClientName(string t) {
            return string.Format(Culture, RawResources.ErrorLongClientName, t);
        }
        
        public static string ErrorNotAccessControl(string t, string ct, string wi, string wo, string co, string gw) {
            return string.Format(Culture, RawResources.ErrorNotAccessControl, t, ct, wi, wo, co, gw);
        }
        
        public static string ErrorNotDesktopKind(string t, string v) {
            return string.Format(Culture, RawResources.ErrorNotDesktopKind, t, v);
        }
        
        public static string ErrorNotIpAddressRange(string t) {
            return string.Format(Culture, RawResources.ErrorNotIpAddressRange, t);
        }
        
        public static string ErrorNotKnownSetting(string t) {
            return string.Format(Culture, RawResources.ErrorNotKnownSetting, t);
        }
        
        public static string ErrorNotOrgUnitName(string t) {
            return string.Format(Culture, RawResources.ErrorNotOrgUnitName, t);
        }
        
        public static string ErrorNotServerUuidPair(string t, string s, string u) {
            return string.Format(Culture, RawResources.ErrorNotServerUuidPair, t, s, u);
        }
        
        public static string ErrorNotSidString(string t) {
            return string.Format(Culture, RawResources.ErrorNotSidString, t);
        }
        
        public static string ErrorNotUserOrGroup(string t) {
            return string.Format(Culture, RawResources.ErrorNotUserOrGroup, t);
        }
        
        public static string ErrorSubnetMaskTooBig {
            get {
                return RawResources.ErrorSubnetMaskTooBig;
            }
        }
        
        public static string HighDefUserExperience_Description {
            get {
                return RawResources.HighDefUserExperience_Description;
            }
        }
        
        public static string HighDefUserExperience_Name {
            get {
                return RawResources.HighDefUserExperience_Name;
            }
        }
        
        public static string HighServerScalability_Description {
            get {
                return RawResources.HighServerScalability_Description;
            }
        }
        
        public static string HighServerScalability_Name {
            get {
                return RawResources.HighServerScalability_Name;
            }
        }
        
        public static string OptimizedForWan_Description {
            get {
                return RawResources.OptimizedForWan_Description;
            }
        }
        
        public static string OptimizedForWan_Name {
            get {
                return RawResources.OptimizedForWan_Name;
            }
        }
        
        public static string SecurityAndControl_Description {
            get {
                return RawResources.SecurityAndControl_Description;
            }
        }
        
        public static string SecurityAndControl_Name {
            get {
                return RawResources.SecurityAndControl_Name;
            }
        }
        
        public static string UniversalPrinting_Description {
            get {
                return RawResources.UniversalPrinting_Description;
            }
        }
        
        public static string UniversalPrinting_Name {
            get {
                return RawResources.UniversalPrinting_Name;
            }
        }
        
        public static string UniversalPrintServer_Description {
            get {
                return RawResources.UniversalPrintServer_Description;
            }
        }
        
        public static string UniversalPrintServer_Name {
            get {
                return RawResources.UniversalPrintServer_Name;
            }
        }
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Obrotro.DevTools.ResXFileCodeGenerator.ResXFileCodeGeneratorExInternalStatic", "6.0.0.0")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public sealed class RawResources {
            
            private RawResources() {
            }
            
            public static string ClientPrinters_Description {
                get {
                    return Messages.ResourceManager.GetString("ClientPrinters_Description", Messages.Culture);
                }
            }
            
            public static string ClientPrinters_Name {
                get {
                    return Messages.ResourceManager.GetString("ClientPrinters_Name", Messages.Culture);
                }
            }
            
            public static string ErrorFilterDataIsEmpty {
                get {
                    return Messages.ResourceManager.GetString("ErrorFilterDataIsEmpty", Messages.Culture);
                }
            }
            
            public static string ErrorFilterTypeEmpty {
                get {
                    return Messages.ResourceManager.GetString("ErrorFilterTypeEmpty", Messages.Culture);
                }
            }
            
            public static string ErrorFilterValueEmpty {
                get {
                    return Messages.ResourceManager.GetString("ErrorFilterValueEmpty", Messages.Culture);
                }
            }
            
            public static string ErrorInvalidFilterType {
                get {
                    return Messages.ResourceManager.GetString("ErrorInvalidFilterType", Messages.Culture);
                }
            }
            
            public static string ErrorLongClientName {
                get {
                    return Messages.ResourceManager.GetString("ErrorLongClientName", Messages.Culture);
                }
            }
            
            public static string ErrorNotAccessControl {
                get {
                    return Messages.ResourceManager.GetString("ErrorNotAccessControl", Messages.Culture);
                }
            }
            
            public static string ErrorNotDesktopKind {
                get {
                    return Messages.ResourceManager.GetString("ErrorNotDesktopKind", Messages.Culture);
                }
            }
            
            public static string ErrorNotIpAddressRange {
                get {
                    return Messages.ResourceManager.GetString("ErrorNotIpAddressRange", Messages.Culture);
                }
            }
            
            public static string ErrorNotKnownSetting {
                get {
                    return Messages.ResourceManager.GetString("ErrorNotKnownSetting", Messages.Culture);
                }
            }
            
            public static string ErrorNotOrgUnitName {
                get {
                    return Messages.ResourceManager.GetString("ErrorNotOrgUnitName", Messages.Culture);
                }
            }
            
            public static string ErrorNotServerUuidPair {
                get {
                    return Messages.ResourceManager.GetString("ErrorNotServerUuidPair", Messages.Culture);
                }
            }
            
            public static string ErrorNotSidString {
                get {
                    return Messages.ResourceManager.GetString("ErrorNotSidString", Messages.Culture);
                }
            }
            
            public static string ErrorNotUserOrGroup {
                get {
                    return Messages.ResourceManager.GetString("ErrorNotUserOrGroup", Messages.Culture);
                }
            }
            
            public static string ErrorSubnetMaskTooBig {
                get {
                    return Messages.ResourceManager.GetString("ErrorSubnetMaskTooBig", Messages.Culture);
                }
            }
            
            public static string HighDefUserExperience_Description {
                get {
                    return Messages.ResourceManager.GetString("HighDefUserExperience_Description", Messages.Culture);
                }
            }
            
            public static string HighDefUserExperience_Name {
                get {
                    return Messages.ResourceManager.GetString("HighDefUserExperience_Name", Messages.Culture);
                }
            }
            
            public static string HighServerScalability_Description {
                get {
                    return Messages.ResourceManager.GetString("HighServerScalability_Description", Messages.Culture);
                }
            }
            
            public static string HighServerScalability_Name {
                get {
                    return Messages.ResourceManager.GetString("HighServerScalability_Name", Messages.Culture);
                }
            }
            
            public static string OptimizedForWan_Description {
                get {
                    return Messages.ResourceManager.GetString("OptimizedForWan_Description", Messages.Culture);
                }
            }
            
            public static string OptimizedForWan_Name {
                get {
                    return Messages.ResourceManager.GetString("OptimizedForWan_Name", Messages.Culture);
                }
            }
            
            public static string SecurityAndControl_Description {
                get {
                    return Messages.ResourceManager.GetString("SecurityAndControl_Description", Messages.Culture);
                }
            }
            
            public static string SecurityAndControl_Name {
                get {
                    return Messages.ResourceManager.GetString("SecurityAndControl_Name", Messages.Culture);
                }
            }
            
            public static string UniversalPrinting_Description {
                get {
                    return Messages.ResourceManager.GetString("UniversalPrinting_Description", Messages.Culture);
                }
            }
            
            public static string UniversalPrinting_Name {
                get {
                    return Messages.ResourceManager.GetString("UniversalPrinting_Name", Messages.Culture);
                }
            }
            
            public static string UniversalPrintServer_Description {
                get {
                    return Messages.ResourceManager.GetString("UniversalPrintServer_Description", Messages.Culture);
                }
            }
            
            public static string UniversalPrintServer_Name {
                get {
                    return Messages.ResourceManager.GetString("UniversalPrintServer_Name", Messages.Culture);
                }
            }
        }
    }
}
