using System.Collections.Generic;

namespace Obrotro.CloudServices.Directory.Api.Client.Models
{
    /// <summary>
    /// List of attributes requested in by API calls query.
    /// </summary>
    public sealed class RequestedAttributes
    {
        /// <summary>
        /// List of single attribute, a list of multiple ones or '+default'.
        /// </summary>
        public IList<string> Attributes { get; set; }
    }
}
