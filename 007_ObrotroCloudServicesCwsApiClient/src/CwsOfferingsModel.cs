/*
 * Wraps a list of offering models under one Items property.
 */
using System.Collections.Generic;

namespace Obrotro.CloudServices.Cws.ApiClient
{
    public class CwsOfferingsModel
    {
        public IList<CwsOfferingModel> Items { get; set; }
    }
}
