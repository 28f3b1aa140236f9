using Rendario.Applications.NanoMineral.BasicTypes;

namespace NanoMineralModel.Classification.Pyramids
{
    /// <summary>
    /// An image stored as tiles at several detail levels. Write sets the value of a region's
    /// pixels; Save writes the tiles of every level.
    /// </summary>
    public interface IPyramid<in T>
    {
        void Write(IImageRegion region, T value);
        void Save();
    }
}
