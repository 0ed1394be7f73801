namespace Obrotro.CloudServices.Cws.Api
{
    /// <summary>
    /// A list of Types of Subscription Owners (CWS model use).
    /// </summary>
    public enum SubscriptionOwnerType
    {
        /// <summary>
        /// The subscription owner is a user.
        /// </summary>
        User,

        /// <summary>
        /// The subscription owner is a user group.
        /// </summary>
        Group,
    }
}
