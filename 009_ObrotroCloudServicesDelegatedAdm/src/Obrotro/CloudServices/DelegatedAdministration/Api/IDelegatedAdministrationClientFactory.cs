/*
 * Declares four ways to build an IDelegatedAdministrationClient: a plain client addressed by a
 * service Uri, or a resilient one built from IResilientServiceClientParameters. Each kind is then
 * configured with either RequestSettings or ServiceKeyParameters. Every overload takes an optional
 * HttpMessageHandler and a disposeHandler flag that defaults to true.
 */
using System;
using System.Net.Http;
using Obrotro.CloudServices.Resilience.FaultHandling.Client;
using Obrotro.CloudServices.ServiceRuntime.ApiClient;

namespace Obrotro.CloudServices.DelegatedAdministration.Api
{
    public interface IDelegatedAdministrationClientFactory
    {
        /// <summary>
        /// Both settings and handler default to null, so a call may pass only serviceUri.
        /// </summary>
        IDelegatedAdministrationClient CreateClient(
            Uri serviceUri,
            RequestSettings settings = null,
            HttpMessageHandler handler = null,
            bool disposeHandler = true
        );

        IDelegatedAdministrationClient CreateClient(
          Uri serviceUri,
          ServiceKeyParameters serviceKeyParameters,
          HttpMessageHandler handler = null,
          bool disposeHandler = true
        );

        /// <summary>
        /// Here a resilient client is built from IResilientServiceClientParameters, which take the
        /// place of a Uri.
        /// </summary>
        IDelegatedAdministrationClient CreateResilientClient(
            IResilientServiceClientParameters clientParameters,
            RequestSettings settings = null,
            HttpMessageHandler handler = null,
            bool disposeHandler = true
        );

        IDelegatedAdministrationClient CreateResilientClient(
            IResilientServiceClientParameters clientParameters,
          ServiceKeyParameters serviceKeyParameters,
          HttpMessageHandler handler = null,
          bool disposeHandler = true
        );
    }
}
