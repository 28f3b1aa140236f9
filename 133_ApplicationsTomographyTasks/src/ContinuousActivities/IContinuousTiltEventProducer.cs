/*
 * Lets other activities follow a continuous tilt. Events mark its start, its end in any outcome,
 * and a failure, and the spline gives the stage positions recorded over time.
 */
using System;
using Applications.SciencesAppsShared.Types.MicroscopeConfig;
using Applications.Tomography.Tasks.LinearSpline;
using Rendario.SharedObjects;

namespace Applications.Tomography.Tasks.ContinuousActivities
{
    public interface IContinuousTiltEventProducer
    {
        event EventHandler TiltingStarted;

        event EventHandler TiltingStopped;

        event EventHandler TiltingFailed;

        ITimeValueSpline<StagePosition> StagePositionSpline { get; }
    }
}
