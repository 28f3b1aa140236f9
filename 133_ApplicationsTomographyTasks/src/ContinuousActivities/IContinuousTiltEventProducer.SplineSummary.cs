/*
 * Events a continuous tilt source raises when tilting starts, stops or fails, plus a read-only
 * spline mapping time to stage position.
 */
using System;
using Rendario.SharedObjects;
using Applications.Tomography.Tasks.LinearSpline;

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
