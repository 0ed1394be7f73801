namespace Obrotro.Fma.Sdk.CommonCmdlets
{
    using System.Resources;

    /// <summary>
    /// Helper that resolves return code string from ReturnRecord ReturnCode or ReturnType + ReturnValue-combinations.
    /// </summary>
    /// <remarks>
    /// Used for both User-, Admin- and ServiceStatus-return codes.
    /// </remarks>
    public static class ReturnCodes
    {
        /// <summary>
        /// The resource name is built from nameof parts, so renaming those namespaces or classes
        /// changes which resource file is looked up.
        /// </summary>
        private static readonly ResourceManager ReturnCodeResourceManager = new ResourceManager($"{nameof(Obrotro)}.{nameof(Fma)}.{nameof(Sdk)}.{nameof(CommonCmdlets)}.Resources.ReturnCode", typeof(Resources.ReturnCode).Assembly);

        /// <summary>
        /// Gets the string representation of the enum.
        /// </summary>
        /// <param name="code">The code to convert.</param>
        /// <returns>The corresponding message</returns>
        public static string GetString(ReturnCode code)
        {
            // The enum member name is used as the resource key.
            return GetString(code.ToString());
        }

        /// <summary>
        /// Gets the string representation of the enum.
        /// </summary>
        /// <param name="code">The code to convert.</param>
        /// <returns>The corresponding message</returns>
        public static string GetString(string code)
        {
            // Returns null when the key has no entry, and callers treat that as an unknown code.
            return ReturnCodeResourceManager.GetString(code, Resources.ReturnCode.Culture);
        }
    }
}
