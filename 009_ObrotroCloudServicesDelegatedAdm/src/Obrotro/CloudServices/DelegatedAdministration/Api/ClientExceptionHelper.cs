namespace Obrotro.CloudServices.DelegatedAdministration.Api
{
    using System.Net.Http;
    using System.Threading.Tasks;

    /// <summary>
    /// Provides a standard implementation for converting an HttpResponseMessage to a client exception
    /// </summary>
    internal sealed class ClientExceptionHelper
    {
        /// <summary>
        /// Create a client exception based on the response passed in
        /// </summary>
        /// <param name="response">Http response to be converted</param>
        /// <returns>Exception resulting from invalid Http Response</returns>
        public static async Task<DelegatedAdministrationClientException> DelegatedAdministrationClientException(HttpResponseMessage response)
        {
            // Content can be null on a response, so a missing body becomes an empty string rather
            // than a null reference; ConfigureAwait(false) avoids resuming on the caller's
            // synchronization context.
            string content = response.Content != null ? await response.Content.ReadAsStringAsync().ConfigureAwait(false) : string.Empty;

            // The reason phrase fills both the first and second arguments.
            return new DelegatedAdministrationClientException(response.ReasonPhrase, response.ReasonPhrase, content, response.StatusCode, null);
        }
    }
}
