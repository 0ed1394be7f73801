/*
 * Immutable description of the address the inter-service manager runs at.
 */
namespace Obrotro.Fma.Sdk.InterServiceManager;

public sealed class InterServiceManagerHost
{
    public InterServiceManagerHost(string address, bool isRunningInContainer, string hostAddress)
    {
        Address = address;
        IsRunningInContainer = isRunningInContainer;
        // Outside a container, HostAddress equals Address and the hostAddress argument is ignored.
        HostAddress = IsRunningInContainer ? hostAddress : address;
    }

    public bool IsRunningInContainer { get; }

    public string HostAddress { get; }

    public string Address { get; }
}
