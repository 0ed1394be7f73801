/*
 * Defines an asynchronous contract that authenticates an HTTP request using scheme options and a
 * logger.
 */
using System.Threading.Tasks;
using Microsoft.AspNetCore.Authentication;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Logging;

namespace Obrotro.Xaxd.Authentication.Core;

/// <summary>
/// Because TOptions is contravariant, a handler written for base options also serves any derived
/// options type.
/// </summary>
public interface IAuthenticationCoreHandler<in TOptions> where TOptions : AuthenticationSchemeOptions {
    Task<AuthenticateResult> AuthenticateAsync(HttpRequest request, TOptions options, ILogger logger);
}
