namespace Obrotro.Fma.Sdk.InterServiceManager
{
    using System.Diagnostics;

    /// <summary>
    /// Lets callers tag an activity only when it is recorded: <c>activity?.IsRecordedActivity()?.SetTag(..)</c>.
    /// </summary>
    internal static class ActivityRecording
    {
        /// <summary>Returns the activity when it is being recorded, else null.</summary>
        public static Activity IsRecordedActivity(this Activity activity)
        {
            return activity != null && activity.Recorded ? activity : null;
        }
    }
}
