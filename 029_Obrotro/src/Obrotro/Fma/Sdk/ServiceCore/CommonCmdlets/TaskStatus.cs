namespace Obrotro.Fma.Sdk.ServiceCore.CommonCmdlets
{
    /// <summary>
    /// Represents state of a task.
    /// </summary>
    public enum TaskStatus
    {
        /// <summary>
        /// None is 0, so it is the default value of an uninitialised status.
        /// </summary>
        None = 0,
        Running = 1,
        Canceling = 2,
        Canceled = 3,
        Finished = 4,
        Pausing = 5,
        Paused = 6,
    }
}
