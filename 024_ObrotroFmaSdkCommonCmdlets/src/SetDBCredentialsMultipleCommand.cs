/*
 * Adds an optional, nullable DataStore argument to the credentials cmdlet and overrides Process so
 * that it forwards that value to the inherited ProcessDataStore.
 */
using System.Management.Automation;

namespace Obrotro.Fma.Sdk.CommonCmdlets
{
    public abstract class SetDBCredentialsMultipleCommand : SetDBCredentialsCommand
    {
        protected SetDBCredentialsMultipleCommand(IConstants constants) : base(constants)
        {
        }

        protected SetDBCredentialsMultipleCommand(IConstants constants, string previousEndpointAddress) : base(constants, previousEndpointAddress)
        {
        }

        /// <summary>
        /// DataStore is the third positional argument (position 2) in the Credentials set and the
        /// fourth (position 3) in LoginAndPassword, so its slot depends on which set PowerShell
        /// binds.
        /// </summary>
        [Parameter(Position = 2, ParameterSetName = "Credentials")]
        [Parameter(Position = 3, ParameterSetName = "LoginAndPassword")]
        [AllowNull]
        public string DataStore { get; set; }

        protected override ReturnRecord Process()
        {
            // A null DataStore is passed on unchanged.
            return ProcessDataStore(DataStore);
        }
    }
}
