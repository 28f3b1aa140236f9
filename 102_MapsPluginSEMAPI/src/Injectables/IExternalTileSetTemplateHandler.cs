using System;
using System.Collections.Generic;
using Maps.Plugin.SEM.API.Services.Interfaces;
using Maps.Plugins.Interfaces;

namespace Maps.Plugin.SEM.API.Injectables;

/// <summary>
/// Implement this interface to integrate direct tile set templates.
/// </summary>
public interface IExternalTileSetTemplateHandler
{
    /// <summary>
    /// Registration rejects a second handler with the same Id.
    /// </summary>
    Guid Id { get; }

    /// <summary>
    /// This occurs when the user has selected to save as a template
    /// <param name="tileSetIdFromTemplate">The tile set id of the tile set from which the template was initially created.</param>
    /// </summary>
    void SaveTileSetTemplate(Guid tileSetIdFromTemplate);
    
    /// <summary>
    /// This occurs when the user has selected to save a template, after <see cref="SaveTileSetTemplate"/> has been called.
    /// </summary>
    /// <param name="sourceTileSetId"></param>
    /// <param name="tileSetIdFromTemplate">The tile set id of the tile set from which the template was initially created.</param>
    /// <param name="semTemplateId"></param>
    void PrepareTileSetTemplate(Guid sourceTileSetId, Guid tileSetIdFromTemplate, Guid semTemplateId);

    /// <summary>
    /// This occurs when the user has selected to delete a template
    /// </summary>
    void DeleteTileSetTemplate(Guid semTemplateId);
    
    /// <summary>
    /// This occurs when the user has applied a template to a new tile set
    /// </summary>
    void ApplyTemplateToTileSet(Guid semTemplateId, ITileLayer newTileSet);
    
    /// <summary>
    /// This method is invoked when SEM API fetches factory templates to create and networked user integrations
    /// will need to create their own implementation of the returned interface <see cref="ISemFactoryTemplateCreateParameters" />
    /// so that the applications integrating with sem api can have the information they need to create their
    /// template information in <see cref="PrepareTileSetTemplate"/>
    /// </summary>
    List<ISemFactoryTemplateCreateParameters> CreateFactoryTemplates(
        string mode,
        Func<Guid, ITileSetTemplate> factoryTemplateCreation);
}
