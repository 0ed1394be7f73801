using System;
using System.Collections;
using System.Linq;
using System.Management.Automation;
using System.Management.Automation.Runspaces;

namespace Obrotro.MachineCreation.Sdk
{
    /// <summary>
    ///     Converts a cmdlet parameter holding ProvisionedVirtualMachine objects or strings into virtual machine name strings.
    /// </summary>
    [CLSCompliant(false)]
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field)]
    public sealed class ProvisionedVirtualMachineArrayToStringArrayAttribute : ArgumentTransformationAttribute
    {
        /// <summary>
        /// Overrides ArgumentTransformationAttribute.Transform to transform a ProvisionedVirtualMachine, a string
        /// or a collection of them into a VM name string or an array of them.
        /// </summary>
        public override object Transform(EngineIntrinsics engineIntrinsics, object inputData)
        {
            var psObject = inputData as PSObject;
            // PowerShell may pass values wrapped in PSObject; unwrapping first lets the type
            // checks below match.
            var transformedInputData = psObject != null ? psObject.BaseObject : inputData;
            var provVm = transformedInputData as ProvisionedVirtualMachine;
            if (provVm != null)
                return provVm.VMName;

            var arrayInputData = transformedInputData as IEnumerable;
            // A string is itself IEnumerable, so it must be returned whole rather than split into
            // characters.
            if (arrayInputData == null || transformedInputData is string)
                return transformedInputData.ToString();

            // Each element is transformed recursively, so a nested collection becomes a nested
            // array and a PSObject-wrapped machine becomes its name; null elements are dropped by
            // OfType.
            return arrayInputData.OfType<object>().Select(x => Transform(engineIntrinsics, x)).ToArray();
        }
    }
}
