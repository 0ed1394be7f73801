using System;
using System.Collections.Generic;
using System.Linq;
using System.Management.Automation;
using System.ServiceModel;
using Obrotro.Fma.Sdk.CommonCmdlets;

namespace Obrotro.VdaUpdateService.Sdk.Commands
{
    /// <summary>Cmdlet wrapper with common behavior for actions that manipulate a single object.</summary>
    public abstract class SetCmdletBase<TObject> : BaseCmdletBase where TObject : class
    {
        /// <summary>Declaration of the proxy creation method.</summary>
        /// <param name="newObjects">New objects that were created.</param>
        /// <param name="refs">Object being manipulated.</param>
        /// <param name="values">Values for the object.</param>
        /// <param name="notUsedJustPassNull">not used, pass null.</param>
        /// <param name="passThru">Return the object modified.</param>
        /// <param name="loggingId">Correlates logging events to this cmdlet instance.</param>
        /// <returns>ReturnRecord.</returns>
        /// <Remarks>Unfortunately we couldn't do a generative abstraction on traits (an interface) protocols because the API's
        /// are not the same.</Remarks>
        protected delegate ReturnRecord ProxySetMethod(
            out TObject[] newObjects,
            SdkObjectReference[] refs,
            Dictionary<string, object> values,
            object notUsedJustPassNull,
            bool passThru,
            Guid? loggingId);

        /// <summary>Gets or sets the PassThru parameter.</summary>
        [Parameter(Mandatory = false)]
        public SwitchParameter PassThru { get; set; }

        /// <summary>Gets or sets the proxy call.</summary>
        protected ProxySetMethod ProxyCall { get; set; }

        /// <summary>Gets or sets the objects to modify.</summary>
        protected List<SdkObjectReference> ObjectsToModify { get; private set; }

        /// <inheritdoc />
        protected override void BeginProcessing()
        {
            base.BeginProcessing();
            // Created once per pipeline so that every piped record adds to one batch that is sent
            // in EndProcessing.
            this.ObjectsToModify = new List<SdkObjectReference>();
        }

        /// <inheritdoc />
        protected override ReturnRecord Process()
        {
            object value;

            // Names, ids and piped objects are all collected, so a single call may target the same
            // object more than once; duplicates are passed on as they are.
            if (NamePropertyInternal != null)
            {
                foreach (var name in NamePropertyInternal.Where(x => x != null))
                {
                    this.ObjectsToModify.Add(new SdkObjectReference() { Name = name });
                }
            }

            if (IdPropertyInternal != null)
            {
                foreach (var id in IdPropertyInternal.Cast<object>().Where(x => x != null))
                {
                    this.ObjectsToModify.Add(new SdkObjectReference() { UniqueId = id });
                }
            }

            // The bound value must really be a TObject array; any other type throws an invalid
            // cast exception here, which is not caught in this method.
            if (this.MyInvocation.BoundParameters.TryGetValue("InputObject", out value) && value != null)
            {
                foreach (var objectToModify in (TObject[])value)
                {
                    var sdk = this.CreateSdkObjectReference(objectToModify);
                    if (sdk != null)
                    {
                        this.ObjectsToModify.Add(sdk);
                    }
                }
            }

            // Nothing has been sent yet; success here only means the references were queued.
            return ReturnRecord.CreateRecord(ReturnCode.Success);
        }

        /// <inheritdoc />
        protected override void EndProcessing()
        {
            try
            {
                // Sends one proxy call for the whole pipeline, even when the batch is empty.
                var refs = this.ObjectsToModify.ToArray();
                var parameters = this.CollectParameters();
                TObject[] objectsUpdated;

                var proxyResult = this.MakeProxyCall(out objectsUpdated, refs, parameters, null, this.PassThru, this.LoggingId);

                    // Objects are written before a failure is checked, so a partial result can
                    // still be emitted; nothing is written unless PassThru was given.
                    if (proxyResult.IsSuccess && this.PassThru && objectsUpdated != null)
                    {
                        foreach (var result in objectsUpdated)
                        {
                            this.WriteObject(result);
                        }
                    }

                if (!proxyResult.IsSuccess)
                {
                    // Thrown inside the try, so the general catch below may catch the terminating
                    // exception again and rewrap it with a Failed code.
                    this.ThrowTerminatingError(this.CreateErrorRecordForReturnRecord(proxyResult));
                }
            }
            catch (CommunicationException ex)
            {
                ThrowTerminatingError(SdkErrorRecord.CreateErrorRecord(ex, ReturnCode.WCFNetworkFailed, ErrorCategory.NotSpecified, null));
            }
            catch (Exception ex)
            {
                ThrowTerminatingError(SdkErrorRecord.CreateErrorRecord(ex, ReturnCode.Failed, ErrorCategory.NotSpecified, null));
            }

            // Reached only when nothing was thrown.
            base.EndProcessing();
        }


        /// <summary>Calls the proxy method.</summary>
        /// <param name="newObjects">New objects that were created.</param>
        /// <param name="refs">Object being manipulated.</param>
        /// <param name="values">Values for the object.</param>
        /// <param name="notUsedJustPassNull">not used, pass null.</param>
        /// <param name="passThru">Return the object modified.</param>
        /// <param name="loggingId">Correlates logging events to this cmdlet instance.</param>
        /// <returns>The ReturnRecord generated.</returns>
        protected virtual ReturnRecord MakeProxyCall(out TObject[] newObjects, SdkObjectReference[] refs, Dictionary<string, object> values, object notUsedJustPassNull, bool passThru, Guid? loggingId)
        {
            return this.ProxyCall(out newObjects, refs, values, notUsedJustPassNull, passThru, loggingId);
        }

        #region Properties used for special parameter handling

        /// <summary>Gets the name property.</summary>
        /// <value>The name property.</value>
        protected virtual string[] NamePropertyInternal
        {
            // Null means the cmdlet has no name parameter; null entries in the array are skipped.
            get { return null; }
        }

        /// <summary>Gets the ID property.</summary>
        /// <value>The id property.</value>
        protected virtual Array IdPropertyInternal
        {
            // An Array rather than a typed array, so derived cmdlets may expose ids of any element
            // type.
            get { return null; }
        }

        #endregion
    }
}
