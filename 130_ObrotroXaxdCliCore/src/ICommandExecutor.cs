using System.Threading;
using System.Threading.Tasks;
using Microsoft.Extensions.Logging;

namespace Obrotro.Xaxd.Cli.Core
{
    /// <summary>
    /// A command of a command-line program: its public properties are the options (see
    /// <see cref="AliasesAttribute"/>) and <see cref="ExecuteAsync"/> returns the process exit code.
    /// </summary>
    public interface ICommandExecutor
    {
        Task<int> ExecuteAsync(ILogger logger, CancellationToken cancellationToken = default);
    }
}
