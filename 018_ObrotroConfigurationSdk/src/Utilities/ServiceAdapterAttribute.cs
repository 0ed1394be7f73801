namespace Obrotro.Configuration.Sdk.Utilities
{
    using Obrotro.Fma.Sdk.CommonCmdlets;

    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Linq;
    using System.Management.Automation;

    /// <summary>
    /// The ServiceAdapterAttribute tries to convert only specific wrong object to service class.
    /// E.g. if ServiceInstance has a Service property typed as Service and you assign a string it will be convert to Service { MachineName = stringvalue }.
    /// This is done to keep backward compatibility for commandlets in all versions before 39.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Property, AllowMultiple = false)]
    public sealed class ServiceAdapterAttribute : ArgumentTransformationAttribute
    {
        /// <summary>
        /// ServiceAdapterAttribute object transform method.
        /// </summary>
        /// <param name="engineIntrinsics">Ignored</param>
        /// <param name="inputData">Data to transform</param>
        /// <returns>Result of the transformation</returns>
        public override object Transform(EngineIntrinsics engineIntrinsics, object inputData)
        {
            // A list is converted element by element; any other input, including a single object,
            // is converted as one value.
            var inputList = inputData as IList;
            if (inputList == null)
            {
                return ConvertObjectToService(inputData);
            }

            // The result is a new List<object>, so elements that cannot be converted stay in place
            // unchanged rather than being dropped.
            return inputList.Cast<object>().Select(inputObject => ConvertObjectToService(inputObject)).ToList();
        }

        /// <summary>
        /// Convert the object to Service
        /// </summary>
        /// <param name="inputData">Data to transform</param>
        /// <returns>Result of the transformation</returns>
        private static object ConvertObjectToService(object inputData)
        {
            // A PSObject is unwrapped only when it wraps a Service; a wrapped string or int is
            // returned as given and is not converted.
            PSObject inputObjectPs = inputData as PSObject;
            if (inputObjectPs != null)
            {
                PSObject inputPSObject = inputData as PSObject;
                if (inputPSObject.BaseObject is Service)
                {
                    return inputPSObject.BaseObject;
                }
            }
            else
            {
                // A plain string is taken as a machine name, for example "host1" becomes a Service
                // with MachineName "host1".
                string str = inputData as string;
                if (str != null)
                {
                    return new Service() { MachineName = str };
                }

                // A boxed int is taken as a Uid; other numeric types such as long are not matched
                // here.
                if (inputData is int)
                {
                    return new Service() { Uid = (int)inputData };
                }
            }

            // Null and every other type pass through untouched, leaving PowerShell's own parameter
            // binding to accept or reject them.
            return inputData;
        }
    }
}
