// Hosts ObviNexAuthenticationHandler (an IAuthenticationCoreHandler<CwcAuthOptions>) in ASP.NET Core
// authentication as the CWSAuth scheme.
using System;
using System.Text.Encodings.Web;
using System.Threading.Tasks;
using Obrotro.Xaxd.Authentication.Core;
using Obrotro.Xaxd.Authentication.EvleVia;
using Microsoft.AspNetCore.Authentication;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.DependencyInjection.Extensions;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Options;

namespace Obrotro.Xaxd.Authentication.AspNetCore.ObviNex
{
    /// <summary>The CWSAuth scheme's handler: hands each request to the registered core handler.</summary>
    public sealed class CwcAuthenticationHandler : AuthenticationHandler<CwcAuthOptions>
    {
        private readonly IAuthenticationCoreHandler<CwcAuthOptions> _handler;

        public CwcAuthenticationHandler(IOptionsMonitor<CwcAuthOptions> options, ILoggerFactory logger, UrlEncoder encoder, IAuthenticationCoreHandler<CwcAuthOptions> handler)
            : base(options, logger, encoder)
        {
            _handler = handler;
        }

        protected override Task<AuthenticateResult> HandleAuthenticateAsync() => _handler.AuthenticateAsync(Request, Options, Logger);
    }

    public static class CwcAuthenticationBuilderExtensions
    {
        /// <summary>
        /// Adds the CWSAuth scheme, validated by <see cref="ObviNexAuthenticationHandler"/> with one
        /// <see cref="ObviNexAuthHandles"/> (a CCAuth handle per control plane) for the process.
        /// </summary>
        public static AuthenticationBuilder AddCwcAuthentication(this AuthenticationBuilder builder, Action<CwcAuthOptions> configureOptions)
        {
            builder.Services.TryAddSingleton<IObviNexAuthHandles, ObviNexAuthHandles>();
            builder.Services.TryAddSingleton<IAuthenticationCoreHandler<CwcAuthOptions>, ObviNexAuthenticationHandler>();
            return builder.AddScheme<CwcAuthOptions, CwcAuthenticationHandler>(CwcAuthOptions.Scheme, configureOptions);
        }
    }
}
