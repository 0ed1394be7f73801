/*
 * Gives out admin connections for a service instance and binding; the ref flag carries caching
 * state, and CacheConnection stores one.
 */
using System.ServiceModel.Channels;
using Obrotro.Fma.Sdk.InterServiceManager.Types;

namespace Obrotro.Fma.Sdk.InterServiceManager;

public interface IAdminConnectionFactory<T> where T : class
{
    IAdminConnection<T> GetAdminConnection(
      ServiceInstance serviceInstance,
      SdkBinding sdkBinding,
      IInterServiceManager interServiceManager,
      ref bool cachedConnection);

    void CacheConnection(IAdminConnection<T> connection);
}
