// Stands in for the pattern factory of the xT view server's patterning data source: it makes new patterns that no
// pattern list holds yet (rectangles, lines and circles here).
using System;
using Rendario.XT.ViewServer.gen;

namespace Rendario.XT.ObjectModel
{
    public class PatternFactoryObject : IPatternFactoryEx
    {
        public PatternRectangleEx CreateRectangle() => new PatternRectangleObject();

        public PatternLineEx CreateLine() => new PatternLineObject();

        public PatternCircleEx CreateCircle() => new PatternCircleObject();

        public PatternCleaningCrossSectionEx CreateCleaningCrossSection() => throw new NotSupportedException();

        public PatternRegularCrossSectionEx CreateRegularCrossSection() => throw new NotSupportedException();

        public PatternBitmapEx CreateBitmap() => throw new NotSupportedException();

        public PatternPolyLineEx CreatePolyLine() => throw new NotSupportedException();

        public PatternGroupEx CreateGroup() => throw new NotSupportedException();

        public PatternStreamFileEx CreateStreamFile() => throw new NotSupportedException();

        public PatternPolygonEx CreatePolygon() => throw new NotSupportedException();
    }
}
