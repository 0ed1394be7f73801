using System;
using System.Management.Automation;

namespace Obrotro.Fma.Sdk.CommonCmdlets
{
    /// <summary>
    /// A logging cmdlet base class for those cmdlets that require just logging functionality. 
    /// </summary>
    public abstract class LoggingCmdletBase<T> : WcfCmdletBase<T> where T: class
    {
        /// <summary>
        /// Optional identifier used to link log information together when executing cmdlets.
        /// </summary>
        [Parameter]
        public Guid? LoggingId { get; set; }
        /// <summary>
        /// Only the constants reach the base; LoggingId is bound by PowerShell later, after
        /// construction.
        /// </summary>
        protected LoggingCmdletBase(IConstants constants) : base(constants)
        {
        }
    }

    /// <summary>
    /// A base class for connection related CommonCmdlets which only require logging functionality. 
    /// </summary>
    public abstract class LoggingCommonCmdletBase : CommonCmdletBase
    {
        /// <summary>
        /// Optional identifier used to link log information together when executing cmdlets.
        /// </summary>
        [Parameter]
        public Guid? LoggingId { get; set; }
        /// <summary>
        /// LoggingId is declared again here because this type derives from CommonCmdletBase, not
        /// from LoggingCmdletBase, so it cannot inherit that parameter.
        /// </summary>
        protected LoggingCommonCmdletBase(IConstants constants) : base(constants)
        {
        }
    }
}
