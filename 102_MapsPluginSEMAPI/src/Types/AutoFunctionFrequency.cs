/*
 * Says whether an auto function runs at the start of a tile set or at the start of each tile.
 */
namespace Maps.Plugin.SEM.API.Types;

public enum AutoFunctionFrequency
{
    TileSetStart = 0,
    TileStart = 1,
}
