/*
 * Carries the names of earlier service executables as a settable sequence, which stays null until
 * it is assigned.
 */
using System.Collections.Generic;

namespace Obrotro.Fma.Sdk.ServiceCore
{
   public class ServiceUpgradeInfo
    {
        // E.g. ConfigurationService, ObrotroAdminService, AppLibraryService, etc.
        public IEnumerable<string> PreviousExeNames
        {
            get;
            set;
        }
    }
}
