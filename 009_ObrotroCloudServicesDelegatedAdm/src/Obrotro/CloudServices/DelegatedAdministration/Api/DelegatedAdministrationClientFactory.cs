/*
 * Builds delegated administration clients through four overloads, each passing its arguments
 * unchanged to the matching DelegatedAdministrationClient constructor. They vary on two choices: a
 * single service Uri or resilient client parameters, and RequestSettings or ServiceKeyParameters.
 * Each call returns a new client; the factory keeps no state.
 */
using System;
using System.Net.Http;
using Obrotro.CloudServices.Resilience.FaultHandling.Client;
using Obrotro.CloudServices.Resilience.FaultHandling.Http.Strategy;
using Obrotro.CloudServices.ServiceRuntime.ApiClient;

namespace Obrotro.CloudServices.DelegatedAdministration.Api
{
  /// <inheritdoc />
  public sealed class DelegatedAdministrationClientFactory : IDelegatedAdministrationClientFactory
	{
    /// <inheritdoc />
    public IDelegatedAdministrationClient CreateClient(Uri serviceUri, RequestSettings settings = default, HttpMessageHandler handler = null, bool disposeHandler = true)
    {
      // handler defaults to null, and it is forwarded together with disposeHandler exactly as
      // given.
      return new DelegatedAdministrationClient(serviceUri, settings, handler, disposeHandler);
    }

    /// <inheritdoc />
    public IDelegatedAdministrationClient CreateClient(Uri serviceUri, ServiceKeyParameters serviceKeyParameters, HttpMessageHandler handler = null, bool disposeHandler = true)
    {
      // Same as the Uri overload above, but with ServiceKeyParameters in place of RequestSettings.
      return new DelegatedAdministrationClient(serviceUri, serviceKeyParameters, handler, disposeHandler);
    }

    /// <inheritdoc />
    public IDelegatedAdministrationClient CreateResilientClient(IResilientServiceClientParameters clientParameters, RequestSettings settings = default, HttpMessageHandler handler = null, bool disposeHandler = true)
    {
      // The endpoints come from clientParameters, for example
      // ResilientDelegatedAdministrationClientParameters, rather than from one Uri.
      return new DelegatedAdministrationClient(clientParameters, settings, handler, disposeHandler);
    }

    /// <inheritdoc />
    public IDelegatedAdministrationClient CreateResilientClient(IResilientServiceClientParameters clientParameters, ServiceKeyParameters serviceKeyParameters, HttpMessageHandler handler = null, bool disposeHandler = true)
    {
      // Combines resilient endpoints with ServiceKeyParameters.
      return new DelegatedAdministrationClient(clientParameters, serviceKeyParameters, handler, disposeHandler);
    }
  }
}
