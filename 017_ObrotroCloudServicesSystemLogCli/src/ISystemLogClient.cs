/*
 * Declares the contract for a system log client: a liveness ping, reading a page of records or one
 * record, and creating records, with begin and end variants. Every operation comes as a pair of
 * overloads, one without a token and one taking a CancellationToken.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Obrotro.CloudServices.SystemLog.ApiModels;
using Obrotro.CloudServices.SystemLog.ApiModels.Request;

namespace Obrotro.CloudServices.SystemLog.Client
{
    /// <summary>
    /// Because the interface inherits IDisposable, any implementation can be held in a using block.
    /// </summary>
    public interface ISystemLogClient : IDisposable
    {
        Task<bool> PingAsync();

        Task<bool> PingAsync(CancellationToken cancellationToken);

        Task<RecordsResult> GetRecordsAsync(GetRecordsQuery requestQuery);

        Task<RecordsResult> GetRecordsAsync(GetRecordsQuery requestQuery, CancellationToken cancellationToken);

        Task<SystemLogRecord> GetRecordAsync(string recordId, GetRecordQuery getRecordQuery);

        Task<SystemLogRecord> GetRecordAsync(string recordId, GetRecordQuery getRecordQuery, CancellationToken cancellationToken);

        Task<SystemLogRecordCreateResult> CreateBeginRecordAsync(SystemLogRecordCreate systemLogRecordCreate);

        Task<SystemLogRecordCreateResult> CreateBeginRecordAsync(SystemLogRecordCreate systemLogRecordCreate, CancellationToken cancellationToken);

        /// <summary>
        /// Unlike the begin variant, the end variant takes a correlation id next to the create
        /// payload.
        /// </summary>
        Task<SystemLogRecordCreateResult> CreateEndRecordAsync(SystemLogRecordCreate systemLogRecordCreate, string systemLogCorrelationId);

        Task<SystemLogRecordCreateResult> CreateEndRecordAsync(SystemLogRecordCreate systemLogRecordCreate, string systemLogCorrelationId, CancellationToken cancellationToken);

        Task<SystemLogRecordCreateResult> CreateRecordAsync(SystemLogRecordCreate systemLogRecordCreate);
        
        Task<SystemLogRecordCreateResult> CreateRecordAsync(SystemLogRecordCreate systemLogRecordCreate, CancellationToken cancellationToken);
    }
}
