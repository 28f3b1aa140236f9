using System;
using System.Collections.Generic;

namespace NanoMineralModel.Classification.Pyramids.RawAccess
{
    /// <summary>
    /// The full-resolution values of a pyramid, tile by tile.
    /// </summary>
    public interface IRawPyramidAccess : IDisposable
    {
        IEnumerable<ushort> GetDataByTiles();
    }
}
