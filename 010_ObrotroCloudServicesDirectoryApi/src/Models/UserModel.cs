using System.Collections.Generic;

namespace Obrotro.CloudServices.Directory.Api.Client.Models
{
    /// <summary>
    /// User model output from API.
    /// Contains list of AD schema attribute names and their corresponding values.
    /// Also contains DirectoryObjectType to quickly identify whether this is a User or Group.
    /// Also contains list of groups this user belongs to.
    /// </summary>
    public sealed class UserModel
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
        /// Groups of the user, each as attribute name to value; filled when IncludeGroups was
        /// requested.
        /// </summary>
        public IList<IDictionary<string,string>> Groups { get; set; }

        /// <summary>
        /// Extra properties whose values are not restricted to strings, so they deserialize as
        /// object.
        /// </summary>
        public IDictionary<string,object> PropertiesEx { get; set; }

        /// <summary>
        /// Directory environment context
        /// </summary>
        public IDirectoryContext DirectoryContext { get; set; }
    }
}
