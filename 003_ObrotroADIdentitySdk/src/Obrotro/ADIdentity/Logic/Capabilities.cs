namespace Obrotro.ADIdentity.Logic
{
    using System.Collections.Generic;
    using System.Collections.ObjectModel;

    /// <summary>
    /// Static class containing constants that represent the capabilities of ADIdentity Snapin and service.
    /// </summary>
    public static class Capabilities
    {
        /// <summary>
        /// Boolean flag for validating AD accounts for add.
        /// </summary>
        public const string ValidateAddList = "ValidateAddList";

        /// <summary>
        /// Boolean flag for validating AD accounts for repair.
        /// </summary>
        public const string ValidateRepairList = "ValidateRepairList";

        /// <summary>
        /// Boolean flag for parameterized AD validate.
        /// </summary>
        public const string ParameterizedValidateAccounts = "ParameterizedValidateAccounts";

        /// <summary>
        /// Boolean flag for validating AD accounts for remove.
        /// </summary>
        public const string ValidateRemoveList = "ValidateRemoveList";

        /// <summary>
        /// Boolean flag for AD Identity Unique.
        /// </summary>
        public const string AddIdentityUnique = "AddIdentityUnique";

        /// <summary>
        /// Boolean flag for AD Identity Pool Parameterized.
        /// </summary>
        public const string NewIdentityPoolParameterized = "NewIdentityPoolParameterized";

        /// <summary>
        /// Boolean flag for Import Identity Pool Parameterized.
        /// </summary>
        public const string ImportIdentityPoolParameterized = "ImportIdentityPoolParameterized";

        /// <summary>
        /// Boolean flag for Feature Toggle.
        /// </summary>
        public const string FeatureToggle = "FeatureToggle";

        /// <summary>
        /// Boolean flag for Set Identity Pool Parameterized.
        /// </summary>
        public const string SetIdentityPoolParameterized = "SetIdentityPoolParameterized";

        /// <summary>
        /// Keys of the new capabilities being supported in Jasper release.
        /// </summary>
        public static readonly IList<string> JasperAddedCapabilities = new ReadOnlyCollection<string>(new List<string>()
        {
            "DelegatedAdministration",
            "ConfigurationLogging",
        });
    }
}
