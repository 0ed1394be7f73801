/*
 * Marks a posted record as standalone (0), start (1) or end (2).
 */
namespace Obrotro.CloudServices.SystemLog.ApiModels.Request
{
    public enum PostRecordRequestType
    {
        NonTransactionalRequest = 0,
        StartRequest,
        EndRequest

    }
}
