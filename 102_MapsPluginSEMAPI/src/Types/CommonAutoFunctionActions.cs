/*
 * Wraps two host-supplied delegates, one that drives the stage and one that acquires a
 * reduced-area image. Auto functions reach them through ICommonAutoFunctionActions without knowing
 * the host.
 */
using System;
using Size = System.Drawing.Size;
using Point = System.Windows.Point;
using Rendario.Applications.Perseus.Base.Types;

namespace Maps.Plugin.SEM.API.Types;

public sealed class CommonAutoFunctionActions : ICommonAutoFunctionActions
{
    private readonly Action<Position> driveStageAction;
    private readonly Func<Point, Size, Size, TimeSpan, string> acquireReduceAreaImageFunc;
    /// <summary>
    /// The delegates are stored as given, without null checks. They are readonly, so changing them
    /// needs a new instance.
    /// </summary>
    public CommonAutoFunctionActions(Action<Position> driveStageAction, Func<Point, Size, Size, TimeSpan, string> acquireReduceAreaImageFunc)
    {
        this.driveStageAction = driveStageAction;
        this.acquireReduceAreaImageFunc = acquireReduceAreaImageFunc;
    }
    
    /// <summary>
    /// Passes the arguments straight through and returns whatever string the delegate yields.
    /// </summary>
    public string AcquireReduceAreaImage(Point reducedAreaCenter, Size resolution,
        Size reducedAreaResolution, TimeSpan dwellTime)
    {
        return acquireReduceAreaImageFunc(reducedAreaCenter, resolution, reducedAreaResolution, dwellTime);
    }

    public void DriveStage(Position stagePosition)
    {
        driveStageAction(stagePosition);
    }
}
