using System;
using Maps.Plugin.SEM.API.Types;

namespace Maps.Plugin.SEM.API.Injectables;

/// <summary>
/// This class is provided to make assigning the needed member <see cref="commonActions" />
/// to a <see cref="IExternalAutoFunction" />.
/// This helps to eliminate developer error caused by not remembering to assign this class instance to the interface.
/// </summary>
public abstract class ExternalAutoFunction : IExternalAutoFunction
{
    /// <summary>
    /// Stays null until the service injects actions at registration, so Execute must not run before
    /// then.
    /// </summary>
    private ICommonAutoFunctionActions commonActions;
    public abstract Guid Id { get; }
    public abstract AutoFunctionFrequency AutoFunctionFrequency { get; }
    public abstract bool ForTileSet(Guid tileSetId);
    public abstract void Execute(Guid tilesetId);
    public ICommonAutoFunctionActions CommonActions => commonActions;

    /// <summary>
    /// Called by ExternalAutoFunctionsService right before the function is added to its set.
    /// </summary>
    public void InjectExternalAutoFunctionActions(CommonAutoFunctionActions commonActions)
    {
        this.commonActions = commonActions;
    }
}
