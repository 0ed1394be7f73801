namespace Obrotro.Diagnostics.Tracing
{
    /// <summary>
    /// CDF trace levels written with each record; the numbers match the Level that
    /// <see cref="CdfTraceRecord.Category"/> sets for each category. Off..Verbose keep the values of
    /// System.Diagnostics.TraceLevel.
    /// </summary>
    public enum TraceLevel
    {
        Off = 0,
        Error = 1,
        Warning = 2,
        Info = 3,
        Verbose = 4,

        LV_ERROR = 1,
        LV_WARN = 2,
        LV_INFO = 3,
        LV_VERBOSE = 4,
        LV_PERF = 10,
        LV_ENTRYEXIT = 11,
    }
}
