/*
 * Holds one customer entry of string fields; a new instance starts with the on-premises default
 * customer id and its other fields null.
 */
namespace Obrotro.Trust.Library.BearerToken
{
    /// <summary>
    /// CustomerData
    /// </summary>
    public class CustomerData
    {
        public CustomerData()
        {
            CustomerId = Constants.DefaultCustomer;
        }

        public string CustomerId { get; set; }
        public string ServiceProfile { get; set; }
        public string AccessType { get; set; }
        public string Geo { get; set; }
    }
}
