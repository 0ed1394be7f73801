/*
 * Declares the Get-SfTask cmdlet: only the optional, positional TaskId filter is added here, and
 * retrieval is left to CommonGetCmdletBase.
 */
using System;
using System.Management.Automation;
using Obrotro.Fma.Sdk.CommonCmdlets;
using Obrotro.Fma.Sdk.Filtering;

namespace Obrotro.Storefront.Sdk.Commands
{
    [Cmdlet(VerbsCommon.Get, "SfTask", DefaultParameterSetName = "AllScripts")]
    [OutputType(typeof(Task))]
    public class GetSfTaskCommand : CommonGetCmdletBase
    {
        #region Parameters

        [FilterParameter()]
        [Parameter(Position = 1)]
        public Guid TaskId { get; set; }

        #endregion
    }
}
