/*
 * Float control item carrying a Length, behind IStageCenterY; PositioningOptions hands it out as
 * StageCenterY, and the base does the work.
 */
using Rendario.Applications.SAL.Infrastructure;
using Rendario.Applications.SAL.Positioning;
using Rendario.Common.Quantities;

namespace Rendario.Applications.SAL.Positioning
{
    internal class StageCenterY : ObjectModelControlItemFloat<Length>, IStageCenterY
    {
        public StageCenterY( ISessionInformation sessionInfo, string objectName )
            : base( sessionInfo, objectName )
        {

        }
    }
}
