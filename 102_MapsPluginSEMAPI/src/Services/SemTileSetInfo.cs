/*
 * Answers dwell time lookups through a delegate set by RegisterSemTileSetReads. Before that call,
 * or after null is passed, the lookup throws NotImplementedException.
 */
using System;
using Maps.Plugin.SEM.API.Services.Interfaces;

namespace Maps.Plugin.SEM.API.Services;

public class SemTileSetInfo : ISemTileSetInfo
{
    private Func<Guid, double> getDwellTimeInMicroSeconds;
    
    public double GetDwellTimeInMicroSeconds(Guid tileSetId)
    {
        if (getDwellTimeInMicroSeconds == null)
        {
            throw new NotImplementedException("Missing injected implementation to read a sem tile sets dwell time");
        }

        return getDwellTimeInMicroSeconds(tileSetId);
    }

    /// <summary>
    /// A later call replaces the earlier delegate.
    /// </summary>
    public void RegisterSemTileSetReads(Func<Guid, double> getDwellTimeInMicroSeconds)
    {
        this.getDwellTimeInMicroSeconds = getDwellTimeInMicroSeconds;
    }
}
