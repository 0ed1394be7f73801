using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Obrotro.Storefront.Logic
{
    /// <summary>
    /// Capability names as strings, so they can be compared against capability lists exchanged with
    /// the service.
    /// </summary>
    public static class Capabilities
    {
        /// <summary>
        /// These capabilities are added as part of Arthur.
        /// </summary>
        public const string EnhancedDiagnostics        = "EnhancedDiagnostics";
        public const string FullStoreFrontURLs         = "FullStoreFrontURLs";
        /// <summary>
        /// FeatureToggle is not in ArthurAddedCapabilities, so code that checks that list never
        /// sees it.
        /// </summary>
        public const string FeatureToggle              = "FeatureToggle";

        /// <summary>
        /// list of the capabilities added as part of Arthur
        /// </summary>
        public static readonly IList<string> ArthurAddedCapabilities = new ReadOnlyCollection<string>(
            new List<string> {
                EnhancedDiagnostics,
                FullStoreFrontURLs,
            });
    }
}
