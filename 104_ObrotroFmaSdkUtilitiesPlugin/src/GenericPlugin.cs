using System;

namespace Obrotro.Fma.Sdk.Utilities.Plugin
{
    /// <summary>
    /// A loaded plugin: its name from the plugin attribute, its type and the instance made from
    /// that type.
    /// </summary>
    public class GenericPlugin<T> : Plugin
    {
        public GenericPlugin(string name, Type type, T value)
            : base(name, type)
        {
            this.Value = value;
        }

        public T Value { get; }
    }
}
