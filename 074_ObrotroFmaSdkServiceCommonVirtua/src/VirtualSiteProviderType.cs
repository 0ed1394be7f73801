/*
 * Names the virtual site providers, where Cloud, Fallback and EnvVar are aliases of 1, 2 and 3.
 */
namespace Obrotro.Fma.Sdk.ServiceCommon.VirtualSite
{
    public enum VirtualSiteProviderType
    {
        Hklm,
        VirtualSiteRegistry,
        FallbackVirtualSiteProvider,
        EnvironmentVariables,
        Cloud = VirtualSiteRegistry,
        Fallback = FallbackVirtualSiteProvider,
        EnvVar = EnvironmentVariables,
        /// <summary>
        /// None follows EnvVar and so is 4; the default value 0 is Hklm.
        /// </summary>
        None
    }
}
