/*
 * Removes rights from the named administrator by sending a Right array and the logging id to the
 * service. The array depends on the parameter set: Single builds one Right from Scope and Role;
 * All builds one Right with the empty Guid as scope when the switch is set; Multiple passes piped
 * Right objects through. Process runs once per pipeline record, so piped input makes one service
 * call per record.
 */
using Obrotro.Fma.Sdk.CommonCmdlets;
using System;
using System.Management.Automation;

namespace Obrotro.DelegatedAdmin.Sdk.Commands
{
    [Cmdlet(VerbsCommon.Remove, "AdminRight")]
    public class RemoveAdminRightCommand : LoggingCmdletBase
    {
        [Parameter(ParameterSetName = "Single", Mandatory = true)]
        public string Scope { get; set; }

        [Parameter(ParameterSetName = "Single", Mandatory = true)]
        [Parameter(ParameterSetName = "All", Mandatory = true)]
        public string Role { get; set; }

        [Parameter(ParameterSetName = "Multiple", Mandatory = true, ValueFromPipeline = true, Position = 1)]
        public Right[] InputObject { get; set; }

        [Parameter(Mandatory = true)]
        public string Administrator { get; set; }

        [Parameter(ParameterSetName = "All", Mandatory = false)]
        public SwitchParameter All { get; set; }

        protected override ReturnRecord Process()
        {
            if (ParameterSetName.Equals("Single"))
            {
                InputObject = new[] { new Right(Scope, Role) };
            }
            else if (ParameterSetName.Equals("All"))
            {
                if (All)
                {
                    // The empty Guid's string form stands in the scope position of the Right built
                    // for the All switch.
                    InputObject = new[] { new Right(Guid.Empty.ToString(), Role) };
                }
                else
                {
                    InputObject = new[] { new Right(Scope, Role) };
                }
            }

            return Proxy.RemoveRight(InputObject, Administrator, LoggingId);
        }
    }
}
