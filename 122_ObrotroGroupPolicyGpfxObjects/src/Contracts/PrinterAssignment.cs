using System.Linq;

namespace Obrotro.GroupPolicy.GpfxObjects.Contracts
{
    /// <summary>
    /// Represents a collection of defined printers proposed to be assigned to an organization unit (OU).
    /// </summary>
    public class PrinterAssignment
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="PrinterAssignment"/> class.
        /// </summary>
        public PrinterAssignment()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="PrinterAssignment"/> class based on data from <see cref="Printing.AssignmentData"/> object for the OU.
        /// </summary>
        /// <param name="assignment">The <see cref="Printing.AssignmentData"/> assigned to the OU.</param>
        public PrinterAssignment(Printing.AssignmentData assignment)
        {
            // The values are copied at construction time, so later changes to the AssignmentData
            // are not seen.
            DefaultPrinterOption = assignment.DefaultPrinterOption;
            SpecificDefaultPrinter = assignment.SpecificDefaultPrinter;
            SessionPrinters = assignment.SessionPrinters.Select(p => new PrinterProperties(p)).ToArray();
            // Filters are copied into a new array, so changing it does not change the source list.
            Filters = assignment.Filters.ToArray();
            // If no printer path is given, the option's enum name takes its place, so this
            // property is never left null or empty after this constructor.
            if (string.IsNullOrEmpty(SpecificDefaultPrinter))
                SpecificDefaultPrinter = DefaultPrinterOption.ToString();
        }

        /// <summary>
        /// Gets or sets the value specifying how a session's default printer is set.
        /// </summary>
        public DefaultPrinterOption DefaultPrinterOption { get; set; }

        /// <summary>
        /// Gets or sets a printer path that is used as default printer for the session.
        /// </summary>
        /// <remarks>
        /// When a explicit user's printer is proposed for a user, this option is assigned as <see cref="string.Empty" />.
        /// </remarks>
        public string SpecificDefaultPrinter { get; set; }

        /// <summary>
        /// Gets the information about proposed printers for the session; for a given user if <see cref="Printing.AssignmentData.SessionPrinters" /> are available.
        /// </summary>
        public PrinterProperties[] SessionPrinters { get; set; }

        /// <summary>
        /// Gets or sets the filter strings used to decide whether proposed printers applies to specific sessions.
        /// </summary>
        public string[] Filters { get; set; }
    }
}
