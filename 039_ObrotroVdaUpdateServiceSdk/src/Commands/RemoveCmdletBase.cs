using System;
using System.Collections.Generic;
using System.ServiceModel;
using System.Linq;
using System.Management.Automation;
using Obrotro.Fma.Sdk.CommonCmdlets;
using Obrotro.VdaUpdateService.Sdk.Resources;

namespace Obrotro.VdaUpdateService.Sdk.Commands
{
    /// <summary>Cmdlet wrapper with common behavior for cmdlets that delete a single object.</summary>
    public abstract class RemoveCmdletBase : BaseCmdletBase
    {
        /// <summary>Declaration of delegate proxy for remove methods.</summary>
        /// <param name="refs">Object being manipulated.</param>
        /// <param name="loggingId">Correlates logging events to this cmdlet instance.</param>
        /// <returns>ReturnRecord.</returns>
        /// <Remarks>Unfortunately we couldn't do a generative abstraction on traits (an interface) protocols because the API's
        /// are not the same.</Remarks>
        protected delegate ReturnRecord ProxyRemoveMethod(SdkObjectReference[] refs, Guid? loggingId);

        /// <summary>Gets or sets the proxy call.</summary>
        protected ProxyRemoveMethod ProxyCall { get; set; }
        
        /// <summary>Gets or sets the objects to delete.</summary>
        protected List<SdkObjectReference> ObjectsToDelete { get; private set; } 

        /// <inheritdoc />
        protected override void BeginProcessing()
        {
            base.BeginProcessing();
            this.ObjectsToDelete = new List<SdkObjectReference>();
        }

        /// <inheritdoc />
        protected override ReturnRecord Process()
        {
            // References build up across pipeline records and are sent once, in EndProcessing.
            object value;

            if (NamePropertyInternal != null)
            {
                foreach (var name in NamePropertyInternal.Where(x => x != null))
                {
                    this.ObjectsToDelete.Add(new SdkObjectReference() { Name = name });
                }
            }

            if (IdPropertyInternal != null)
            {
                foreach (var id in IdPropertyInternal.Cast<object>().Where(x => x != null))
                {
                    this.ObjectsToDelete.Add(new SdkObjectReference() { UniqueId = id });
                }
            }
            
            // Cast to Array rather than a typed array, so any array of objects is accepted; each
            // element must still be referenceable or CreateSdkObjectReference throws.
            if (this.MyInvocation.BoundParameters.TryGetValue("InputObject", out value) && value != null)
            {
                foreach (var deletedObject in (Array)value)
                {
                    var sdk = this.CreateSdkObjectReference(deletedObject);
                    if (sdk != null)
                    {
                        this.ObjectsToDelete.Add(sdk);
                    }
                }
            }
            
            return ReturnRecord.CreateRecord(ReturnCode.Success);
        }
        
        /// <inheritdoc />
        protected override void EndProcessing()
        {
            try
            {
                // Called even when no references were collected, so an empty list still reaches
                // the service.
                var returnRecord = this.MakeProxyCall(this.ObjectsToDelete.ToArray(), this.LoggingId);
                if (!returnRecord.IsSuccess)
                {
                    // Thrown inside the try, so the general catch below may rewrap this
                    // terminating error with a Failed code.
                    this.ThrowTerminatingError(this.CreateErrorRecordForReturnRecord(returnRecord));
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

            // Runs only when nothing was thrown.
            base.EndProcessing();
        }

        /// <summary>Calls the proxy method.</summary>
        /// <param name="refs">Object being deleted.</param>
        /// <param name="loggingId">Correlates logging events to this cmdlet instance.</param>
        /// <returns>The ReturnRecord generated.</returns>
        protected virtual ReturnRecord MakeProxyCall(SdkObjectReference[] refs, Guid? loggingId)
        {
            return this.ProxyCall(refs, loggingId);
        }

        #region Properties used for special parameter handling

        /// <summary>Gets the name property.</summary>
        /// <value>The name property.</value>
        protected virtual string[] NamePropertyInternal
        {
            get { return null; }
        }
        
        /// <summary>Gets the ID property.</summary>
        /// <value>The id property.</value>
        protected virtual Array IdPropertyInternal
        {
            get { return null; }
        }
        #endregion
    }
}
