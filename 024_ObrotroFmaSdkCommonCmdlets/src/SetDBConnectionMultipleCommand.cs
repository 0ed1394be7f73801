/*
 * Adds an optional, nullable DataStore argument to the connection cmdlet and overrides Process so
 * that it forwards that value to the inherited ProcessDataStore.
 */
using System.Management.Automation;

namespace Obrotro.Fma.Sdk.CommonCmdlets
{
    public abstract class SetDBConnectionMultipleCommand : SetDBConnectionCommand
    {
        protected SetDBConnectionMultipleCommand(IConstants constants) : base(constants)
        {
        }

        protected SetDBConnectionMultipleCommand(IConstants constants, string previousEndpointAddress) : base(constants, previousEndpointAddress)
        {
        }

        [Parameter(Position = 2)]
        [AllowNull]
        public string DataStore { get; set; }

        protected override ReturnRecord Process()
        {
            // DataStore is passed as bound, so it can reach ProcessDataStore as null when the
            // argument is omitted.
            return ProcessDataStore(DataStore);
        }
    }
}
