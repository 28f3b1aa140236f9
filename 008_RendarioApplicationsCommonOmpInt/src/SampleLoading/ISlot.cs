/*
 * One place a sample can sit: its Id, Name, availability, state and sample, with events for state
 * and transfer-permission changes. StartTransfer begins a transfer with an optional timeout and
 * returns a Result, while IsTransferring, TransferTask and the start and finish events follow the
 * running transfer.
 */
using System;
using System.Threading.Tasks;
using JalsaFen.Core.Utilities.Tasks;

namespace Rendario.Applications.Common.Omp.Interface.SampleLoading
{
    public interface ISlot
    {
        event Action<SampleLoaderEventArgs<ISlot, SampleLoaderSlotState>> StateChanged;
        event Action<SampleLoaderEventArgs<ISlot, Result>> CanTransferChanged;
        event Action<ISlot> TransferStarted;
        event Action<SampleLoaderEventArgs<ISlot, Result>> TransferFinished;
        bool Available { get; }
        string Id { get; }
        string Name { get; }
        SampleLoaderSlotState State { get; }
        ISample Sample { get; }
        Result CanTransfer { get; }
        bool IsTransferring { get; }
        Task<Result> TransferTask { get; }
        Result StartTransfer(TimeSpan? timeout = default);
    }
}
