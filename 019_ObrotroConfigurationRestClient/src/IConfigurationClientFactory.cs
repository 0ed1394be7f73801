/*
 * Declares a factory contract whose single method takes a base URI and returns an
 * IEdgeServersClient.
 */
using System.Net.Http;
using System;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Configuration;

#nullable enable

namespace Obrotro.Configuration.Rest.Client
{
    public interface IConfigurationClientFactory
    {
        /// <summary>
        /// With nullable annotations enabled above, baseUri is declared non-null, so callers must
        /// pass a Uri.
        /// </summary>
        IEdgeServersClient GetEdgeServersClient(Uri baseUri);
    }
}
