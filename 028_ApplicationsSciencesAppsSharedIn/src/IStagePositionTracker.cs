using System;
using Rendario;
using Rendario.SharedObjects;

namespace Applications.SciencesAppsShared.Infrastructure.Common;

/// <summary>
/// Follows the stage and reports each new position it reaches.
/// </summary>
public interface IStagePositionTracker
{
    /// <summary>
    /// Raised when the stage has reached a new position.
    /// </summary>
    event EventHandler<EventArgs<StagePosition>> StagePositionChanged;

    /// <summary>
    /// Starts reading the stage position every <paramref name="interval"/>.
    /// </summary>
    void StartTracking(TimeSpan interval);

    /// <summary>
    /// The last stage position seen, or null when none is known yet.
    /// </summary>
    StagePosition? GetLastStagePosition();
}
