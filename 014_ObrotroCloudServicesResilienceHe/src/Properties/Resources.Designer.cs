namespace Obrotro.CloudServices.Resilience.HealthMonitoring.Properties {
    using System.Globalization;
    
    
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Obrotro.DevTools.ResXFileCodeGenerator.ResXFileCodeGeneratorExInternalStatic", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal sealed class Resources {
        private static global::System.Resources.ResourceManager _resourceManager;

        private static global::System.Globalization.CultureInfo _culture;

        static Resources() {
            _resourceManager = new global::System.Resources.ResourceManager("Obrotro.CloudServices.Resilience.HealthMonitoring.Properties.Resources", typeof(Resources).Assembly);
        }

        private Resources() {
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

        /// <summary>
        ///   Looks up a localized string similar to The failureThreshold cannot be greater than the number of checks..
        /// </summary>
        public static string InvalidFailureThreshold {
            get {
                return Resources.RawResources.InvalidFailureThreshold;
            }
        }

        public static string ProductIsHealthy(string product) {
            return string.Format(Culture, RawResources.ProductIsHealthy, product);
        }
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Obrotro.DevTools.ResXFileCodeGenerator.ResXFileCodeGeneratorExInternalStatic", "4.0.0.0")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public sealed class RawResources
        {
            private RawResources()
            {
            }

            /// <summary>
            ///   Looks up a localized string similar to The failureThreshold cannot be greater than the number of checks..
            /// </summary>
            public static string InvalidFailureThreshold
            {
                get
                {
                    return Resources.ResourceManager.GetString("InvalidFailureThreshold", Resources.Culture);
                }
            }

            /// <summary>
            ///   Looks up a localized string similar to Product {0} is healthy..
            /// </summary>
            public static string ProductIsHealthy
            {
                get
                {
                    return Resources.ResourceManager.GetString("ProductIsHealthy", Resources.Culture);
                }
            }
        }
    }
}
