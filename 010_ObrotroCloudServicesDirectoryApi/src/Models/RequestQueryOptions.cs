using System.Collections.Generic;

namespace Obrotro.CloudServices.Directory.Api.Client.Models
{
    /// <summary>
    /// Query options and limits when querying for users and objects.
    /// </summary>
    public sealed class RequestQueryOptions : FilterOptions
    {
        /// <summary>
        /// Attributes starts as "+default". Setting it to null reaches the provider-specific
        /// branches as null and is replaced only in the default branch.
        /// </summary>
        public RequestQueryOptions()
        {
            Attributes = new List<string> {"+default"};
        }

        /// <summary>
        /// A list of AD schema attribute names. Default: '+default'.
        /// </summary>
        public IList<string> Attributes { get; set; }
    }
}
