/*
 * Reads the monitor configuration settings and writes them as one dictionary. Each property of the
 * result that has a non-null value is stored under its property name as a string.
 */
using Obrotro.Fma.Sdk.CommonCmdlets;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Management.Automation;

namespace Obrotro.Monitor.Sdk.Commands
{
    [Cmdlet(VerbsCommon.Get, "MonitorConfiguration")]
    [OutputType(typeof(string))]
    public class GetMonitorConfigurationCommand : LoggingCmdletBase
    {
        protected override ReturnRecord Process()
        {
            Dictionary<string, string> properties = new Dictionary<string, string>();
            MonitorConfiguration result;
            var returnRecord = this.Proxy.GetConfigurationSettings(out result);

            try
            {
                // Case-insensitive parse of the returned code. An unknown or null value throws
                // ArgumentException and yields InvalidArguments, even after a successful call.
                var returnCode = Enum.Parse(typeof(ReturnCode), returnRecord.ReturnValue, true);
                
                if (!returnRecord.IsSuccess)
                {
                    return ReturnRecord.CreateRecord((ReturnCode)returnCode);
                }
            }
            catch (ArgumentException)
            {
                return ReturnRecord.CreateRecord(ReturnCode.InvalidArguments);
            }

            // Reached only on success, since failures return above.
            System.Reflection.PropertyInfo[] propertyInfos = result.GetType().GetProperties();

            foreach (System.Reflection.PropertyInfo item in propertyInfos)
            {
                if (item.GetValue(result, null) != null)
                {
                    // Invariant culture keeps numbers independent of the session culture, e.g. 1.5
                    // stays "1.5" rather than "1,5". Properties with null values are left out of
                    // the dictionary.
                    properties[item.Name] = Convert.ToString(item.GetValue(result, null), CultureInfo.InvariantCulture);
                }
            }

            if (returnRecord.IsSuccess)
            {
                // Written as a single object, not one entry at a time.
                WriteObject(properties);
            }

            return returnRecord;
        }
    }
}
