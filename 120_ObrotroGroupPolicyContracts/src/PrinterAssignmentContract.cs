/*
 * Holds one printer assignment: a default printer choice, a specific default printer string, the
 * session printers, and filter strings.
 */
using System.Runtime.Serialization;

namespace Obrotro.GroupPolicy.Contracts
{
    [DataContract]
    public class PrinterAssignmentContract
    {
        [DataMember]
        public DefaultPrinterOption DefaultPrinterOption {get; set; }
        [DataMember]
        public string SpecificDefaultPrinter {get; set; }
        [DataMember]
        public PrinterPropertiesContract[] SessionPrinters {get; set; }
        [DataMember]
        public string[] Filters { get; set; }
    }
}
