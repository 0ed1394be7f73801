// Stand-in for the controller services (not in the repo): the ReturnRecords the handlers answer with.
using Obrotro.Fma.Sdk.CommonCmdlets;

namespace ControllerStandIn.Engine;

public static class Records
{
    /// <summary>A record with the code and, when any are given, the items its message is formatted with.</summary>
    public static ReturnRecord Of(Enum code, params string[] items)
    {
        var record = ReturnRecord.CreateRecord(code);
        record.FormatItems = items.Length > 0 ? items : null;
        return record;
    }
}
