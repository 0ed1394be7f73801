namespace Obrotro.CloudServices.Cws.Api
{
    /// <summary>
    /// The status of B2 Cases
    /// </summary>
    public enum CaseStatus
    {
        /// <summary>
        /// Case is open (it should be in this status when created).
        /// </summary>
        Open = 0,

        /// <summary>
        /// Case is closed.
        /// </summary>
        Closed = 1
    }
}
