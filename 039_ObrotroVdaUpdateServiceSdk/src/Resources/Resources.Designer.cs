namespace Obrotro.VdaUpdateService.Sdk.Resources {
    
    
    /// <summary>
    ///   The add-in's resource table: Constants reads it through StatusCodes to word the service's status codes.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCode()]
    internal sealed class Resources {
        
        private static global::System.Resources.ResourceManager _resourceManager;
        
        private static global::System.Globalization.CultureInfo _culture;
        
        static Resources() {
            _resourceManager = new global::System.Resources.ResourceManager("Obrotro.VdaUpdateService.Sdk.Resources.Resources", typeof(Resources).Assembly);
        }
        
        private Resources() {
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
    }
}
