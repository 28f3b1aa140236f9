using System.Drawing;

namespace NanoMineralModel
{
    /// <summary>
    /// The colour each grey level (0-255) is drawn in.
    /// </summary>
    public interface IHeatMap
    {
        bool IsGrayScale { get; }
        Color this[byte level] { get; }
    }
}
