namespace Obrotro.Host.Sdk
{
    /// <summary>
    /// A structure containing the result of a name availability check.
    /// </summary>
    public class NameAvailability
    {
        /// <summary>
        /// Gets or sets a value of the name being queried
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Gets or sets a value of whether the name is available for use
        /// </summary>
        public bool Available { get; set; }
    }
}
