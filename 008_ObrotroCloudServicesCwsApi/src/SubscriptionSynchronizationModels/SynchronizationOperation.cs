namespace Obrotro.CloudServices.Cws.Api.SubscriptionSynchronizationModels
{
    /// <summary>
    /// The subscription synchronization operation type.
    /// </summary>
    public enum SynchronizationOperation
    {
        /// <summary>
        /// Add a subscriber.
        /// </summary>
        AddSubscriber,

        /// <summary>
        /// Remove a subscriber.
        /// </summary>
        RemoveSubscriber,
    }
}
