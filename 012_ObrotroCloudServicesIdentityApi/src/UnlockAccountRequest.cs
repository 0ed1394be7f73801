namespace Obrotro.CloudServices.Identity.Api
{
    using System.Diagnostics.CodeAnalysis;

    /// <summary>
    /// Defines the API UnlockAccountRequest object.
    /// </summary>
    [SuppressMessage("Microsoft.Performance", "CA1812:AvoidUninstantiatedInternalClasses", Justification = "Model class")]
    public sealed class UnlockAccountRequest
    {
        /// <summary>
        /// Gets or sets the Admin to reset the password.
        /// </summary>
        public string Admin { get; set; }

        /// <summary>
        /// Gets or sets the Admin account key to reset the password.
        /// </summary>
        public string Key { get; set; }

        internal static UnlockAccountRequest Sample
        {
            get
            {
                // Sample only; this request carries just the admin identity and its key.
                return new UnlockAccountRequest { Admin = "john.doe", Key = "440170873762D04636F10FE51849C4" };
            }
        }
    }
}
