namespace Obrotro.Fma.Sdk.CommonCmdlets
{
    using System.Management.Automation;

    /// <summary>
    /// Retrieves the service instance objects from the specified service host.
    /// </summary>
    public abstract class GetServiceInstanceCommand : CommonCmdletBase
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="GetServiceInstanceCommand"/> class.
        /// </summary>
        /// <param name="constants">The info constants</param>
        protected GetServiceInstanceCommand(IConstants constants)
            : base(constants)
        {
        }

        /// <inheritdoc/>
        protected override ReturnRecord Process()
        {
            // A successful call can still return null instances, so both conditions are checked
            // before anything is written.
            var result = this.Proxy.GetServiceInstances(out ServiceInstance[] serviceInstances);
            if (result.IsSuccess && serviceInstances != null)
            {
                // Passing true enumerates the array, so each instance becomes its own pipeline
                // object.
                this.WriteObject((object)serviceInstances, true);
            }

            return result;
        }
    }
}
