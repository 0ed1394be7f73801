using System.Collections.Generic;

namespace Obrotro.Fma.Sdk.Registry
{
    /// <summary>
    /// Typed settings read from and written to an <see cref="IRegistryAccess"/>; reads give the
    /// default on any failure.
    /// </summary>
    public interface IRegistrySettings
    {
        int GetInt(string name, int defaultValue, int? minValue, int? maxValue);

        long GetLong(string name, long defaultValue, long? minValue, long? maxValue);

        bool GetBool(string name, bool defaultValue);

        string GetString(string name, string defaultValue);

        byte[] GetBinary(string name, byte[] defaultValue);

        void SetInt(string name, object value);

        void SetLong(string name, object value);

        void SetBool(string name, object value);

        void SetString(string name, object value);

        void SetBinary(string name, byte[] value);

        IEnumerable<string> Keys { get; }

        void CreateKey(string name);
    }
}
