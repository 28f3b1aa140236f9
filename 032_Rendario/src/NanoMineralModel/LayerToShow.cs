using System.Drawing;
using Rendario.Applications.NanoMineral.ProcessingTypes;

namespace NanoMineralModel
{
    /// <summary>
    /// A mineral or element layer to draw, in its colour.
    /// </summary>
    public class LayerToShow
    {
        public LayerToShow(Color colour, IPyramidInfo pyramidInfo, bool isPorosity)
        {
            Colour = colour;
            PyramidInfo = pyramidInfo;
            IsPorosity = isPorosity;
        }

        public Color Colour { get; }
        public IPyramidInfo PyramidInfo { get; }
        public bool IsPorosity { get; }
    }
}
