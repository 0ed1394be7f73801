using System.Management;

namespace Obrotro.Fma.Sdk
{
    /// <summary>
    /// Owns the management object; disposing the wrapper releases it.
    /// </summary>
    internal class Win32ManagementObject : Disposable<ManagementObject>, IManagementObject
    {
        public Win32ManagementObject(ManagementObject inner) : base(inner) { }

        public object this[string propertyName] { get => Wrapped[propertyName]; set => Wrapped[propertyName] = value; }

        public void Get() => Wrapped.Get();
    }
}
