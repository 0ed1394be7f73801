using System;
using System.Linq;
using System.ServiceModel;
using System.Management.Automation;
using System.Collections.Generic;
using Obrotro.Fma.Sdk.CommonCmdlets;

namespace Obrotro.Configuration.Sdk.Commands
{
    /// <summary>
    /// Defines the base behavior for all Remove PowerShell commands.
    /// </summary>
    public abstract class RemoveCmdletBase : BaseCmdletBase
    {
        /// <summary>
        /// A delegate that defines a method signature for making a remove proxy call
        /// </summary>
        protected delegate ReturnRecord ProxyRemoveMethod(SdkObjectReference[] refs, Guid? loggingId);

        /// <summary>
        /// Provides access to the "Name" property
        /// </summary>
        protected virtual string[] NamePropertyInternal { get { return null; } }

        /// <summary>
        /// Provides access to the "Id" property
        /// </summary>
        protected virtual Array IdPropertyInternal { get { return null; } }

        /// <summary>
        /// Represents the web service method that will be invoked
        /// </summary>
        protected virtual ReturnRecord MakeProxyCall(SdkObjectReference[] refs, Guid? loggingId)
        {
            return ProxyCall(refs, loggingId);
        }

        /// <summary>
        /// Provides the WCF proxy remove method that will be executed to remove the appropriate objects
        /// </summary>
        protected ProxyRemoveMethod ProxyCall { get; set; }

        /// <summary>
        /// Gets a collection of object identifiers that should be deleted.
        /// </summary>
        protected List<SdkObjectReference> ObjectsToDelete { get; private set; }

        /// <summary>
        /// Called when processing starts.  Performs one-time initialization.
        /// </summary>
        protected override void BeginProcessing()
        {
            base.BeginProcessing();
            // The list is created once per invocation so that references from every pipeline
            // record pile up for a single remove call.
            ObjectsToDelete = new List<SdkObjectReference>();
        }

        /// <summary>
        /// Process all remove commands
        /// </summary>
        protected override ReturnRecord Process()
        {
            object inputObject;
            // Null entries are skipped, so an array holding only nulls adds nothing.
            if(NamePropertyInternal != null)
            {
                foreach(string targetName in NamePropertyInternal.Where(x => x != null))
                {
                    ObjectsToDelete.Add(new SdkObjectReference { Name = targetName });
                }
            }
            if(IdPropertyInternal != null)
            {
                // Ids are cast to object because the derived cmdlet can expose any array element
                // type through IdPropertyInternal.
                foreach(object targetGuid in IdPropertyInternal.Cast<object>().Where(x => x != null))
                {
                    ObjectsToDelete.Add(new SdkObjectReference { UniqueId = targetGuid });
                }
            }

            // The bound input object is cast to Array, so a derived cmdlet must declare
            // InputObject as an array type or this cast throws.
            if(MyInvocation.BoundParameters.TryGetValue(ParameterConstants.InputObjectParameterName, out inputObject) && inputObject != null)
            {
                foreach(object targetInputObject in (Array)inputObject)
                {
                    SdkObjectReference reference = CreateSdkObjectReference(targetInputObject);

                    // Input objects that yield no reference are dropped quietly instead of failing
                    // the command.
                    if(reference != null)
                    {
                        ObjectsToDelete.Add(reference);
                    }
                }
            }

            // Processing each record only gathers references; success here says nothing about the
            // removal, which happens in EndProcessing.
            return ReturnRecord.CreateRecord<ReturnCode>(ReturnCode.Success);
        }

        /// <summary>
        /// Called on the processing thread to finish processing.
        /// </summary>
        protected override void EndProcessing()
        {
            try
            {
                // All gathered references go in one call; with no input the call still runs with
                // an empty array.
                var returnRecord = MakeProxyCall(ObjectsToDelete.ToArray(), LoggingId);

                if(!returnRecord.IsSuccess)
                {
                    ThrowTerminatingError(CreateErrorRecordForReturnRecord(returnRecord));
                }
            }
            catch(CommunicationException exception)
            {
                // Connection failures are reported apart from other failures so callers can tell
                // an unreachable service from a failed removal.
                ThrowTerminatingError(SdkErrorRecord.CreateErrorRecord(exception, ReturnCode.ConnectionError));
            }
            catch(Exception exception)
            {
                // The failure state here is unexpected
                ThrowTerminatingError(SdkErrorRecord.CreateErrorRecord(exception, ReturnCode.UnknownError));
            }
            // Reached only when no terminating error was thrown above.
            base.EndProcessing();
        }
    }
}
