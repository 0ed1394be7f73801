/*
 * Delegate types for sync and task-returning callbacks that receive a CdsTx.
 */
using System.Threading.Tasks;

namespace Obrotro.Fma.Sdk.Dal
{
    public delegate void CdsTxAction(CdsTx cdsTx);

    public delegate Task CdsTxActionAsync(CdsTx cdsTx);
}
