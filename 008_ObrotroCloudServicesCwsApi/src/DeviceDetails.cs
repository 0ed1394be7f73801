namespace Obrotro.CloudServices.Cws.Api
{
    using System.ComponentModel.DataAnnotations;
    using ApiModels.Sanitize;
    using ApiModels.Validation;

    /// <summary>
    /// Device details model to display device information for Device management
    /// </summary>
    public sealed class DeviceDetails
    {
        /// <summary>
        /// Gets or sets the name of the device.
        /// </summary>
        /// <value>
        /// The name of the device.
        /// </value>
        [Sanitize]
        [Identifier]
        public string DeviceName { get; set; }

        /// <summary>
        /// Gets or sets the ad GUID.
        /// </summary>
        /// <value>
        /// The ad GUID.
        /// </value>
        [Required]
        [Sanitize]
        [Identifier]
        public string AdGuid { get; set; }

        /// <summary>
        /// Gets a sample of the model
        /// </summary>
        /// <value>
        /// The sample.
        /// </value>
        internal static DeviceDetails Sample
        {
            get
            {
                // AdGuid is Required while DeviceName is optional. Both must pass the Identifier
                // rule.
                return new DeviceDetails
                {
                    DeviceName = "device1",
                    AdGuid = "f8f7e241-aa37-4566-951f-3ec93bbcea35"
                };
            }
        }
    }
}
