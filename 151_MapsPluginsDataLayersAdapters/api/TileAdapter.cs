// The plug-in view of one tile of a tile layer, which no part holds: its place in the grid and the Queued
// flag that plug-ins set, starting from the tile's own.
using Maps.Plugins.Interfaces;
using Rendario.Applications.Perseus.DataAccess;

namespace Maps.Plugins.Data.Layers.Adapters
{
	public class TileAdapter : ITile
	{
		public TileAdapter(Tile tile)
		{
			Column = tile.Column;
			Row = tile.Row;
			Queued = tile.Queued;
		}

		public uint Column { get; }

		public uint Row { get; }

		public bool Queued { get; set; }
	}
}
