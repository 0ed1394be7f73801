using System;
using System.Collections.Generic;
using System.Management.Automation;

namespace Obrotro.Host.Sdk
{
    /// <summary>
    /// Attribute to tell the runtime engine to convert a PSObject to a HostingUnit
    /// if it has the correct members.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field)]
    [CLSCompliant(false)]
    public sealed class PSObjectToHostingUnitAttribute : ArgumentTransformationAttribute
    {
        /// <summary>
        /// Performs the argument transformation. It returns whatever type it was passed
        /// unless the input object is a PSObject that contains all the HostingUnit properties.
        /// In that case, it converts the PSObject to a HostingUnit since
        /// PowerShell.NET cannot do that conversion implicitly.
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
            // The table lists every property a PSObject must carry, each with its exact runtime
            // type, before it is rebuilt as a HostingUnit; one missing or differently typed member
            // leaves the input unchanged.
            Dictionary<string /*name*/, Type /*value*/> PSMembersOfHostingUnit = new Dictionary<string, Type>();
            //to convert into a hosting unit, all of the properties have to exist in the object
            PSMembersOfHostingUnit.Add("HostingUnitUid", typeof(Guid));
            PSMembersOfHostingUnit.Add("HostingUnitName", typeof(String));
            PSMembersOfHostingUnit.Add("HypervisorConnection", typeof(HypervisorConnection));
            PSMembersOfHostingUnit.Add("RootPath", typeof(String));
            PSMembersOfHostingUnit.Add("RootId", typeof(String));
            PSMembersOfHostingUnit.Add("NetworkPath", typeof(String));
            PSMembersOfHostingUnit.Add("NetworkId", typeof(String));
            PSMembersOfHostingUnit.Add("Storage", typeof(Storage[]));
            PSMembersOfHostingUnit.Add("VMTaggingEnabled", typeof(bool));

            // An actual HostingUnit needs no conversion and is passed straight through.
            if (inputData is HostingUnit)
                return inputData;

            var inputAsPSObject = inputData as PSObject;
            if (inputAsPSObject != null)
            {
                var members = inputAsPSObject.Properties;
                Boolean allPropertiesExist = true;
                foreach (KeyValuePair<string, Type> property in PSMembersOfHostingUnit)
                {
                    // The type check uses exact equality, so a derived type or a null value fails
                    // the match; a null value would throw in GetType, so the property must hold a
                    // value.
                    if (members.Match(property.Key).Count == 0 || members[property.Key].Value == null || !(members[property.Key].Value.GetType() == property.Value))
                    {
                        allPropertiesExist = false;
                        // One failed property settles the outcome, so the rest are not checked.
                        break;
                    }
                }
                if (allPropertiesExist)
                {
                    // Every cast here is covered by the type check above, so none of them can fail
                    // for an input that reached this point.
                    return new HostingUnit()
                    {
                        Storage = ((Storage[])(members["Storage"].Value)),
                        RootPath = (members["RootPath"].Value.ToString()),
                        RootId = (members["RootId"].Value.ToString()),
                        HypervisorConnection = ((HypervisorConnection)(members["HypervisorConnection"].Value)),
                        HostingUnitUid = ((Guid)(members["HostingUnitUid"].Value)),
                        HostingUnitName = (members["HostingUnitName"].Value.ToString()),
                        NetworkId = (members["NetworkId"].Value.ToString()),
                        NetworkPath = (members["NetworkPath"].Value.ToString()),
                        VMTaggingEnabled = ((bool)members["VMTaggingEnabled"].Value),
                    };
                }
                else
                {
                    // Unconvertible input goes back unchanged and binding decides whether it fits
                    // the parameter.
                    return inputData;
                }
            }
            else
            {
                return inputData;
            }
        }
    }
}
