/*
 * Immutable key pairing an address with a binding type; two specs are equal only when the address
 * strings match ordinally, case-sensitively, and the bindings match, and XOR of both hashes keeps
 * equal specs hashing alike.
 */
using System;

namespace Obrotro.Fma.Sdk.InterServiceManager
{
    internal sealed class ConnectionSpec : IEquatable<ConnectionSpec>
    {
        public ConnectionSpec(string address, SdkBinding sdkBinding)
        {
            Address = address;
            SdkBinding = sdkBinding;
        }

        internal string Address { get; }

        internal SdkBinding SdkBinding { get; }

        public override bool Equals(object obj)
        {
            // Any object that is not a ConnectionSpec becomes null and compares unequal.
            return Equals(obj as ConnectionSpec);
        }

        public override int GetHashCode()
        {
            return Address.GetHashCode() ^ ((int)SdkBinding);
        }

        public bool Equals(ConnectionSpec other)
        {
            return other != null && other.Address == Address && other.SdkBinding == SdkBinding;
        }
    }

}
