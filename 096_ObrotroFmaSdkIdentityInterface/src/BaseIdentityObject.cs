/*
 * Holds directory fields shared by Container and Machine. MarshalByRefObject lets instances be
 * passed by reference across application domains.
 */
using System;

namespace Obrotro.Fma.Sdk.Identity.Interface
{
    public class BaseIdentityObject : MarshalByRefObject
    {
        public string DomainName { get; set; }
        public string ForestName { get; set; }
        public Guid Guid { get; set; }
        public string DistinguishedName { get; set; }
        public string CanonicalName { get; set; }
        public bool PossibleLookupFailure { get; set; }
        public string DirectoryServer { get; set; }
    }
}
