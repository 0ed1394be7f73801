namespace Obrotro.Configuration.Sdk.Commands
{
    using System;
    using System.Collections.Generic;
    using Obrotro.Fma.Sdk.CommonCmdlets;
    using Obrotro.Configuration.Sdk;

    /// <summary>
    ///      Provides a common set of functionality for all new cmdlet commands.
    /// </summary>
    /// <typeparam name="TObject">The type that the new method returns.</typeparam>
    public abstract class NewCmdletBase<TObject> : BaseCmdletBase where TObject : class
    {
        /// <summary>
        /// Unlike the set form, it creates one object from the collected values with no object
        /// references.
        /// </summary>
        protected delegate ReturnRecord ProxyNewMethod(out TObject newObject, Dictionary<string, object> values, Guid? loggingId);

        /// <summary>
        ///     Gets or sets the proxy call.
        /// </summary>
        protected NewCmdletBase<TObject>.ProxyNewMethod ProxyCall { get; set; }

        /// <summary>
        ///      Calls the proxy new method.  Subclasses can override this to customize the call to the proxy.
        /// </summary>
        /// <param name="newObject">The newly created SDK object.</param>
        /// <param name="values">The parameter values.</param>
        /// <param name="loggingId">The logging id.</param>
        /// <returns>The <see cref="ReturnRecord"/>.</returns>
        protected virtual ReturnRecord MakeProxyCall(out TObject newObject, Dictionary<string, object> values, Guid? loggingId)
        {
            return this.ProxyCall(out newObject, values, loggingId);
        }

        /// <summary>
        ///      Execute the requested command logic.
        /// </summary>
        /// <returns>
        ///      Command operation result.
        /// </returns>
        protected override ReturnRecord Process()
        {
            TObject output;
            // Runs for each pipeline record, so each record creates its own object.
            var rec = this.MakeProxyCall(out output, this.CollectParameters(), this.LoggingId);
            if (rec.IsSuccess)
            {
                // Written only on success; a failed record is returned for the base class to
                // report.
                this.WriteObject(output);
            }

            return rec;
        }
    }
}
