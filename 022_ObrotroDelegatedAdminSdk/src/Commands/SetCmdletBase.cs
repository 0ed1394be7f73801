using System;
using System.Collections.Generic;
using System.Linq;
using Obrotro.Fma.Sdk.CommonCmdlets;
using System.Management.Automation;
using System.ServiceModel;

namespace Obrotro.DelegatedAdmin.Sdk.Commands
{
    /// <summary>
    /// A base class for Set-cmdlets in Delegated Admin cmdlets.
    /// </summary>
    public abstract class SetCmdletBase<TObject> : BaseCmdletBase
       where TObject : class
    {
        /// <summary>
        /// Gets or sets the PassThru value.
        /// </summary>
        [Parameter(Mandatory = false)]
        public SwitchParameter PassThru { get; set; }

        /// <summary>
        /// Name property to be filled by concrete Set-cmdlets.
        /// The cmdlet can retrieve a set of names  so the property is an array
        /// </summary>
        protected virtual string[] NamePropertyInternal { get { return null; } }

        /// <summary>
        /// Id property to be filled by concrete Set-cmdlets.
        /// It could be Guid or Int32 so we use an Array
        /// </summary>
        protected virtual Array IdPropertyInternal { get { return null; } }

        /// <summary>
        /// Signature of the proxy Set method. The third-from-last argument is always passed as null
        /// by this class.
        /// </summary>
        protected delegate ReturnRecord ProxySetMethod(out TObject[] newObjects,
            SdkObjectReference[] refs, Dictionary<string, object> values, object notUsedJustPassNull, bool passThru, Guid? loggingId);

        /// <summary>
        /// Must be set by the subclass before EndProcessing unless MakeProxyCall is overridden.
        /// </summary>
        protected ProxySetMethod ProxyCall
        {
            get;
            set;
        }

        /// <summary>
        /// Wrapper to call the respective method on WCF proxy. Should be overriden if the
        /// Set command needs directly to call other functions than Set
        /// </summary>
        protected virtual ReturnRecord MakeProxyCall(
                out TObject[] newObjects,
                SdkObjectReference[] refs,
                Dictionary<string, object> values,
                object notUsedJustPassNull,
                bool passThru,
                Guid? loggingId)
        {
            return ProxyCall(out newObjects, refs, values, notUsedJustPassNull, passThru, loggingId);
        }

        /// <summary>
        /// Internal collection of object references to pass to WCF call (both object IDs and names)
        /// </summary>
        protected List<SdkObjectReference> ObjectsToModify
        {
            get;
            private set;
        }

        /// <summary>
        /// Begin the execution of the cmdlet, prior to reading parameters.
        /// </summary>
        protected override void BeginProcessing()
        {
            base.BeginProcessing();

            // Defer collecting the references till we're certain it's the right param set...
            ObjectsToModify = new List<SdkObjectReference>();
        }

        /// <summary>
        /// Override of standard cmdlet Process custom method
        /// </summary>
        protected override ReturnRecord Process()
        {
            // Find which property holds the actual array of names and ids
            if (NamePropertyInternal != null)
            {
                // Null entries are dropped instead of being sent as empty references.
                foreach (var name in NamePropertyInternal.Where(x => x != null))
                {
                    ObjectsToModify.Add(new SdkObjectReference { Name = name });
                }
            }

            if (IdPropertyInternal != null)
            {
                // Ids are handled as objects so that Guid and Int32 arrays both work.
                foreach (var id in IdPropertyInternal.Cast<object>().Where(x => x != null))
                {
                    ObjectsToModify.Add(new SdkObjectReference { UniqueId = id });
                }
            }

            // Is there an InputObject?  Add all the objects.
            if (MyInvocation.BoundParameters.TryGetValue("InputObject", out object value) && value != null)
            {
                foreach (var item in (TObject[])value)
                {
                    SdkObjectReference newItem = CreateSdkObjectReference(item);
                    // Null references from an overridden CreateSdkObjectReference are skipped.
                    if (newItem != null)
                    {
                        ObjectsToModify.Add(newItem);
                    }
                }
            }
            return ReturnRecord.CreateRecord(ReturnCode.Success);
        }

        /// <summary>
        /// The end processing block.
        /// </summary>
        protected override void EndProcessing()
        {
            try
            {
                ReturnRecord retVal;
                TObject[] newObjects;
                var refs = ObjectsToModify.ToArray();
                // get parameters
                var values = CollectParameters();

                retVal = MakeProxyCall(
                    out newObjects,
                    refs,
                    values, null,
                    PassThru,
                    LoggingId);

                // do we have something to output?
                if (retVal.IsSuccess && PassThru && newObjects != null)
                {
                    // Objects are written only when PassThru is set and the call succeeded; the
                    // array is enumerated into separate pipeline items.
                    WriteObject(newObjects, true);
                }

                // The error is raised after any output, so a failure still terminates the command.
                if (!retVal.IsSuccess)
                {
                    ThrowTerminatingError(CreateErrorRecordForReturnRecord(retVal));
                }
            }
            catch (CommunicationException ex)
            {
                ThrowTerminatingError(SdkErrorRecord.CreateErrorRecord(ex, ReturnCode.NoAccess));
            }
            // Handle the uncaught exceptions here.
            catch (Exception ex)
            {         
                ThrowTerminatingError(SdkErrorRecord.CreateErrorRecord(ex, ReturnCode.UnknownError));
            }

            // Reached only when no terminating error was thrown.
            base.EndProcessing();
        }
    }
}
