namespace Obrotro.Diagnostics.Tracing
{
    /// <summary>Returns the value of a setting key (null when not set).</summary>
    public delegate string SettingGetter(SettingGetterContext context, string key);

    /// <summary>Turns the configured provider Type text into the type name to create.</summary>
    public delegate string ProviderTypeNameTransform(string typeString);

    /// <summary>Runs when a performance tracker stops; a non-null result is traced as the performance message.</summary>
    public delegate string PostStopAction(PerformanceTracker performanceTracker);

    /// <summary>Produces a value.</summary>
    public delegate T ValueAction<out T>();

    /// <summary>Lets a caller review and replace the capture options before a capture starts.</summary>
    public delegate CdfCaptureOptions ReviewCaptureOptions(CdfCaptureOptions captureOptions);
}
