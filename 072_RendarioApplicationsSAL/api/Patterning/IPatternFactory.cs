// Interface of the microscope access layer that no part holds; its members are the ones its callers use.
// It stands in the namespace of the classes that implement it, as the files there name the object model's interface of the same name in full.
using Rendario.Common.Quantities;
using System.Collections.Generic;
using Rendario.Common.Metadata;

namespace Rendario.Applications.SAL.Patterning
{
    public interface IPatternFactory
    {
        IPatternRectangle CreateRectangleByCenterPoint(BeamType beamType, IPatterningApplication patterningApplication, Point<Length> centerLocation, Size<Length> size, Length depth);
        IPatternLine CreateLine(BeamType beamType, IPatterningApplication patterningApplication, Point<Length> startPosition, Point<Length> endPosition, Length depth);
        IPatternCircle CreateCircle(BeamType beamType, IPatterningApplication patterningApplication, Point<Length> centerLocation, Length outerDiameter, Length innerDiameter, Length depth);
    }
}
