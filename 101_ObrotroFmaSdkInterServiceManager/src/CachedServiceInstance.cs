/*
 * Wraps a discovered service instance with a failure timestamp so callers can mark it failed,
 * clear it again, and report it as trace text or as tags on a diagnostics Activity.
 * DateTime.MinValue is the "not failed" value: the constructor and Reset set it, and MarkAsFailed
 * replaces it with the current UTC time.
 */
using System.Diagnostics;
using System.Globalization;
using Obrotro.Fma.Sdk.InterServiceManager.Types;

namespace Obrotro.Fma.Sdk.InterServiceManager;

public sealed class CachedServiceInstance
{
    public readonly ServiceInstance ServiceInstance;

    public CachedServiceInstance(
        ServiceInstance serviceInstance,
        InterServiceManagerType ismType = default)
    {
        ServiceInstance = serviceInstance;
        FailureTime = DateTime.MinValue;
        IsmType = ismType;
    }

    public DateTime FailureTime { get; private set; }

    public InterServiceManagerType IsmType { get; }

    public void MarkAsFailed()
    {
        FailureTime = DateTime.UtcNow;
    }

    public void Reset()
    {
        FailureTime = DateTime.MinValue;
    }

    public string Trace()
    {
        // FailureTime is formatted with the invariant culture, so an instance that has not failed
        // prints the text of DateTime.MinValue.
        return string.Format(CultureInfo.InvariantCulture, "{0} FailureTime: {1}", ServiceInstance.Trace(), FailureTime);
    }

    public void AddTags(Activity activity)
    {
        const string fmaTagPrefix = "fma";
        // Tags are added only when an activity exists and is recording all data; a null activity
        // or one that is not recording returns at once.
        if (!(activity?.IsAllDataRequested == true))
            return;
        activity.AddTag($"{fmaTagPrefix}.serviceinstance.servicegroupname", ServiceInstance.ServiceGroupName)
            .AddTag($"{fmaTagPrefix}.serviceinstance.servicegroupuid", ServiceInstance.ServiceGroupUid)
            .AddTag($"{fmaTagPrefix}.serviceinstance.serviceinstanceuid", ServiceInstance.ServiceInstanceUid)
            .AddTag($"{fmaTagPrefix}.serviceinstance.address", ServiceInstance.Address)
            .AddTag($"{fmaTagPrefix}.serviceinstance.binding", ServiceInstance.Binding)
            .AddTag($"{fmaTagPrefix}.serviceinstance.version", ServiceInstance.Version)
            .AddTag($"{fmaTagPrefix}.serviceinstance.serviceaccountsid", ServiceInstance.ServiceAccount)
            .AddTag($"{fmaTagPrefix}.serviceinstance.interfacetype", ServiceInstance.InterfaceType);
        // The failure time tag is left out while the instance is not failed; otherwise it is
        // written in the round-trip "O" format.
        if (FailureTime != DateTime.MinValue)
            activity.AddTag($"{fmaTagPrefix}.serviceinstance.failuretime", FailureTime.ToString("O", CultureInfo.InvariantCulture));
    }
}
