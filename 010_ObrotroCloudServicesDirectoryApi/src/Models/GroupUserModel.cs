using System.Collections.Generic;

namespace Obrotro.CloudServices.Directory.Api.Client.Models
{
    /// <summary>
    /// One member returned from a group query. DirectoryContext is deserialized through the
    /// converter declared on IDirectoryContext.
    /// </summary>
    public sealed class GroupUserModel
    {
        /// <summary>
        /// Key - attribute name, Value - attribute value.
        /// </summary>
        public IDictionary<string, string> Identity { get; set; }

        /// <summary>
        /// Object type.
        /// </summary>
        public DirectoryObjectType Type { get; set; }

        /// <summary>
        /// Directory environment context
        /// </summary>
        public IDirectoryContext DirectoryContext { get; set; }
    }
}
