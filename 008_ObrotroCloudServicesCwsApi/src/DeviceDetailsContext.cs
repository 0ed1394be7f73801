using Obrotro.CloudServices.ApiModels.Sanitize;

namespace Obrotro.CloudServices.Cws.Api
{
    /// <summary>
    /// Device details model to display device information for Device management
    /// </summary>
    public sealed class DeviceDetailsContext
    {
        /// <summary>
        /// Gets or sets the device.
        /// </summary>
        /// <value>
        /// The device.
        /// </value>
        [Sanitize]
        public DeviceDetails Device { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether removed.
        /// </summary>
        /// <value>
        ///   <c>true</c> if removed; otherwise, <c>false</c>.
        /// </value>
        public bool Removed { get; set; }

        /// <summary>
        /// Gets a sample of the model
        /// </summary>
        /// <value>
        /// The sample.
        /// </value>
        internal static DeviceDetailsContext Sample
        {
            get
            {
                // Removed is a plain bool, so when it is missing from the JSON it deserializes as
                // false.
                return new DeviceDetailsContext
                {
                    Device = DeviceDetails.Sample,
                    Removed = true
                };
            }
        }
    }
}
