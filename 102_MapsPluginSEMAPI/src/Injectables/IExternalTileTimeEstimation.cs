using System;

namespace Maps.Plugin.SEM.API.Injectables;

/// <summary>
/// Implementations of this interface provide the estimated time needed to acquire a tile
/// of the given tile set.
/// </summary>
public interface IExternalTileTimeEstimation
{
    /// <summary>
    /// This id is used to know if one has been registered already with the SEM API.
    /// </summary>
    Guid Id { get; }

    /// <summary>
    /// Returns the time for one tile of the given tile set.
    /// </summary>
    TimeSpan GetEstimatedTimeForTile(Guid tileSetId);
}
