namespace Obrotro.CloudServices.Identity.Api
{
    /// <summary>
    /// Result for delete subscription domain resource location change events.
    /// </summary>
    public sealed class ApiSubscriptionDomainDeleteResourceLocationChangeEventsResult
    {
        /// <summary>
        /// Gets or sets a value indicating whether the call was successful.
        /// </summary>
        public bool Success { get; set; }

        public static ApiSubscriptionDomainDeleteResourceLocationChangeEventsResult Sample
        {
            get
            {
                // The sample reports only success; failure carries no detail beyond Success being
                // false.
                return new ApiSubscriptionDomainDeleteResourceLocationChangeEventsResult
                {
                    Success = true
                };
            }
        }
    }
}
