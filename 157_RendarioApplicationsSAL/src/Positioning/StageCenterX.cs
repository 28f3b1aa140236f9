/*
 * Float control item carrying a Length, behind IStageCenterX; PositioningOptions hands it out as
 * StageCenterX, and the base does the work.
 */
using Rendario.Applications.SAL.Infrastructure;
using Rendario.Applications.SAL.Positioning;
using Rendario.Common.Quantities;

namespace Rendario.Applications.SAL.Positioning
{
    internal class StageCenterX : ObjectModelControlItemFloat<Length>, IStageCenterX
    {
        public StageCenterX( ISessionInformation sessionInfo, string objectName )
            : base( sessionInfo, objectName )
        {

        }
    }
}
