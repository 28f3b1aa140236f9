using System;
using Maps.Plugins.Interfaces;

namespace Maps.Plugin.SEM.API.Injectables;

/// <summary>
/// This interface is used as a way for client of the SEM API to inject custom copy
/// of a tile set, this is needed as exact complete copies of a tile set can vary per
/// client, SEM API has no product specific code.
/// </summary>
public interface IExternalTileSetCopyHandler
{
    /// <summary>
    /// This id is used to know if one has been registered already with the SEM API.
    /// </summary>
    Guid Id { get; }
    /// <summary>
    /// Receives both layers so a handler can carry its own data from the original to the new tile
    /// set.
    /// </summary>
    void Copy(ITileLayer originalTileSet, ITileLayer newTileSet);
}
