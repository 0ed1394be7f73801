/*
 * Holds three settable values together: a return record, a provisioning scheme and a list of
 * validation failures.
 */
using Obrotro.Fma.Sdk.CommonCmdlets;
using System.Collections.Generic;

namespace Obrotro.MachineCreation.Sdk
{
    public sealed class ProvSchemeValidationResult
    {
        public ReturnRecord ReturnRecord { get; set; }
        public ProvisioningScheme ProvisioningScheme { get; set; }
        /// <summary>
        /// No list is created by default, so this stays null until a caller assigns one.
        /// </summary>
        public IList<ProvSchemeValidationFailure> ValidationFailures { get; set; }
    }
}
