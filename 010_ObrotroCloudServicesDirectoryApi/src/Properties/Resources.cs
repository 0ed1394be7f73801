namespace Obrotro.CloudServices.Directory.Api.Client.Properties {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Obrotro.DevTools.ResXFileCodeGenerator.ResXFileCodeGeneratorExInternalStatic", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal sealed class Resources {
        
        /// <summary>
        /// Created once in the static constructor and shared by every lookup.
        /// </summary>
        private static global::System.Resources.ResourceManager resourceMan;
        
        /// <summary>
        /// Stays null unless Culture is set; ResourceManager then uses the current thread's
        /// CurrentUICulture.
        /// </summary>
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        static Resources() {
            // The base name must match the embedded resource name exactly, or every lookup fails
            // at run time.
            resourceMan = new global::System.Resources.ResourceManager("Obrotro.CloudServices.Directory.Api.Client.Properties.Resources", typeof(Resources).Assembly);
        }
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        private Resources() {
        }
        
        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Overrides the current thread's CurrentUICulture property for all
        ///   resource lookups using this strongly typed resource class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Service is temporarily unavailable. Try again later ..
        /// </summary>
        public static string ServiceUnavailable {
            get {
                // Delegates to RawResources, so both properties return the same string.
                return RawResources.ServiceUnavailable;
            }
        }
        
        /// <summary>
        ///   Unlocalized resources for internal use only.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Obrotro.DevTools.ResXFileCodeGenerator.ResXFileCodeGeneratorExInternalStatic", "4.0.0.0")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public sealed class RawResources {
            
            private RawResources() {
            }
            
            /// <summary>
            ///   Looks up a localized string similar to Service is temporarily unavailable. Try again later ..
            /// </summary>
            public static string ServiceUnavailable {
                get {
                    // The key must match the entry name in the resource file. ResourceManager
                    // returns null for a missing key, and that null becomes the DirectoryException
                    // message.
                    return Resources.ResourceManager.GetString("ServiceUnavailable", Resources.Culture);
                }
            }
        }
    }
}
