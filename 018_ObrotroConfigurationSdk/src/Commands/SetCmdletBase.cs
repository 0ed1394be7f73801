using Obrotro.Fma.Sdk.CommonCmdlets;
namespace Obrotro.Configuration.Sdk.Commands
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Management.Automation;
    using System.Security;
    using System.ServiceModel;
    using Obrotro.Fma.Sdk.CommonCmdlets;
    using Obrotro.Fma.Sdk.Filtering;
    using Obrotro.Configuration.Sdk;

    /// <summary>
    ///     Provides a common parent for all set cmdlet commands. Implements functionality common to all set cmdlets.
    /// </summary>
    /// <typeparam name="TObject">The type that the set method returns</typeparam>
    public abstract class SetCmdletBase<TObject> : BaseCmdletBase where TObject : class
    {
        /// <summary>
        /// Defines the function signature for a getter function that gets objects represented by TObject
        /// </summary>
        /// <param name="newObjects">The new objects created</param>
        /// <param name="refs">References to the SDK objects that will be modified</param>
        /// <param name="values">The values that will be bound to the created objects</param>
        /// <param name="passThru">A value indicating whether or not the created objects will be passed through to the output</param>
        /// <param name="loggingId"> (Optional) identifier for the logging. </param>
        /// <returns>A result of the operation including any errors or exceptions</returns>
        protected delegate ReturnRecord ProxySetMethod(out TObject[] newObjects, SdkObjectReference[] refs, Dictionary<string, object> values, bool passThru, Guid? loggingId);

        /// <summary>
        ///     Gets or sets the proxy call.
        /// </summary>
        /// <value> A method that gets one instance of TObject. </value>
        protected SetCmdletBase<TObject>.ProxySetMethod ProxyCall { get; set; }

        /// <summary>
        ///     Gets or sets a value indicating whether results from Set 
        ///     operations should be output to the command
        /// </summary>
        /// <value>
        ///     True or false.
        /// </value>
        [Parameter(Mandatory = false)]
        public SwitchParameter PassThru { get; set; }

        /// <summary>
        /// Gets the names of the objects to modify. Returns null by default; override this to customize the property sets
        /// </summary>
        /// <value>
        /// the name property of the parameter set object, or null if the TObject doesn't have a name property
        /// </value>
        protected virtual string[] NamePropertyInternal
        {
            get { return null; }
        }

        /// <summary>
        /// Gets the identifiers of the objects to modify. Returns null by default; override this to customize the property sets
        /// </summary>
        /// <value>
        /// The identifier property of the parameter set object, or null if the TObject doesn't have an identifier property
        /// </value>
        protected virtual Array IdPropertyInternal
        {
            get
            {
                return null;
            }
        }

        /// <summary>
        ///     Gets or sets the list of objects to modify.
        /// </summary>
        /// <value> The objects to modify. </value>
        protected List<SdkObjectReference> ObjectsToModify { get; private set; }

        /// <summary>
        /// Calls the proxy call. Subclasses can override to customize the proxy call.
        /// </summary>
        /// <param name="newObjects">When this operation returns, contains the created new objects if the operation succeeds. This parameter is uninitialized.</param>
        /// <param name="refs">Array of SDK object references to be modified via the proxy call.</param>
        /// <param name="values"> Array of parameter values for the Set operation.</param>
        /// <param name="passThru">Indicates whether the results should be output. If the results are not passed through, the newObjects parameter will be null.</param>
        /// <param name="loggingId"> (Optional) identifier for the logging. </param>
        /// <returns> Standard command result value.</returns>
        protected virtual ReturnRecord MakeProxyCall(out TObject[] newObjects, SdkObjectReference[] refs, Dictionary<string, object> values, bool passThru, Guid? loggingId)
        {
            return this.ProxyCall(out newObjects, refs, values, passThru, loggingId);
        }

        /// <summary>
        ///     Performs initialization and validation steps before the command begins processing.
        /// </summary>
        protected override void BeginProcessing()
        {
            // The list is created once per invocation, so references from every piped record
            // accumulate until EndProcessing.
            base.BeginProcessing();

            this.ObjectsToModify = new List<SdkObjectReference>();
        }

        /// <summary>
        ///     Execute the requested command logic.
        /// </summary>
        /// <returns>
        ///     Command operation result.
        /// </returns>
        protected override ReturnRecord Process()
        {
            object output;

            // Names, then Ids, then input objects are gathered in that order; null entries are
            // skipped and duplicates are kept.
            if (this.NamePropertyInternal != null)
            {
                foreach (string val in this.NamePropertyInternal.Where(x => x != null))
                {
                    this.ObjectsToModify.Add(new SdkObjectReference { Name = val });
                }
            }

            if (this.IdPropertyInternal != null)
            {
                foreach (var val in this.IdPropertyInternal.Cast<object>().Where(x => x != null))
                {
                    this.ObjectsToModify.Add(new SdkObjectReference { UniqueId = val });
                }
            }

            // The InputObject parameter is assumed to be bound as an array of TObject; another
            // shape throws on the cast.
            if (this.MyInvocation.BoundParameters.TryGetValue("InputObject", out output) && output != null)
            {
                foreach (TObject obj in (TObject[])output)
                {
                    SdkObjectReference objectRef = this.CreateSdkObjectReference(obj);
                    if (objectRef != null)
                    {
                        this.ObjectsToModify.Add(objectRef);
                    }
                }
            }

            // Success here only means references were collected; the update itself runs once in
            // EndProcessing.
            return ReturnRecord.CreateRecord(ReturnCode.Success);
        }

        /// <summary>
        ///     Completes the execution of the command, and releases all resources used by the command.
        /// </summary>
        protected override void EndProcessing()
        {
            try
            {
                // All records from the pipeline are sent in a single proxy call.
                SdkObjectReference[] references = this.ObjectsToModify.ToArray();
                var values = this.CollectParameters();

                TObject[] objects;
                var rec = this.MakeProxyCall(out objects, references, values, this.PassThru, this.LoggingId);
                // Objects are written only on success with PassThru, because without it the
                // service may return none.
                if (rec.IsSuccess && this.PassThru && objects != null)
                {
                    foreach (TObject o in objects)
                    {
                        this.WriteObject(o);
                    }
                }

                // A failed record stops the command, after any partial output was written.
                if (!rec.IsSuccess)
                {
                    this.ThrowTerminatingError(this.CreateErrorRecordForReturnRecord(rec));
                }
            }
            catch (CommunicationException e)
            {
                // A communication failure is reported as an invalid admin address, as in the other
                // commands.
                this.ThrowTerminatingError(SdkErrorRecord.CreateErrorRecord(e, ReturnCode.InvalidAdminAddress, ErrorCategory.NotSpecified));
            }
            catch (Exception e)
            {
                this.ThrowTerminatingError(SdkErrorRecord.CreateErrorRecord(e, ReturnCode.Exception, ErrorCategory.NotSpecified));
            }

            // Runs only when no terminating error was thrown above.
            base.EndProcessing();
        }
    }
}
