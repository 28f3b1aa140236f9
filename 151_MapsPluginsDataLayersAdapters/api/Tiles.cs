// The plug-in view of a tile layer's tiles, which no part holds: one TileAdapter per tile of the grid,
// rebuilt when the grid is resized, until the layer is destroyed. A tile's Queued flag is set here by
// plug-ins and handed to the layer by TileLayerAdapter.UpdateQueuedState.
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using Maps.Plugins.Interfaces;
using Rendario.Applications.Perseus.Project;

namespace Maps.Plugins.Data.Layers.Adapters
{
	public class Tiles : ITiles
	{
		private readonly TileLayer tileLayer;
		private List<ITile> tiles = new List<ITile>();

		public Tiles(TileLayer tileLayer)
		{
			this.tileLayer = tileLayer;
			tileLayer.PropertyChanged += TileLayer_PropertyChanged;
			Rebuild();
		}

		public IEnumerator<ITile> GetEnumerator() => tiles.GetEnumerator();

		IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();

		internal void LayerDestroyed()
		{
			tileLayer.PropertyChanged -= TileLayer_PropertyChanged;
			tiles = new List<ITile>();
		}

		private void TileLayer_PropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			if (e.PropertyName == nameof(TileLayer.Columns) || e.PropertyName == nameof(TileLayer.Rows))
				Rebuild();
		}

		private void Rebuild()
		{
			var newTiles = new List<ITile>();
			foreach (var tile in tileLayer.Tiles)
				newTiles.Add(new TileAdapter(tile));
			tiles = newTiles;
		}
	}
}
