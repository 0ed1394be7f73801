namespace Obrotro.MachineCreation.Sdk
{
    /// <summary>
    /// Defines a representatin of Name and Availability
    /// </summary>
    public class NameAvailability
    {
        /// <summary>
        /// Gets or sets the name.
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Gets or sets the Availability.
        /// </summary>
        public bool Available { get; set; }
    }
}
