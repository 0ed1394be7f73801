namespace Obrotro.Fma.Sdk.CommonCmdlets
{
    using System.Globalization;
    using System.Resources;

    /// <summary>
    /// Helper that resolves String from a specific service status code.
    /// </summary>
    /// <seealso cref="ReturnCodes" />
    public class StatusCodes
    {
        private readonly string serviceStatusTypeName;
        private readonly ResourceManager resourceManager;
        private readonly CultureInfo culture;

        /// <summary>
        /// Gets the name of the service status type.
        /// </summary>
        public string ServiceStatusTypeName => this.serviceStatusTypeName;

        /// <summary>
        /// Initializes a new instance of the <see cref="StatusCodes"/> class.
        /// </summary>
        /// <param name="serviceStatusTypeName">Name of the service status type.</param>
        /// <param name="resourceManager">The resource manager.</param>
        /// <param name="culture">The culture.</param>
        public StatusCodes(string serviceStatusTypeName, ResourceManager resourceManager, CultureInfo culture)
        {
            // The type name is only stored here; GetString does not use it when looking up a code.
            this.serviceStatusTypeName = serviceStatusTypeName;
            this.resourceManager = resourceManager;
            this.culture = culture;
        }

        /// <summary>
        /// Gets the string representation of the enum.
        /// </summary>
        /// <param name="code">The code to convert.</param>
        /// <returns>The corresponding message</returns>
        public string GetString(string code)
        {
            // The lookup uses the culture fixed at construction and returns null when the code has
            // no resource.
            return this.resourceManager.GetString(code, this.culture);
        }
    }
}
