using System;
using System.Collections.Generic;
using System.Threading;
using Maps.Plugin.SEM.API.Types;

namespace Maps.Plugin.SEM.API.Injectables;

/// <summary>
/// Implementations of this interface are used when the user acquires a new tile at the specified tile grid position
/// for the given tile set (only if if forTileSet invoked with the given tileSetId returns true)
/// </summary>
public interface IExternalTileAcquisition
{
    /// <summary>
    /// This id is used to know if one has been registered already with the SEM API or invoked via the
    /// <see cref="ForTileSet" /> method.
    /// </summary>
    Guid Id { get; }

    /// <summary>
    /// Used to determine if the <see cref="Acquire"/> method requires images to be acquired
    /// with the external scan mode set
    /// </summary>
    bool RequiresExternalScanModeToBeSet { get; }
    
    /// <summary>
    /// This implementation should be used the given tile set or not. If it should be used the perform
    /// the implementation is invoked
    /// </summary>
    /// <param name="tileSetId"></param>
    /// <returns></returns>
    bool ForTileSet(Guid tileSetId);
    
    /// <summary>
    /// Performs the acquire, may or may not require images to be acquired via the requirement
    /// specified in <see cref="RequiresExternalScanModeToBeSet"/>
    /// </summary>
    void Acquire(Guid tileSetId, int tileX, int tileY, List<ISemImage> semImages, CancellationToken cancellationToken);
    
    /// <summary>
    /// This event is required so that SEM API clients can notify the SEM API for
    /// long acquisitions when progress changes
    /// </summary>
    event EventHandler<double> ProgressChanged;

    /// <summary>
    /// This event is required to callback to SEM API when the current activity description
    /// changes
    /// </summary>
    event EventHandler<string> CurrentActivityDescriptionChanged;
}
