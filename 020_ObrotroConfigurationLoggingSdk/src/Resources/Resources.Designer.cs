namespace Obrotro.ConfigurationLogging.Sdk.Resources {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Obrotro.DevTools.ResXFileCodeGenerator.ResXFileCodeGeneratorCore", "3.3.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal sealed partial class Resources {
        
        private static global::System.Resources.ResourceManager _resourceManager;
        
        private static global::System.Globalization.CultureInfo _culture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        private Resources() {
        }
        
        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                return _resourceManager ?? (_resourceManager = new global::System.Resources.ResourceManager("Obrotro.ConfigurationLogging.Sdk.Resources.Resources", typeof(Resources).Assembly));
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

        /// <summary>
        ///   Looks up the message for AmbiguousTimeInTimeRange
        /// </summary>
        public static string AmbiguousTimeInTimeRange {
            get {
                return global::Obrotro.ConfigurationLogging.Sdk.Resources.Resources.RawResources.AmbiguousTimeInTimeRange;
            }
        }
        
        /// <summary>
        ///   Looks up the message for Success
        /// </summary>
        public static string Success {
            get {
                return global::Obrotro.ConfigurationLogging.Sdk.Resources.Resources.RawResources.Success;
            }
        }
        
        /// <summary>
        ///   Looks up the message for DoNotUse
        /// </summary>
        public static string DoNotUse {
            get {
                return global::Obrotro.ConfigurationLogging.Sdk.Resources.Resources.RawResources.DoNotUse;
            }
        }
        
        /// <summary>
        ///   Looks up the message for LoggingDBConnectionChangeNotPermitted
        /// </summary>
        public static string LoggingDBConnectionChangeNotPermitted {
            get {
                return global::Obrotro.ConfigurationLogging.Sdk.Resources.Resources.RawResources.LoggingDBConnectionChangeNotPermitted;
            }
        }
        
        /// <summary>
        ///   Looks up the message for MandatoryLoggingNotPermitted
        /// </summary>
        public static string MandatoryLoggingNotPermitted {
            get {
                return global::Obrotro.ConfigurationLogging.Sdk.Resources.Resources.RawResources.MandatoryLoggingNotPermitted;
            }
        }
        
        /// <summary>
        ///   Looks up the message for ReportFileGenerationFailed
        /// </summary>
        public static string ReportFileGenerationFailed {
            get {
                return global::Obrotro.ConfigurationLogging.Sdk.Resources.Resources.RawResources.ReportFileGenerationFailed;
            }
        }
        
        /// <summary>
        ///   Looks up the message for ReportFileOrDirectoryCreationFailed
        /// </summary>
        public static string ReportFileOrDirectoryCreationFailed {
            get {
                return global::Obrotro.ConfigurationLogging.Sdk.Resources.Resources.RawResources.ReportFileOrDirectoryCreationFailed;
            }
        }
        
        /// <summary>
        ///   Looks up the message for UnexpectedDatabaseError
        /// </summary>
        public static string UnexpectedDatabaseError {
            get {
                return global::Obrotro.ConfigurationLogging.Sdk.Resources.Resources.RawResources.UnexpectedDatabaseError;
            }
        }
        
        /// <summary>
        ///   Looks up the message for UserImpersonationFailed
        /// </summary>
        public static string UserImpersonationFailed {
            get {
                return global::Obrotro.ConfigurationLogging.Sdk.Resources.Resources.RawResources.UserImpersonationFailed;
            }
        }
        
        /// <summary>
        ///   Looks up the message for UserLoginFailed
        /// </summary>
        public static string UserLoginFailed {
            get {
                return global::Obrotro.ConfigurationLogging.Sdk.Resources.Resources.RawResources.UserLoginFailed;
            }
        }
        
        /// <summary>
        ///   Looks up the message for UnknownHighLevelOperation
        /// </summary>
        public static string UnknownHighLevelOperation {
            get {
                return global::Obrotro.ConfigurationLogging.Sdk.Resources.Resources.RawResources.UnknownHighLevelOperation;
            }
        }
        
        /// <summary>
        ///   Looks up the message for UnknownHighLevelOperationInternal
        /// </summary>
        public static string UnknownHighLevelOperationInternal {
            get {
                return global::Obrotro.ConfigurationLogging.Sdk.Resources.Resources.RawResources.UnknownHighLevelOperationInternal;
            }
        }
        
        /// <summary>
        ///   Looks up the message for UnknownLowLevelOperation
        /// </summary>
        public static string UnknownLowLevelOperation {
            get {
                return global::Obrotro.ConfigurationLogging.Sdk.Resources.Resources.RawResources.UnknownLowLevelOperation;
            }
        }
        
        /// <summary>
        ///   Looks up the message for UnknownLowLevelOperationInternal
        /// </summary>
        public static string UnknownLowLevelOperationInternal {
            get {
                return global::Obrotro.ConfigurationLogging.Sdk.Resources.Resources.RawResources.UnknownLowLevelOperationInternal;
            }
        }
        
        /// <summary>
        ///   Looks up the message for UnknownOperationDetail
        /// </summary>
        public static string UnknownOperationDetail {
            get {
                return global::Obrotro.ConfigurationLogging.Sdk.Resources.Resources.RawResources.UnknownOperationDetail;
            }
        }
        
        /// <summary>
        ///   A strongly-typed resource class, for looking up localized strings, etc.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Obrotro.DevTools.ResXFileCodeGenerator.ResXFileCodeGeneratorCore", "3.3.0.0")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
        public sealed partial class RawResources {
            
            [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Usage", "CA2237:MarkISerializableTypesWithSerializable")]
            [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
            private RawResources() {
            }
            
            /// <summary>
            ///   Looks up the message for AmbiguousTimeInTimeRange
            /// </summary>
            public static string AmbiguousTimeInTimeRange {
                get {
                    return global::Obrotro.ConfigurationLogging.Sdk.Resources.Resources.ResourceManager.GetString("AmbiguousTimeInTimeRange", global::Obrotro.ConfigurationLogging.Sdk.Resources.Resources.Culture);
                }
            }
            
            /// <summary>
            ///   Looks up the message for Success
            /// </summary>
            public static string Success {
                get {
                    return global::Obrotro.ConfigurationLogging.Sdk.Resources.Resources.ResourceManager.GetString("Success", global::Obrotro.ConfigurationLogging.Sdk.Resources.Resources.Culture);
                }
            }
            
            /// <summary>
            ///   Looks up the message for DoNotUse
            /// </summary>
            public static string DoNotUse {
                get {
                    return global::Obrotro.ConfigurationLogging.Sdk.Resources.Resources.ResourceManager.GetString("DoNotUse", global::Obrotro.ConfigurationLogging.Sdk.Resources.Resources.Culture);
                }
            }
            
            /// <summary>
            ///   Looks up the message for LoggingDBConnectionChangeNotPermitted
            /// </summary>
            public static string LoggingDBConnectionChangeNotPermitted {
                get {
                    return global::Obrotro.ConfigurationLogging.Sdk.Resources.Resources.ResourceManager.GetString("LoggingDBConnectionChangeNotPermitted", global::Obrotro.ConfigurationLogging.Sdk.Resources.Resources.Culture);
                }
            }
            
            /// <summary>
            ///   Looks up the message for MandatoryLoggingNotPermitted
            /// </summary>
            public static string MandatoryLoggingNotPermitted {
                get {
                    return global::Obrotro.ConfigurationLogging.Sdk.Resources.Resources.ResourceManager.GetString("MandatoryLoggingNotPermitted", global::Obrotro.ConfigurationLogging.Sdk.Resources.Resources.Culture);
                }
            }
            
            /// <summary>
            ///   Looks up the message for ReportFileGenerationFailed
            /// </summary>
            public static string ReportFileGenerationFailed {
                get {
                    return global::Obrotro.ConfigurationLogging.Sdk.Resources.Resources.ResourceManager.GetString("ReportFileGenerationFailed", global::Obrotro.ConfigurationLogging.Sdk.Resources.Resources.Culture);
                }
            }
            
            /// <summary>
            ///   Looks up the message for ReportFileOrDirectoryCreationFailed
            /// </summary>
            public static string ReportFileOrDirectoryCreationFailed {
                get {
                    return global::Obrotro.ConfigurationLogging.Sdk.Resources.Resources.ResourceManager.GetString("ReportFileOrDirectoryCreationFailed", global::Obrotro.ConfigurationLogging.Sdk.Resources.Resources.Culture);
                }
            }
            
            /// <summary>
            ///   Looks up the message for UnexpectedDatabaseError
            /// </summary>
            public static string UnexpectedDatabaseError {
                get {
                    return global::Obrotro.ConfigurationLogging.Sdk.Resources.Resources.ResourceManager.GetString("UnexpectedDatabaseError", global::Obrotro.ConfigurationLogging.Sdk.Resources.Resources.Culture);
                }
            }
            
            /// <summary>
            ///   Looks up the message for UserImpersonationFailed
            /// </summary>
            public static string UserImpersonationFailed {
                get {
                    return global::Obrotro.ConfigurationLogging.Sdk.Resources.Resources.ResourceManager.GetString("UserImpersonationFailed", global::Obrotro.ConfigurationLogging.Sdk.Resources.Resources.Culture);
                }
            }
            
            /// <summary>
            ///   Looks up the message for UserLoginFailed
            /// </summary>
            public static string UserLoginFailed {
                get {
                    return global::Obrotro.ConfigurationLogging.Sdk.Resources.Resources.ResourceManager.GetString("UserLoginFailed", global::Obrotro.ConfigurationLogging.Sdk.Resources.Resources.Culture);
                }
            }
            
            /// <summary>
            ///   Looks up the message for UnknownHighLevelOperation
            /// </summary>
            public static string UnknownHighLevelOperation {
                get {
                    return global::Obrotro.ConfigurationLogging.Sdk.Resources.Resources.ResourceManager.GetString("UnknownHighLevelOperation", global::Obrotro.ConfigurationLogging.Sdk.Resources.Resources.Culture);
                }
            }
            
            /// <summary>
            ///   Looks up the message for UnknownHighLevelOperationInternal
            /// </summary>
            public static string UnknownHighLevelOperationInternal {
                get {
                    return global::Obrotro.ConfigurationLogging.Sdk.Resources.Resources.ResourceManager.GetString("UnknownHighLevelOperationInternal", global::Obrotro.ConfigurationLogging.Sdk.Resources.Resources.Culture);
                }
            }
            
            /// <summary>
            ///   Looks up the message for UnknownLowLevelOperation
            /// </summary>
            public static string UnknownLowLevelOperation {
                get {
                    return global::Obrotro.ConfigurationLogging.Sdk.Resources.Resources.ResourceManager.GetString("UnknownLowLevelOperation", global::Obrotro.ConfigurationLogging.Sdk.Resources.Resources.Culture);
                }
            }
            
            /// <summary>
            ///   Looks up the message for UnknownLowLevelOperationInternal
            /// </summary>
            public static string UnknownLowLevelOperationInternal {
                get {
                    return global::Obrotro.ConfigurationLogging.Sdk.Resources.Resources.ResourceManager.GetString("UnknownLowLevelOperationInternal", global::Obrotro.ConfigurationLogging.Sdk.Resources.Resources.Culture);
                }
            }
            
            /// <summary>
            ///   Looks up the message for UnknownOperationDetail
            /// </summary>
            public static string UnknownOperationDetail {
                get {
                    return global::Obrotro.ConfigurationLogging.Sdk.Resources.Resources.ResourceManager.GetString("UnknownOperationDetail", global::Obrotro.ConfigurationLogging.Sdk.Resources.Resources.Culture);
                }
            }
        }
    }
}
