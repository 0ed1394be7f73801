using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;
using System.Resources;

namespace Obrotro.Monitor.Sdk.Resources
{
    [GeneratedCode("Obrotro.DevTools.ResXFileCodeGenerator.ResXFileCodeGeneratorCore", "3.3.0.0")]
    [DebuggerNonUserCode]
    internal sealed class Resources
    {
        private static ResourceManager _resourceManager;
        private static CultureInfo _culture;

        static Resources()
        {
            _resourceManager = new ResourceManager("Obrotro.Monitor.Sdk.Resources.Resources", typeof(Resources).Assembly);
        }

        private Resources()
        {
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public static ResourceManager ResourceManager
        {
            get { return _resourceManager; }
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public static CultureInfo Culture
        {
            get { return _culture; }
            set { _culture = value; }
        }

        public static string FirstServiceSpecificState
        {
            get { return RawResources.FirstServiceSpecificState; }
        }

        public static string Success
        {
            get { return RawResources.Success; }
        }

        [GeneratedCode("Obrotro.DevTools.ResXFileCodeGenerator.ResXFileCodeGeneratorCore", "3.3.0.0")]
        [DebuggerNonUserCode]
        public sealed class RawResources
        {
            private RawResources()
            {
            }

            public static string FirstServiceSpecificState
            {
                get { return ResourceManager.GetString("FirstServiceSpecificState", Culture); }
            }

            public static string Success
            {
                get { return ResourceManager.GetString("Success", Culture); }
            }
        }
    }
}
