/*
 * Builds account-name and security-identifier abstractions from plain or domain-qualified names,
 * from SDDL strings, or from a well-known SID type plus a domain SID.
 */
using System.Security.Principal;

namespace Obrotro.Fma.Sdk
{
    public interface INTAccountSidFactory
    {
        INTAccount BuildNTAccount(string name);

        INTAccount BuildNTAccount(string domainName, string name);

        ISecurityIdentifier BuildSecurityIdentifier(string sddlForm);

        ISecurityIdentifier BuildSecurityIdentifier(WellKnownSidType sidType, ISecurityIdentifier domainSid);
    }
}
