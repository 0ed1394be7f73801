/*
 * Puts the framework NTAccount and SecurityIdentifier types behind this library's identity
 * interfaces. The factory builds either kind from a name, an SDDL string or a well-known SID type.
 * The shared generic base forwards Value, Translate and IsValidTargetType to the wrapped framework
 * object. It re-wraps translation results, so callers never handle the framework types directly.
 */
using System;
using System.Security.Principal;

namespace Obrotro.Fma.Sdk
{
    /// <summary>
    /// <see cref="INTAccountSidFactory"/> over System.Security.Principal; translating names and
    /// identifiers asks the local security authority (Windows only).
    /// </summary>
    internal class Win32NTAccountSidFactory : INTAccountSidFactory
    {
        public INTAccount BuildNTAccount(string name) => new Win32NTAccount(new NTAccount(name));

        public INTAccount BuildNTAccount(string domainName, string name) => new Win32NTAccount(new NTAccount(domainName, name));

        public ISecurityIdentifier BuildSecurityIdentifier(string sddlForm) => new Win32SecurityIdentifier(new SecurityIdentifier(sddlForm));

        /// <summary>
        /// A null domainSid passes null on to the framework. Any other ISecurityIdentifier is
        /// rebuilt from its Value string, so implementations besides Win32SecurityIdentifier also
        /// work.
        /// </summary>
        public ISecurityIdentifier BuildSecurityIdentifier(WellKnownSidType sidType, ISecurityIdentifier domainSid) =>
            new Win32SecurityIdentifier(new SecurityIdentifier(sidType, domainSid == null ? null : new SecurityIdentifier(domainSid.Value)));
    }

    /// <summary>
    /// Shared members of the account and identifier wrappers; Translate wraps the translated
    /// reference again, so the result can be translated back.
    /// </summary>
    internal abstract class Win32IdentityReference<T> : Wrapper<T>, IIdentityReference where T : IdentityReference
    {
        protected Win32IdentityReference(T inner) : base(inner) { }

        public string Value => Wrapped.Value;

        public IIdentityReference Translate(Type targetType)
        {
            // Translating an identity that has no mapping throws IdentityNotMappedException from
            // the framework.
            IdentityReference translated = Wrapped.Translate(targetType);
            // Translating between the framework types yields either a SecurityIdentifier or an
            // NTAccount, so the result gets the adapter of its runtime type.
            if (translated is SecurityIdentifier sid)
            {
                return new Win32SecurityIdentifier(sid);
            }

            return new Win32NTAccount((NTAccount)translated);
        }

        public bool IsValidTargetType(Type targetType) => Wrapped.IsValidTargetType(targetType);

        public override string ToString() => Wrapped.ToString();
    }

    internal class Win32NTAccount : Win32IdentityReference<NTAccount>, INTAccount
    {
        public Win32NTAccount(NTAccount inner) : base(inner) { }
    }

    internal class Win32SecurityIdentifier : Win32IdentityReference<SecurityIdentifier>, ISecurityIdentifier
    {
        public Win32SecurityIdentifier(SecurityIdentifier inner) : base(inner) { }
    }
}
