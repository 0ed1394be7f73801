/*
 * Export-ConfigConfiguration requests the configuration as a settings string through an out
 * parameter. It writes that string as one object on success and returns the record either way.
 */
namespace Obrotro.Configuration.Sdk.Management.Commands
{
    using System;
    using System.Management.Automation;

    using Obrotro.Fma.Sdk.CommonCmdlets;

    [Cmdlet(VerbsData.Export, "ConfigConfiguration")]
    public class ExportConfigConfigurationCommand : WcfCmdletBase
    {
        /// <summary>
        /// This is optional and passed on unchanged, so the service receives null when it is
        /// omitted.
        /// </summary>
        [Parameter]
        public String ExistingConfigLastChangeTime { get; set; }

        protected override ReturnRecord Process()
        {
            ReturnRecord returnRecord = Proxy.ExportConfigConfiguration(out var xmlSettingsStr, ExistingConfigLastChangeTime);

            if (returnRecord.IsSuccess)
            {
                WriteObject(xmlSettingsStr);
            }

            return returnRecord;
        }
    }
}
