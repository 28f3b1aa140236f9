/*
 * The sample loader as a whole: availability, whether it is fully automated and supports
 * initialization, its state with a change event and not-ready reasons, its cassettes, stage slot
 * and the cassette slot being loaded, plus events for transfer start and completion.
 */
using System;
using System.Threading.Tasks;
using JalsaFen.Core.Utilities.Tasks;

namespace Rendario.Applications.Common.Omp.Interface.SampleLoading
{
    public interface ISampleLoader : IDisposable
    {
        event Action<SampleLoaderEventArgs<ISampleLoader, SampleLoaderState>> StateChanged;
        event Action<ISlot> TransferStarted;
        event Action<SampleLoaderEventArgs<ISlot, Result>> TransferCompleted;
        bool IsAvailable { get; }
        bool IsFullyAutomatedLoader { get; }
        bool SupportsInitialization { get; }
        SampleLoaderState State { get; }
        string[] NotReadyReasons { get; }
        ICassetteSlot CassetteSlotBeingLoaded { get; }
        ICassette[] Cassettes { get; }
        IStageSlot StageSlot { get; }
    }
}
