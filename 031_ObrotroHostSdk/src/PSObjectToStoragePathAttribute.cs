using System;
using System.Management.Automation;

namespace Obrotro.Host.Sdk
{
    /// <summary>
    /// Attribute to tell the runtime engine to convert a PSObject to a storage path if it has the correct members.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field)]
    [CLSCompliant(false)]
    public sealed class PSObjectToStoragePathAttribute : ArgumentTransformationAttribute
    {
        /// <summary>
        /// Performs the argument transformation. If the input type is a PSObject, it extracts and returns the storage path
        /// from the PSObject. Otherwise, it returns whatever type it was passed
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
            var inputAsPSObject = inputData as PSObject;
            if(inputAsPSObject != null)
            {
                // Only a wrapped HypervisorObject is turned into its FullPath; any other PSObject
                // is returned as it came.
                var psBaseObject = inputAsPSObject.BaseObject as HypervisorObject;
                if (psBaseObject == null)
                    return inputData;
                else
                    return psBaseObject.FullPath;
            }
            // Input that is not a PSObject, such as a plain string path, is passed through
            // unchanged.
            return inputData;
        }
    }

}
