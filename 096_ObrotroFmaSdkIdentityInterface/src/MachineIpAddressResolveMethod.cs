/*
 * Chooses how a machine IP address is resolved; None, value zero, is the default.
 */
namespace Obrotro.Fma.Sdk.Identity.Interface
{
    public enum MachineIpAddressResolveMethod
    {
        None,
        HostName,
        NetBios
    }
}
