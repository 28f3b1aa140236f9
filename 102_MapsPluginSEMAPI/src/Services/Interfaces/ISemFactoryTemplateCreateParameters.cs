using System.Drawing;
using Maps.Plugins.DataTypes;
using Maps.Plugins.Interfaces;

namespace Maps.Plugin.SEM.API.Services.Interfaces;

/// <summary>
/// This interface contains common parameters that SEM API can provide for factory template integration. Why might you want
/// this interface? Because you might need specific information about the sem factory template being created so that you can
/// complete the handling of the associated action from the interface <see cref="Injectables.IExternalTileSetTemplateHandler" />
/// in the implementation requires per application specifics.
/// </summary>
public interface ISemFactoryTemplateCreateParameters
{
    /// <summary>
    /// The template object being created for the factory entry.
    /// </summary>
    ITileSetTemplate TileSetTemplate { get; }

    string DesiredTemplateName { get; }

    Size ScanResolution { get; }

    double TileHfwInMicrons { get; }

    /// <summary>
    /// The member name is spelled "Mico" and must be kept as is by implementers.
    /// </summary>
    double DwellTimeInMicoSeconds { get; }

    TileAcquisitionOrder TileAcquisitionOrder { get; }

    /// <summary>
    /// Flag carried to the template for autofocus on the first tile.
    /// </summary>
    bool PerformAutoFocusOnFirstTile { get; }
}
