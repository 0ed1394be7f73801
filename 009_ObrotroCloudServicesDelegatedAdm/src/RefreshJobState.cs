/*
 * Progress of a refresh job; NotStarted is pinned to 0, so default(RefreshJobState) is NotStarted.
 */
namespace Obrotro.CloudServices.DelegatedAdministration.Api.Models
{
    public enum RefreshJobState
    {
        NotStarted = 0,
        InProgress,
        Done,
        Undefined = int.MaxValue
    }
}
