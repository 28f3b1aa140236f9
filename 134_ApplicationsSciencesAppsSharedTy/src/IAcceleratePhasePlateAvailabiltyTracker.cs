/*
 * Tracks whether phase-plate acceleration is available and signals changes through an event that
 * carries the new availability. It also exposes an acceleration factor that may be absent.
 */
using System;

namespace Applications.SciencesAppsShared.Types
{
    public interface IAcceleratePhasePlateAvailabiltyTracker
    {
        event EventHandler<bool> AcceleratePhasePlateAvailabilityChanged;
        int? AccelerateFactor { get; }
        bool IsPhasePlateAccelerateAvailable { get; }
    }
}
