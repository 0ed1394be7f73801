/*
 * Attaches a name to a class, settable only through the constructor and returned by ToString.
 */
namespace Obrotro.Fma.Sdk.Utilities.Plugin
{
    [System.AttributeUsage(System.AttributeTargets.Class)]
    public sealed class PluginAttribute : System.Attribute
    {
        public string Name { get; private set; }
        public PluginAttribute(string pluginName) : base()
        {
            this.Name = pluginName;
        }

        /// <summary>
        /// Returns the stored name unchanged, so it is null if null was passed to the constructor.
        /// </summary>
        public override string ToString()
        {
            return (this.Name);
        }
    }
}
