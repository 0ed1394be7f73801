using Obrotro.GroupPolicy.GpfxObjects.Printing;

namespace Obrotro.GroupPolicy.GpfxObjects.Contracts
{
    /// <summary>
    /// Defines the information about a printer.
    /// </summary>
    public class PrinterProperties
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="PrinterProperties"/> class.
        /// </summary>
        public PrinterProperties()
        {
        }

        /// <summary>
        /// Turns the nested Printing.PrinterSettings into the contract type, so a null
        /// info.Settings would throw here.
        /// </summary>
        internal PrinterProperties(PrinterInfo info)
        {
            Path = info.Path;
            Model = info.Model;
            Location = info.Location;
            Settings = new PrinterSettings(info.Settings);
            // The serialized form is passed on as it is, without being checked against Path or
            // Model.
            Serialized = info.Serialized;
        }


        /// <summary>
        /// Gets or sets the path of the printer.
        /// </summary>
        public string Path { get; set; }

        /// <summary>
        /// Gets or sets the model of the printer.
        /// </summary>
        public string Model { get; set; }

        /// <summary>
        /// Gets or sets the location of the printer.
        /// </summary>
        public string Location { get; set; }

        /// <summary>
        /// Gets or sets the setting related to the printer.
        /// </summary>
        public PrinterSettings Settings { get; set; }

        /// <summary>
        /// Gets or sets the serialized information of the printer.
        /// </summary>
        public string Serialized { get; set; }
    }
}
