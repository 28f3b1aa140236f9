using System;
using System.Threading;
using Rendario;
using Rendario.Applications.Common.Omp.Interface;
using Rendario.SharedObjects;

namespace Applications.SciencesAppsShared.Infrastructure.Common;

/// <summary>
/// Reads the position of the stage of the instrument that <see cref="OmpFactory"/> holds, once every
/// tracking interval, and reports each position that differs from the last one seen.
/// </summary>
public sealed class StagePositionTracker : IStagePositionTracker, IDisposable
{
    private readonly object synchronization = new object();
    private Timer timer;
    private StagePosition? lastStagePosition;

    /// <inheritdoc />
    public event EventHandler<EventArgs<StagePosition>> StagePositionChanged;

    /// <inheritdoc />
    public void StartTracking(TimeSpan interval)
    {
        lock (synchronization)
        {
            timer?.Dispose();
            timer = new Timer(_ => ReadStagePosition(), null, TimeSpan.Zero, interval);
        }
    }

    /// <inheritdoc />
    public StagePosition? GetLastStagePosition()
    {
        lock (synchronization)
            return lastStagePosition;
    }

    private void ReadStagePosition()
    {
        if (!OmpFactory.IsInstrumentCreated)
            return;

        StagePosition position = OmpFactory.Instrument.Column.Stage.Position;
        lock (synchronization)
        {
            if (lastStagePosition.Equals(position))
                return;

            lastStagePosition = position;
        }

        StagePositionChanged?.Invoke(this, new EventArgs<StagePosition>(position));
    }

    public void Dispose()
    {
        lock (synchronization)
        {
            timer?.Dispose();
            timer = null;
        }
    }
}
