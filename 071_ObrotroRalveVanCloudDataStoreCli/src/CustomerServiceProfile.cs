/*
 * Carries one flag: whether the customer's service profile is pre-approved.
 */
namespace Obrotro.RalveVan.Cloud.DataStore.Client
{
    public sealed class CustomerServiceProfile
    {
        public bool PreApproved { get; set; }
    }
}
