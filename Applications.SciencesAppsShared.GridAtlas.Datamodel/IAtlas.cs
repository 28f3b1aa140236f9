using System.Collections.Generic;

namespace Applications.SciencesAppsShared.GridAtlas.Datamodel
{
    /// <summary>
    /// An atlas: the overview of a grid, made of tiles, that screening starts from.
    /// </summary>
    public interface IAtlas
    {
        /// <summary>
        /// Whether the atlas was acquired in STEM (true) or TEM mode.
        /// </summary>
        bool IsStem { get; }

        IEnumerable<ITile> Tiles { get; }
    }
}
