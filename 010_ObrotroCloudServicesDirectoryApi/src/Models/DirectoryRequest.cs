using System.Collections.Generic;

namespace Obrotro.CloudServices.Directory.Api.Client.Models
{
    /// <summary>
    /// Information to make a Directory request.
    /// </summary>
    public sealed class DirectoryRequest : DirectoryRequestBase
    {
        /// <summary>
        /// Requested AD schema attribute names. Optional.
        /// </summary>
        public IList<string> Attributes { get; set; }

        /// <summary>
        /// AD directory query options. Optional.
        /// </summary>
        public FilterOptions QueryParams { get; set; }
    }
}
