using System.Drawing;

namespace Rendario.Applications.NanoMineral.ProcessingTypes
{
    /// <summary>
    /// Where the tiles of one image pyramid are stored, and their size.
    /// </summary>
    public interface IPyramidInfo
    {
        Size TileSize { get; }
        string PathToTile(int level, int column, int row);
    }
}
