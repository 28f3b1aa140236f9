/*
 * Read-only query for a tile set's dwell time in microseconds, looked up by id.
 */
using System;

namespace Maps.Plugin.SEM.API.Services.Interfaces;

public interface ISemTileSetInfo
{
    double GetDwellTimeInMicroSeconds(Guid tileSetId);
}
