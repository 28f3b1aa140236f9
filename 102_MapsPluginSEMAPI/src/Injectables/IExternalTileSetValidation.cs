using System;
using System.Collections.Generic;
using System.Drawing;

namespace Maps.Plugin.SEM.API.Injectables;

/// <summary>
/// Several applications implement sem similar to a master plugin (FIBSEM, TEM, etc) and applications
/// inheriting that like might have additional hardware they cannot acquire when.
/// </summary>
/// <remarks>
/// Example, a client might have optical so they cannot acquire at 8bit if optical is enabled. There
/// might be other examples where user experience expects tile sets tile to be completed even with user selection.
/// This interface is a way for us to allow customization for those requirements.
/// </remarks>
public interface IExternalTileSetValidation
{
    /// <summary>
    /// Raising this with a tile set id is forwarded through
    /// ExternalTileSetValidationService.ValidationRequested.
    /// </summary>
    event EventHandler<Guid> ValidationRequested;
    /// <summary>
    /// When true, reason should say why 16-bit acquisition is required.
    /// </summary>
    bool Is16BitAcquisitionForced(Guid tileSetId, out string reason);
    /// <summary>
    /// When true, revertChangeAction is given the tile set id to undo the change.
    /// </summary>
    bool IsAutoContrastDisabled(Guid tileSetId, out string reason, out Action<Guid> revertChangeAction);
    
    /// <summary>
    /// Return the resolutions to offer; returning the input list unchanged applies no filter.
    /// </summary>
    List<Size> FilterScanResolutionsIfNeeded(Guid tileSetId, List<Size> existingResolutions);
    /// <summary>
    /// When false, reasonCannotAcquire explains why acquisition is blocked.
    /// </summary>
    bool CanAcquire(Guid tileSetId, out string reasonCannotAcquire);
}
