using System;
using System.Management.Automation;
using System.ServiceModel;
using Obrotro.Fma.Sdk.CommonCmdlets;

namespace Obrotro.DelegatedAdmin.Sdk.Commands
{
    /// <summary>
    /// AddAdminRight objects run the AddAdminRight method.
    /// </summary>
    [Cmdlet(VerbsCommon.Add, "AdminRight")]
    public class AddAdminRightCommand : LoggingCmdletBase
    {
        /// <summary>
        /// Gets or sets the Scope value.
        /// </summary>
        [Parameter(Mandatory=true, ParameterSetName="Single")]
        public string Scope { get; set; }

        /// <summary>
        /// Gets or sets the Role value.
        /// </summary>
        [Parameter(Mandatory = true, ParameterSetName = "Single")]
        [Parameter(Mandatory = true, ParameterSetName = "All")]
        public string Role { get; set; }

        /// <summary>
        /// Gets or sets the InputObject value.
        /// </summary>
        [Parameter(Mandatory = true, ParameterSetName = "Multiple", Position = 1, ValueFromPipeline = true)]
        public Right[] InputObject { get; set; }

        /// <summary>
        /// Gets or sets the Administrator value.
        /// </summary>
        [Parameter(Mandatory = true)]
        public string Administrator { get; set; }

        /// <summary>
        /// All administrators - only valid for predefined roles.
        /// </summary>
        [Parameter(Mandatory = false, ParameterSetName = "All")]
        public SwitchParameter All { get; set; }

        /// <summary>
        /// The process block.
        /// </summary>
        protected override ReturnRecord Process()
        {
            // If he specified a single Scope + Role, construct an InputObject
            if (ParameterSetName.Equals("Single"))
            {
                // The Single set is turned into a one-element InputObject so all sets go through
                // the same AddRight call.
                InputObject = new Right[] { new Right(Scope, Role) };
            }

            // If he specified a predefined role + All, build up an unfiltered query
            if (ParameterSetName.Equals("All") && All)
            {
                // An empty Guid as the scope stands for every scope. Without the All switch in
                // this set, InputObject stays null and is passed on as it is.
                InputObject = new Right[] { new Right(Guid.Empty.ToString(), Role) };
            }

            // Each pipeline record makes its own service call.
            return Proxy.AddRight(InputObject, Administrator, LoggingId);
        }
    }
}
