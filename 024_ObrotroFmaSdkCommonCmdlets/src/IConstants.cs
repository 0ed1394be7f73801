namespace Obrotro.Fma.Sdk.CommonCmdlets
{
    using System;
    using Obrotro.Fma.Sdk.Utilities.Logging;

    /// <summary>
    /// Encapsulates the constants used by the Service Model.
    /// </summary>
    public interface IConstants
    {
        /// <summary>
        /// The Service Type.
        /// </summary>
        string ServiceType { get; }

        /// <summary>
        /// The Endpoint Address of the Service.
        /// </summary>
        string EndpointAddress { get; }

        /// <summary>
        /// The logger used by the service model.
        /// </summary>
        IFmaLog Log { get; }

        /// <summary>
        /// Gets the Status codes that can be returned from the service
        /// </summary>
        StatusCodes StatusCodes { get; }

        /// <summary>
        /// The name of the service, exposed read-only like the other members here; implementers
        /// supply it alongside ServiceType and EndpointAddress, which are separate values.
        /// </summary>
        string ServiceName { get; }
    }
}
