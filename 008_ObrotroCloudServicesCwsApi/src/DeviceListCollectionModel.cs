using System.Collections.Generic;
using Obrotro.CloudServices.ApiModels;

namespace Obrotro.CloudServices.Cws.Api
{
    /// <summary>
    /// Collection model for Device management
    /// </summary>
    public sealed class DeviceListCollectionModel :
        CollectionResult<DeviceDetails>
    {
        /// <summary>
        /// Gets a sample of the model
        /// </summary>
        /// <value>
        /// The sample.
        /// </value>
        internal static DeviceListCollectionModel Sample
        {
            get 
            {
                // Items comes from CollectionResult, so this model adds no members of its own.
                return new DeviceListCollectionModel
                {
                    Items = new List<DeviceDetails> { DeviceDetails.Sample }
                };
            }
        }
    }
}
