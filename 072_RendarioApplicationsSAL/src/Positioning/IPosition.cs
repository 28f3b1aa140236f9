/*
 * Contract returning a position expressed in the requested positioning coordinate system.
 */
using Rendario.Common.Metadata;
using Rendario.Applications.SAL.Infrastructure;

namespace Rendario.Applications.SAL.Positioning
{
    public interface IPosition
    {
        Position GetPosition(PositioningCoordinateSystem cs);
    }
}
