// The base of the plug-in adapters over a project layer, which no part holds: it keeps the wrapped layer and its
// applied shifts, follows its property changes and its removal, and raises its own PropertyChanged for plug-ins.
using System;
using System.ComponentModel;
using Maps.Common.Extensions;
using Maps.Plugins.DataTypes;
using Rendario.Applications.Perseus.Project;

namespace Maps.Plugins.Data.Layers.Adapters
{
	public abstract class VisibleLayerAdapter : INotifyPropertyChanged
	{
		protected VisibleLayerAdapter(ILayer layer)
		{
			Layer = layer;
			Layer.PropertyChanged += Layer_PropertyChanged;
			Layer.Destroyed += Layer_Destroyed;
		}

		protected ILayer Layer { get; }

		public Guid Guid => Layer.Guid;

		/// <summary>The sum of the stage shifts applied to the layer, as a plug-in position.</summary>
		public PositionValue AggregatedTransform => Layer.AggregatedTransform.ToPluginType();

		public event PropertyChangedEventHandler PropertyChanged;

		protected virtual void Layer_PropertyChanged(object sender, PropertyChangedEventArgs e)
		{
		}

		/// <summary>Called when the layer is removed from its project: the adapter stops following it.</summary>
		protected virtual void OnDestroyed()
		{
			Layer.PropertyChanged -= Layer_PropertyChanged;
			Layer.Destroyed -= Layer_Destroyed;
		}

		protected void OnPropertyChanged(string propertyName) => PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));

		private void Layer_Destroyed(object sender, EventArgs e) => OnDestroyed();
	}
}
