using System.Drawing;

namespace NanoMineralModel.Classification.Pyramids
{
    /// <summary>
    /// A pyramid of colours.
    /// </summary>
    public interface IColourPyramid : IPyramid<Color>
    {
    }
}
