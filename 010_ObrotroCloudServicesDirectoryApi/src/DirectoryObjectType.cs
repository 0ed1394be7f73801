namespace Obrotro.CloudServices.Directory.Api.Client
{
    /// <summary>
    /// Indicates the type of object, e.g. User or Group
    /// </summary>
    public enum DirectoryObjectType
    {
        /// <summary>
        /// Person.
        /// </summary>
        User = 0,

        /// <summary>
        /// Group.
        /// </summary>
        Group,

        /// <summary>
        /// Undefined.
        /// </summary>
        Undefined = int.MaxValue
    }
}
