using System.Collections.Generic;
using System.Drawing;
using Rendario.Imaging;

namespace Applications.SciencesAppsShared.GridAtlas.Tasks.Clustering.CroppingHelpers
{
    /// <summary>
    /// Selects the grid squares worth cropping and checks that a crop's mask holds enough pixels.
    /// </summary>
    public interface IGridsquareFilter
    {
        IEnumerable<GridsquareBasicProperties> FilterGridsquares(IEnumerable<GridsquareBasicProperties> input);

        bool HasEnoughPixels(RawImage maskImage, SizeF correctedNodeSize);
    }
}
