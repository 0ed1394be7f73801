namespace Obrotro.Host.Sdk
{
    /// <summary>
    /// Prefix sits before each cmdlet noun; changing it renames every command.
    /// </summary>
    internal static class Standard
    {
        /// <summary>
        /// A noun prefix for Windows PowerShell cmdlets and their parameters.
        /// </summary>
        public const string Prefix = "Hyp";
    }
}
