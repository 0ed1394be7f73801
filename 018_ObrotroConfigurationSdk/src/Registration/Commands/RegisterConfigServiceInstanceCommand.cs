using System;
using System.ServiceModel;
using System.Management.Automation;

using Obrotro.Fma.Sdk.CommonCmdlets;
using Obrotro.Fma.Sdk.Utilities.Logging;

namespace Obrotro.Configuration.Sdk.Registration.Commands
{
    // RegisterServiceInstance Command
    [Cmdlet(VerbsLifecycle.Register, "ConfigServiceInstance",
        DefaultParameterSetName = "ByServiceInstance")]
    [OutputType(typeof(ServiceInstance))]
    public class RegisterConfigServiceInstanceCommand : WcfCmdletBase
    {
        #region Parameters

        /// <summary>
        /// Gets or sets the GUID of a service group.
        /// </summary>
        [Parameter(Mandatory = true, ValueFromPipelineByPropertyName = true,
            ParameterSetName = "ByServiceAccount")]
        [Parameter(Mandatory = true, ValueFromPipelineByPropertyName = true,
            ParameterSetName = "ByServiceAccountSid")]
        [ValidateNotNull]
        [StringToGuidConverter]
        public Guid ServiceGroupUid { get; set; }

        /// <summary>
        /// Gets or sets a service group name to which the registration is applied.
        /// </summary>
        [Parameter(Mandatory = true, ValueFromPipelineByPropertyName = true,
            ParameterSetName = "ByServiceAccount")]
        [Parameter(Mandatory = true, ValueFromPipelineByPropertyName = true,
            ParameterSetName = "ByServiceAccountSid")]
        [ValidateLength(1, 64)]
        [ValidateCharacters(@"\/;:#.*?=<>|[]()""'")]
        public string ServiceGroupName { get; set; }

        /// <summary>
        /// Gets or sets the service type associated with this registration.
        /// </summary>
        [Parameter(Mandatory = true, ValueFromPipelineByPropertyName = true,
            ParameterSetName = "ByServiceAccount")]
        [Parameter(Mandatory = true, ValueFromPipelineByPropertyName = true,
            ParameterSetName = "ByServiceAccountSid")]
        [ValidateLength(1, 64)]
        public string ServiceType { get; set; }

        /// <summary>
        /// Gets or sets the address for a given service.
        /// </summary>
        [Parameter(Mandatory = true, ValueFromPipelineByPropertyName = true,
            ParameterSetName = "ByServiceAccount")]
        [Parameter(Mandatory = true, ValueFromPipelineByPropertyName = true,
            ParameterSetName = "ByServiceAccountSid")]
        [ValidateLength(1, 500)]
        public string Address { get; set; }

        /// <summary>
        /// Gets or sets the binding associated with this registration.
        /// </summary>
        [Parameter(Mandatory = true, ValueFromPipelineByPropertyName = true,
            ParameterSetName = "ByServiceAccount")]
        [Parameter(Mandatory = true, ValueFromPipelineByPropertyName = true,
            ParameterSetName = "ByServiceAccountSid")]
        [ValidateLength(1, 64)]
        public string Binding { get; set; }

        /// <summary>
        /// Gets or sets the version associated with this registration.
        /// </summary>
        [Parameter(Mandatory = true, ValueFromPipelineByPropertyName = true,
            ParameterSetName = "ByServiceAccount")]
        [Parameter(Mandatory = true, ValueFromPipelineByPropertyName = true,
            ParameterSetName = "ByServiceAccountSid")]
        [ValidateRange((Int32)1, (Int32)Int32.MaxValue)]
        public Int32 Version { get; set; }

        /// <summary>
        ///   <para>
        ///     Gets or sets the user identity associated with this registration.
        ///     This is in the DOMAIN\USERNAME pattern or a user principal name.
        ///   </para>
        /// </summary>
        [Parameter(Mandatory = true, ValueFromPipelineByPropertyName = true,
            ParameterSetName = "ByServiceAccount")]
        public string ServiceAccount { get; set; }

