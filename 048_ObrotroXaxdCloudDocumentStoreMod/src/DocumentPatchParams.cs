namespace Obrotro.Xaxd.Cloud.DocumentStore.Models
{
    /// <summary>
    /// Both members are raw strings, so the operations and conditions are passed on without being
    /// parsed here.
    /// </summary>
    public class DocumentPatchParams
    {
        /// <summary>
        /// Gets or sets the JSON patch operations
        /// </summary>
        public string Operations { get; set; }

        /// <summary>
        /// Gets or sets the conditions for patching.
        /// </summary>
        public string Conditions { get; set; }
    }
}
