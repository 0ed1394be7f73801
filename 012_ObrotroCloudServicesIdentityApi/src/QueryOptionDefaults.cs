namespace Obrotro.CloudServices.Identity.Api
{
    using System.Diagnostics.CodeAnalysis;

    /// <summary>
    /// The item query option defaults that will be enforced by the service.
    /// </summary>
    [SuppressMessage("Microsoft.Design", "CA1034:NestedTypesShouldNotBeVisible", Justification = "Contains common defaults for input parameters.")]
    public static class QueryOptionDefaults
    {
        /// <summary>
        /// Gets the default filter query option.
        /// </summary>
        public const string Filter = "";

        /// <summary>
        /// Gets the default skip query option.
        /// </summary>
        public const int Skip = 0;

        /// <summary>
        /// Gets the default take query option.
        /// </summary>
        public const int Take = 100;
        
        /// <summary>
        /// Gets the default container query option.
        /// </summary>
        public const string Container = "";

        /// <summary>
        /// Gets the default recursive query option.
        /// </summary>
        public const bool Recursive = true;

        /// <summary>
        /// Gets the default include nested groups query option.
        /// </summary>
        public const bool IncludeNestedGroups = false;
    }
}
