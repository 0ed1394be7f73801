/*
 * Adds service-level values to the cmdlet-side constants: the service version, the database
 * upgrade scripts folder, named and grouped database feature GUIDs, upgrade info and endpoint
 * details keyed by Type.
 */
using System;
using System.Collections.Generic;

namespace Obrotro.Fma.Sdk.ServiceCore
{
    public interface IConstants : CommonCmdlets.IConstants
    {
        Version ServiceVersion { get; }

        string TargetService { get; }

        string DBUpgradeScriptsFolder { get; }

        IDictionary<string, Guid> DatabaseFeatures { get; }

        ICollection<Guid> MandatoryDatabaseFeatures { get; }

        ICollection<Guid> OptionalDatabaseFeatures { get; }

        ServiceUpgradeInfo UpgradeInfo { get; }

        IDictionary<Type, WcfEndPointInfo> WcfDetailedEndPointInfo { get; }
    }
}
