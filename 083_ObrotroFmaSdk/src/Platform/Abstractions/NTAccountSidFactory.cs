using Obrotro.Fma.Sdk.Abstractions;

namespace Obrotro.Fma.Sdk.Platform.Abstractions
{
    /// <summary>
    /// Static entry to the <see cref="INTAccountSidFactory"/> of <see cref="PlatformAbstractions.Current"/>.
    /// </summary>
    public static class NTAccountSidFactory
    {
        public static INTAccount BuildNTAccount(string name) => PlatformAbstractions.Current.NTAccountSidFactory.BuildNTAccount(name);

        public static ISecurityIdentifier BuildSecurityIdentifier(string sddlForm) => PlatformAbstractions.Current.NTAccountSidFactory.BuildSecurityIdentifier(sddlForm);
    }
}
