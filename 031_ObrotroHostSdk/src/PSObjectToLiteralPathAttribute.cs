using System;
using System.Collections.Generic;
using System.Management.Automation;

namespace Obrotro.Host.Sdk
{
    /// <summary>
    /// Handles conversion from a PS object to LiteralPath
    /// </summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field)]
    [CLSCompliant(false)]
    public sealed class PSObjectToLiteralPathAttribute : ArgumentTransformationAttribute
    {
        /// <summary>
        /// Performs the argument transformation. It returns whatever type it was passed
        /// unless the input object is a PSObject wrapping a HypervisorObject, HypervisorConnection
        /// or HostingUnit. In that case, it returns the PSPath member of the PSObject as a String.
        /// </summary>
        /// <param name="engineIntrinsics">
        /// The engine APIs for the Windows PowerShell language.
        /// </param>
        /// <param name="inputData">
        /// The object to convert.
        /// </param>
        /// <returns>
        /// The converted object.
        /// </returns>
        public override object Transform(EngineIntrinsics engineIntrinsics, object inputData)
        {
            // Only PSPath is checked, and it must be a string exactly.
            Dictionary<string /*name*/, Type /*value*/> PSMembersOfSpecificType = new Dictionary<string, Type>();
            PSMembersOfSpecificType.Add("PSPath", typeof(string));

            var inputAsPSObject = inputData as PSObject;
            if (inputAsPSObject != null)
            {
                // Only these three wrapped types give their path; the comparison is exact, so
                // subclasses of them are passed through unchanged.
                if (
                     inputAsPSObject.BaseObject.GetType() != typeof(HypervisorObject) 
                     &&
                     inputAsPSObject.BaseObject.GetType() != typeof(HypervisorConnection)
                     &&
                     inputAsPSObject.BaseObject.GetType() != typeof(HostingUnit)
                   )
                    return inputData;

                var members = inputAsPSObject.Properties;
                foreach (KeyValuePair<string, Type> property in PSMembersOfSpecificType)
                {
                    // A missing PSPath, or one holding another type, falls through and returns the
                    // original object.
                    if (members.Match(property.Key).Count > 0 && members[property.Key].Value.GetType() == property.Value)
                    {
                        return members["PSPath"].Value.ToString();
                    }
                }
            }
            // Non-PSObject input, including raw HypervisorObject values, reaches here unchanged.
            return inputData;
        }
    }
}
