/*
 * An always-authenticated service identity whose name is the given name prefixed with "csa-", so
 * "x" becomes "csa-x".
 */
using System.Security.Principal;

namespace Obrotro.Trust.Library.MultiTenantToken
{
    public class ObviNexServiceIdentity : IIdentity
    {
        public ObviNexServiceIdentity(string name)
        {
            Name = "csa-" + name;
            IsAuthenticated = true;
        }

        public string Name { get; }
        public string AuthenticationType { get { return "CloudServiceIdentity"; } }
        public bool IsAuthenticated { get; }
    }
}
