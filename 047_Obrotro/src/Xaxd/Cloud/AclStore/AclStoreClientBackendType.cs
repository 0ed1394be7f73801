namespace Obrotro.Xaxd.Cloud.AclStore
{
    /// <summary>
    /// The type that can be used to indicate the intended backend during client instantiation.
    /// </summary>
    public enum AclStoreClientBackendType
    {
        /// <summary>
        /// Used to indicate that the intended backend is HTTP.
        /// </summary>
        Http,

        /// <summary>
        /// Used to indicate that the intended backend is a local JSON file.
        /// </summary>
        File
    }
}
