/*
 * Operations an auto function can use while executing: moving the stage to a position, and
 * acquiring a reduced-area image that yields a string.
 */
using System;
using Size = System.Drawing.Size;
using Point = System.Windows.Point;
using Rendario.Applications.Perseus.Base.Types;

namespace Maps.Plugin.SEM.API.Types;

public interface ICommonAutoFunctionActions
{
    void DriveStage(Position stagePosition);
    string AcquireReduceAreaImage(Point reducedAreaCenter, Size resolution, 
        Size reducedAreaResolution, TimeSpan dwellTime);
}