        /// <summary>
        ///   <para>
        ///     Gets or sets the security identifier associated with this registration.
        ///     A security identifier, SID, is a unique value of variable length used to identify
        ///     a trustee. You can record a SID as a string S-1-&lt;Identifier-Authority&gt;-&lt;Subauthority1&gt;-&lt;Subauthority2&gt;-...-&lt;Subauthorityn&gt;.
        ///     For more information see <see href="http://msdn.microsoft.com/en-us/library/windows/desktop/aa379600(v=vs.85).aspx"/>.
        ///   </para>
        /// </summary>
        [Parameter(Mandatory = true, ValueFromPipelineByPropertyName = true,
            ParameterSetName = "ByServiceAccountSid")]
        public string ServiceAccountSid { get; set; }

        /// <summary>
        /// Gets or sets the interface type associated with this registration.
        /// </summary>
        [Parameter(Mandatory = true, ValueFromPipelineByPropertyName = true,
            ParameterSetName = "ByServiceAccount")]
        [Parameter(Mandatory = true, ValueFromPipelineByPropertyName = true,
            ParameterSetName = "ByServiceAccountSid")]
        [ValidateLength(1, 64)]
        public string InterfaceType { get; set; }

        /// <summary>
        /// Gets or sets a GUID that identifies a logging session.
        /// </summary>
        [Parameter(ValueFromPipelineByPropertyName = true, ParameterSetName = "ByServiceAccount")]
        [Parameter(ValueFromPipelineByPropertyName = true, ParameterSetName = "ByServiceAccountSid")]
        [Parameter(ValueFromPipeline = true, ParameterSetName = "ByServiceInstance")]
        public Nullable<Guid> LoggingId { get; set; }

        /// <summary>
        ///   Gets or sets one or more Obrotro.Fma.Sdk.CommonCmdlets.ServiceInstance
        ///   instances that defines the registration data for a service.
        /// </summary>
        [Parameter(Mandatory = true, ValueFromPipeline = true,
            ParameterSetName = "ByServiceInstance")]
        [PSObjectToServiceInstanceConverter]
        public ServiceInstance[] ServiceInstance { get; set; }
        #endregion Parameters

        #region Cmdlet Overrides
        //--------------------------------------------------
        protected override ReturnRecord Process()
        {
            // Starts as success so an empty ServiceInstance array, or one holding only nulls,
            // reports success without calling the service.
            ReturnRecord returnValue = ReturnRecord.CreateRecord(ReturnCode.Success);

            // ServiceInstance is null only in the two service-account parameter sets, so the
            // individual parameters are the source of the single registration.
            ServiceInstance[] instances = this.ServiceInstance;
            if(instances == null)
            {
                // Making a fake collection of one gets the logic simpler
                ServiceInstance instance = new ServiceInstance()
                {
                    ServiceGroupUid = this.ServiceGroupUid,
                    ServiceGroupName = this.ServiceGroupName,
                    ServiceType = this.ServiceType,
                    Address = this.Address,
                    Binding = this.Binding,
                    Version = this.Version,
                    ServiceAccount = this.ServiceAccount,
                    ServiceAccountSid = this.ServiceAccountSid,
                    InterfaceType = this.InterfaceType
                };
                // The wrapped array is used for this record only, so every later step goes through
                // one loop regardless of the parameter set used.
                instances = new ServiceInstance[] { instance };
            }

            foreach (ServiceInstance instance in instances)
            {
                // Null entries in a piped array are skipped and leave returnValue unchanged.
                if (instance != null)
                {
                    ServiceInstance newInstance;
                    // LoggingId comes from the cmdlet, not the instance, so every registration in
                    // one call shares the same logging session.
                    returnValue = this.Proxy.NewServiceInstance(out newInstance, instance.ServiceGroupUid, instance.ServiceGroupName, instance.ServiceType,
                        instance.Address, instance.Binding, instance.Version, instance.ServiceAccount,
                        instance.ServiceAccountSid, instance.InterfaceType, this.LoggingId);

                    // The first failure stops the loop; instances already registered stay
                    // registered and were already written, and the failing record is returned.
                    if(!returnValue.IsSuccess) break;

                    // Only objects returned by the service are written, not the input, so callers
                    // see what was stored.
                    WriteObject(newInstance);
                    this.Log.TraceMsg("{0}", newInstance.AsString());
                }
            }

            return returnValue;
        }
        #endregion Cmdlet Overrides
    }
}
