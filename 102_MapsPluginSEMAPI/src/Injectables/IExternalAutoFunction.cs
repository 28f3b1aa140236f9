using System;
using Maps.Plugin.SEM.API.Types;

namespace Maps.Plugin.SEM.API.Injectables;

/// <summary>
/// Implementations of this interface will invoke the given action at the specified <see cref="AutoFunctionFrequency" />
/// for a specific tile set.
/// </summary>
public interface IExternalAutoFunction
{
    /// <summary>
    /// This id is used to know if one has been registered already with the SEM API or invoked via the
    /// <see cref="ForTileSet" /> method.
    /// </summary>
    Guid Id { get; }

    /// <summary>
    /// This property is used to determine when this auto function should be applied.
    /// </summary>
    AutoFunctionFrequency AutoFunctionFrequency { get; }
    
    /// <summary>
    /// This method is used to determine if this implementation of <see cref="IExternalAutoFunction" /> should
    /// be executed for the given tile set.
    /// </summary>
    /// <param name="tileSetId"></param>
    /// <returns></returns>
    bool ForTileSet(Guid tileSetId);
    
    /// <summary>
    /// This method performs the actual auto function
    /// </summary>
    /// <param name="tilesetId"></param>
    void Execute(Guid tilesetId);

    /// <summary>
    /// Reference to common auto function actions that may be required to perform operations
    /// in execute.
    /// </summary>
    ICommonAutoFunctionActions CommonActions { get; }
    
    /// <summary>
    /// This is invoked by the monitor class on the ISemApi implementation class to inject
    /// implementation code for each <see cref="ICommonAutoFunctionActions" />
    /// </summary>
    void InjectExternalAutoFunctionActions(CommonAutoFunctionActions externalAutoFunctionActions);
}
