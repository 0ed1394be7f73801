/*
 * Contract for checking an incoming authentication header and for producing outgoing ones. Most
 * AuthenticateHeader overloads differ only in how the URL and request headers are passed, and they
 * return a bool, some with extra out values. Other forms return an AuthorizationResult, and the
 * async form adds an ACL check. Implementations are disposable settings observers, so they follow
 * that interface's Initialize/Shutdown lifecycle.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using Obrotro.CloudServices.Security.CCAuth;
using Obrotro.CloudServices.Security.CCAuth.Net;
using Obrotro.Fma.Sdk.Utilities.Logging;

namespace Obrotro.Fma.Sdk.Identity.Interface
{
	public interface IIdentityAuthenticationProvider: IDisposable, IIdentitySettingsObserver
	{
        
        /// <summary>
        /// Takes the URL as a string; the next overload takes a Uri in the same position.
        /// </summary>
        bool AuthenticateHeader(string header, AuthenticationSettings authSettings, string url = null, string loggingId = null);

        bool AuthenticateHeader(string header, AuthenticationSettings authSettings, Uri url, string loggingId = null);

        bool AuthenticateHeader(string header,
                                AuthenticationSettings authSettings,
                                Uri                    url,
                                IEnumerable<KeyValuePair<string, IEnumerable<string>>> headers,
                                string                 loggingId = null
        );

        /// <summary>
        /// Besides the bool result, this overload hands back the service name and service instance
        /// id through out parameters.
        /// </summary>
        bool AuthenticateHeader(
            string header,
            AuthenticationSettings authSettings, Uri url,
            IEnumerable<KeyValuePair<string, IEnumerable<string>>> headers,
            out string serviceName,
            out string serviceInstanceId,
            string loggingId = null);

        bool AuthenticateHeader(
            string header,
            AuthenticationSettings authSettings, Uri url,
            IEnumerable<KeyValuePair<string, string[]>> headers,
            string loggingId = null
            );

        /// <summary>
        /// Takes the headers as a NameValueCollection; the next overload also returns an
        /// isMultiTenantServiceKey flag.
        /// </summary>
        bool AuthenticateHeader(
            string header,
            AuthenticationSettings authSettings,
            Uri url,
            NameValueCollection headers,
            string loggingId = null
        );

        bool AuthenticateHeader(
            string header,
            AuthenticationSettings authSettings,
            Uri url,
            NameValueCollection headers,
            out bool isMultiTenantServiceKey,
            string loggingId = null
        );

		bool AuthenticateHeader(
			string header,
			AuthenticationSettings authSettings, Uri url,
			out string serviceName,
			string loggingId = null);

		/// <summary>
		/// Every argument after authSettings is optional; this form returns an AuthorizationResult
		/// instead of a bool and accepts a caller-supplied request handler and logger.
		/// </summary>
		AuthorizationResult AuthenticateHeader(
            string header, 
            AuthenticationSettings authSettings, 
            Uri uri = null, 
            HttpMethod method = null, 
            IRequestHandler localRequestHandler = null,
            bool disposeLocalHandler = true,
            IFmaLog logger = null
        );

        /// <summary>
        /// The CancellationToken has no default and comes before the optional handler arguments, so
        /// it must always be passed.
        /// </summary>
        Task<AuthorizationResult> AuthenticateHeaderWithAclCheckAsync(
            string header,
            HttpMessage requestMessage,
            AuthenticationSettings authSettings,
            CancellationToken cancellationToken,
            IRequestHandler localRequestHandler = null,
            bool disposeLocalHandler = true,
            IFmaLog logger = null
        );


        string GenerateAuthenticationHeader(Uri targetUri, string loggingId = null);

        /// <summary>
        /// The timeout is an int in milliseconds, and unlike the first overload this one takes no
        /// loggingId.
        /// </summary>
        string GenerateAuthenticationHeader(Uri  trustUri, string clientId, string clientSecret, int timeoutInMilliSeconds);

	}
}
