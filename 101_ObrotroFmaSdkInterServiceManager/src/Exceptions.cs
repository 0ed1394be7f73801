/*
 * Defines the exceptions thrown by the inter-service manager, grouped by source: service instance
 * selection, the remote controller, service discovery and general state errors. All derive from
 * the abstract InterServiceManagerException, so catching that base type catches any of them. Each
 * constructor builds a fixed or formatted message and takes no inner exception.
 */
using System.Globalization;

namespace Obrotro.Fma.Sdk.InterServiceManager;

#region ServiceInstance

[Serializable]
public class NoSuitableServiceInstanceException : InterServiceManagerException
{
    public NoSuitableServiceInstanceException()
        : base("None of the supplied service instances were suitable")
    {
    }
}

[Serializable]
public class AllMatchingServiceInstancesFailedException : InterServiceManagerException
{
    public AllMatchingServiceInstancesFailedException()
        : base("All the service instances that matched the requested client profile are in the failed state")
    {
    }
}

[Serializable]
public class NoMatchingServiceInstanceException : InterServiceManagerException
{
    public NoMatchingServiceInstanceException()
        : base("None of the service instances retrieved from the configuration service match the requested client profile")
    {
    }
}

#endregion

#region Remote controller

[Serializable]
public class NoServiceInstanceException : InterServiceManagerException
{
    public NoServiceInstanceException(string address)
        : base(
            string.Format(CultureInfo.InvariantCulture, "Remote service at {0} failed to return any service instance",
                address))
    {
    }
}

[Serializable]
public class IncompatibleServiceGroupUidException : InterServiceManagerException
{
    /// <summary>
    /// The message gives the remote uid first and the local uid second to match its wording, even
    /// though the parameters arrive local first.
    /// </summary>
    public IncompatibleServiceGroupUidException(Guid local, Guid remote)
        : base(
            string.Format(CultureInfo.InvariantCulture,
                "Remote service with service group uid {0} is incompatible with current service group uid {1}", remote,
                local))
    {
    }
}

#endregion

#region Service discovery

[Serializable]
public class NoServiceDiscoveryException : InterServiceManagerException
{
    /// <summary>
    /// The message is only the type name; formatting a string with no arguments leaves it
    /// unchanged.
    /// </summary>
    public NoServiceDiscoveryException()
        : base(string.Format(CultureInfo.InvariantCulture, "NoServiceDiscoveryException"))
    {
    }
}

#endregion

#region General

[Serializable]
public class InitializationException : InterServiceManagerException
{
    public InitializationException()
        : base("The inter service manager must first be initialized")
    {
    }
}

[Serializable]
public class ServiceNotRegisteredException : InterServiceManagerException
{
    public ServiceNotRegisteredException()
        : base("The service must first be registered with the Central Configuration Service")
    {
    }
}

/// <summary>
/// It is abstract and has only a protected message constructor, so it cannot be thrown directly and
/// needs a concrete subclass.
/// </summary>
[Serializable]
public abstract class InterServiceManagerException : Exception
{
    protected InterServiceManagerException(string message)
        : base(message)
    {
    }

}

#endregion
