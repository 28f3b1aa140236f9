/*
 * Builds one cut-out microscope image from several tiles, each paired with a distance vector.
 */
using System.Collections.Generic;
using System.Windows;
using Applications.SciencesAppsShared.GridAtlas.Datamodel;
using Rendario.SharedObjects;

namespace Applications.Tomography.UserInterfaceWpf.Models.TileSet
{
    public interface ITileImageHelper
    {
        MicroscopeImage CreateCutOutImage(IEnumerable<(ITile tile, Vector distance)> tilesWithVectors);
    }
}
