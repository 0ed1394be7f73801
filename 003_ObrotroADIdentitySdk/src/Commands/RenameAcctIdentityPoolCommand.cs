using System;
using System.Management.Automation;

using Obrotro.Fma.Sdk.CommonCmdlets;
using System.Diagnostics.CodeAnalysis;

namespace Obrotro.ADIdentity.Sdk.Commands
{
    /// <summary>
    /// Renames an identity pool chosen by name or by unique identifier. With PassThru the renamed
    /// pool can be written to the pipeline.
    /// </summary>
    [Cmdlet(VerbsCommon.Rename, "AcctIdentityPool")]
    [OutputType(typeof(IdentityPool))]
    [SuppressMessage("Microsoft.Design", "CA1033:InterfaceMethodsShouldBeCallableByChildTypes")]
    public class RenameAcctIdentityPoolCommand : LoggingCmdletBase
    {
        /// <summary>
        /// Position 1 lets the current name be given without naming the parameter; the new name
        /// then takes position 2.
        /// </summary>
        [Parameter(Mandatory = true, Position = 1, ParameterSetName = "ByName", ValueFromPipelineByPropertyName = true)]
        [ValidateLength(1, 64)]
        public string IdentityPoolName { get; set; }

        /// <summary>
        /// Unique identifier of the identity pool to rename.
        /// </summary>
        [Parameter(Mandatory = true, ParameterSetName = "ByID")]
        public Guid IdentityPoolUid { get; set; }

        /// <summary>
        /// New identity pool name
        /// </summary>
        [Parameter(Mandatory = true, Position = 2, ParameterSetName = "ByName", ValueFromPipelineByPropertyName = true)]
        [Parameter(Mandatory = true, ParameterSetName = "ByID")]
        [ValidateLength(1, 64)]
        [ValidateCharacters("\\/;:#.*?=<>|[]()\"'")]
        public string NewIdentityPoolName { get; set; }

        /// <summary>
        /// Flag indicating whether new idntity pool object is to be returned
        /// </summary>
        [Parameter(Mandatory = false, ParameterSetName = "ByName", ValueFromPipelineByPropertyName = true)]
        [Parameter(Mandatory = false, ParameterSetName = "ByID")]
        public SwitchParameter PassThru { get; set; }

        /// <summary>
        /// Implementation of process
        /// </summary>
        /// <returns>Record of status details from server</returns>
        protected override ReturnRecord Process()
        {
            IdentityPool identityPool;
            // PassThru is passed to the server, which fills identityPool through the out
            // parameter.
            ReturnRecord result = Proxy.RenameIdentityPool(out identityPool, IdentityPoolName, IdentityPoolUid, NewIdentityPoolName, PassThru, LoggingId);
            // The pool is written only on success. Without PassThru the server may leave it null,
            // and a null would then be written.
            if (result.Matches(AdIdentityStatus.Success))
            {
                WriteObject(identityPool);
            }
            // The status is returned even on failure, so the base class can report it.
            return result;
        }
    }
}
