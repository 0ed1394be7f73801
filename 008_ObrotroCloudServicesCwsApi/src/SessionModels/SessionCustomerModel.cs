/*
 * Describes one customer in a session by name, display name, nickname, org id and geo. Each is
 * marked with Sanitize and its own validation attribute.
 */
using Obrotro.CloudServices.ApiModels.Sanitize;
using Obrotro.CloudServices.ApiModels.Validation;

namespace Obrotro.CloudServices.Cws.Api.SessionModels
{
    public sealed class SessionCustomerModel
    {
        [Sanitize]
        [CustomerId]
        public string Name { get; set; }

        [Sanitize]
        [Identifier]
        public string DisplayName { get; set; }

        [Sanitize]
        [Identifier]
        public string Nickname { get; set; }

        /// <summary>
        /// OrgId is kept as a string and checked by the OrgId attribute. The sample uses "0".
        /// </summary>
        [Sanitize]
        [OrgId]
        public string OrgId { get; set; }

        [Sanitize]
        [Identifier]
        public string Geo { get; set; }

        internal static SessionCustomerModel Sample
        {
            get
            {
                // Unlike the inline customer in GetSessionResultModel.Sample, this sample also
                // sets Geo.
                return new SessionCustomerModel
                {
                    Name = "customer1",
                    DisplayName = "BVT Customer 1",
                    Nickname = "Customer 1",
                    OrgId = "0",
                    Geo = "US"
                };
            }
        }
    }
}
