namespace Obrotro.Xaxd.Cloud.DocumentStore.Models
{
    using System;

    /// <summary>
    /// Input for creating or updating a secret.
    /// </summary>
    public class DocumentSecretParams
    {
        /// <summary>
        /// The name of the secret.
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Raw secret value.
        /// </summary>
        public string Value { get; set; }

        /// <summary>
        /// The secret expiration timestamp.
        /// </summary>
        public DateTime ExpiresAt { get; set; }
    }
}
