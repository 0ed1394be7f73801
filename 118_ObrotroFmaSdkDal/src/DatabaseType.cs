namespace Obrotro.Fma.Sdk.Dal
{
    /// <summary>
    /// Target storage system type.
    /// </summary>
    public enum DatabaseType
    {
        /// <summary>
        /// The only supported target; linking rejects any other value.
        /// </summary>
        SqlServer
    }
}
