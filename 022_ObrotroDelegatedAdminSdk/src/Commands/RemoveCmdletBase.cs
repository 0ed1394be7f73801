/*
 * Base class for remove cmdlets that gathers object references during pipeline processing and
 * deletes them in one service call at the end. Derived classes supply names and IDs by overriding
 * NamePropertyInternal and IdPropertyInternal, and assign ProxyCall. Elements of a bound parameter
 * named InputObject become references through CreateSdkObjectReference. BeginProcessing must
 * create ObjectsToDelete before Process adds to it.
 */
using Obrotro.Fma.Sdk.CommonCmdlets;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Management.Automation;
using System.ServiceModel;

namespace Obrotro.DelegatedAdmin.Sdk.Commands
{
    public abstract class RemoveCmdletBase : BaseCmdletBase
    {
        /// <summary>
        /// The null default means "no names". Derived classes return their Name parameter array
        /// here.
        /// </summary>
        protected virtual string[] NamePropertyInternal
        {
            get { return null; }
        }

        protected virtual Array IdPropertyInternal
        {
            get { return null; }
        }

        /// <summary>
        /// Virtual, so a derived class can change how the collected references are sent. The
        /// default forwards to ProxyCall. If ProxyCall was never assigned, invoking it throws, and
        /// EndProcessing reports that as OperationFailed.
        /// </summary>
        protected virtual ReturnRecord MakeProxyCall(SdkObjectReference[] refs, Guid? loggingId)
        {
            return ProxyCall(refs, loggingId);
        }

        protected delegate ReturnRecord ProxyRemoveMethod(SdkObjectReference[] refs, Guid? loggingId);
        protected ProxyRemoveMethod ProxyCall { get; set; }
        protected List<SdkObjectReference> ObjectsToDelete { get; private set; }

        protected override void BeginProcessing()
        {
            base.BeginProcessing();

            // A fresh list per invocation keeps references from an earlier run out of this one.
            ObjectsToDelete = new List<SdkObjectReference>();
        }

        protected override ReturnRecord Process()
        {
            if (NamePropertyInternal != null)
            {
                // Null entries are skipped, so ["a", null, "b"] adds two references.
                foreach (var name in NamePropertyInternal.Where(x => x != null))
                {
                    ObjectsToDelete.Add(new SdkObjectReference { Name = name });
                }
            }
            if (IdPropertyInternal != null)
            {
                // IDs can be an array of any element type. Cast<object> lets them be enumerated
                // generically before each is stored as UniqueId.
                foreach (var id in IdPropertyInternal.Cast<object>().Where(x => x != null))
                {
                    ObjectsToDelete.Add(new SdkObjectReference { UniqueId = id });
                }
            }
            object inputObject;
            // Reading InputObject by name from BoundParameters lets any derived parameter with
            // that name work without the base knowing its type. The value must be an array for the
            // cast below.
            if (MyInvocation.BoundParameters.TryGetValue("InputObject", out inputObject) && inputObject != null)
            {
                foreach (var obj in (Array)inputObject)
                {
                    var sdkRef = CreateSdkObjectReference(obj);
                    // Objects for which CreateSdkObjectReference returns null are silently left
                    // out.
                    if (sdkRef != null)
                    {
                        ObjectsToDelete.Add(sdkRef);
                    }
                }
            }

            return ReturnRecord.CreateRecord(ReturnCode.Success);
        }

        protected override void EndProcessing()
        {
            try
            {
                // All collected references go in one call; an empty array still makes the call.
                var result = MakeProxyCall(ObjectsToDelete.ToArray(), LoggingId);
                if (!result.IsSuccess)
                {
                    ThrowTerminatingError(CreateErrorRecordForReturnRecord(result));
                }
            }
            catch (CommunicationException ex)
            {
                ThrowTerminatingError(SdkErrorRecord.CreateErrorRecord(ex, ReturnCode.CommunicationError, ErrorCategory.NotSpecified, null));
            }
            catch (Exception ex)
            {
                ThrowTerminatingError(SdkErrorRecord.CreateErrorRecord(ex, ReturnCode.OperationFailed, ErrorCategory.NotSpecified, null));
            }

            base.EndProcessing();
        }
    }
}
