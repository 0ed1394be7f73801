/*
 * A mutable key and value pair with a public parameterless constructor and settable properties.
 */
using System;

namespace Obrotro.ConfigurationLogging.Sdk
{
    [Serializable]
    public class KeyValuePairSerializable<TKeyType, TValueType>
    {
        public KeyValuePairSerializable()
        {
        }

        public TKeyType Key { get; set; }
        public TValueType Value { get; set; }
    }
}
