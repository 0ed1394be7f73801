namespace Obrotro.Fma.Sdk.Dal
{
    /// <summary>
    /// Used to select the action to be performed by the SQL script once it is created.
    /// </summary>
    public enum DatabaseScriptAction
    {
        /// <summary>
        /// Action the generated script is to perform once created.
        /// </summary>
        CreateSchema,
        AddController,              
        RemoveController,
        MirrorController
    }
}
