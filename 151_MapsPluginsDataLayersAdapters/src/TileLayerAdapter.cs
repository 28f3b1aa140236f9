/*
 * Wraps a project tile layer so the plugin layer works with the ITileLayer interface. Reads and
 * writes pass straight to the wrapped layer, and unit types are converted on the way. The
 * constructor subscribes to the layer's channel list and its drag, rotation, origin and data-size
 * events, then re-raises each one with the adapter as the sender. Layer_PropertyChanged maps each
 * inner property name to the name the adapter exposes. A read-only mirror of the channel
 * definitions is kept in step through CollectionChanged. After a drag that moved or rotated the
 * layer, the grid mask can be rebuilt on a worker thread, and the user may be asked first.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Threading.Tasks;
using System.Windows.Media;
using Rendario.Applications.Perseus.Base.Types;
using Rendario.Applications.Perseus.DataAccess;
using Rendario.Applications.Perseus.Interfaces;
using Rendario.Applications.Perseus.Project;
using Rendario.Applications.SAL;
using Rendario.Types;
using Maps.Common.Extensions;
using Maps.Common.Services;
using Maps.Plugins.DataTypes;
using Maps.Plugins.Interfaces;
using Maps.Plugins.Interfaces.Services;
using Maps.Plugins.Interfaces.Services.DialogFactoryService;
using Maps.Plugins.Interfaces.Services.DialogFactoryService.Dialogs.MessageDialog;
using Maps.Plugins.Interfaces.Services.DialogService;
using ITileLayer = Maps.Plugins.Interfaces.ITileLayer;
using PixelFormat = System.Windows.Media.PixelFormat;

namespace Maps.Plugins.Data.Layers.Adapters
{
	public class TileLayerAdapter : VisibleLayerAdapter, ITileLayer
	{
		/// <summary>
		/// Kept for Reset and ResetPlane, which need the project or its file-system location.
		/// </summary>
		private readonly PerseusProject project;
		/// <summary>
		/// Mirror of TileLayer.ChannelDefinitions, typed as the interface. It changes only through
		/// tileLayer_ChannelDefinitions_CollectionChanged, so callers must add and remove channels
		/// on the wrapped layer.
		/// </summary>
		private readonly ObservableCollection<IChannelDefinition> channelDefinitions;
		private readonly ReadOnlyObservableCollection<IChannelDefinition> readonlyChannelDefinitions;

		/// <summary>
		/// Each of these service properties looks the service up in MapsServices on every access.
		/// Nothing is cached.
		/// </summary>
		private IHistogramService histogramService => MapsServices.GetService<IHistogramService>();

		private ILayerLockService layerLockService => MapsServices.GetService<ILayerLockService>();

		private IDialogFactoryService dialogFactoryService => MapsServices.GetService<IDialogFactoryService>();

		private IDialogService dialogService => MapsServices.GetService<IDialogService>();

		public TileLayerAdapter(Rendario.Applications.Perseus.Project.ILayer layer, PerseusProject project) : base(layer)
		{
			this.project = project;
			// Tiles is built before any event wiring. OnDestroyed later tells it the layer is
			// gone.
			Tiles = new Tiles(TileLayer);

			// The subscription is made before the mirror is filled. A change that arrives between
			// the two lines is still mirrored.
			TileLayer.ChannelDefinitions.CollectionChanged += tileLayer_ChannelDefinitions_CollectionChanged;

			channelDefinitions = new ObservableCollection<IChannelDefinition>();
			foreach (var channelDefinition in TileLayer.ChannelDefinitions)
				channelDefinitions.Add(channelDefinition);

			readonlyChannelDefinitions = new ReadOnlyObservableCollection<IChannelDefinition>(channelDefinitions);

			// Each lambda swaps the inner layer for this adapter as the sender. DragFinished is
			// the exception: it goes through OnDragFinished so the grid mask can be checked first.
			TileLayer.DragStarted += (sender, args) => DragStarted?.Invoke(this, args);
			TileLayer.PreviewDragging += (sender, args) => PreviewDragging?.Invoke(this, args);
			TileLayer.Dragging += (sender, args) => Dragging?.Invoke(this, args);
			TileLayer.DragFinished += OnDragFinished;
			TileLayer.LayerRotationChanged += (sender, args) => ScanRotationChanged?.Invoke(this, args);
			TileLayer.OriginChanged += (sender, args) => OriginChanged?.Invoke(this, args);
			TileLayer.DataSizeParameterChanged += (sender, args) => DataSizeParameterChanged?.Invoke(this, args);
		}

		/// <summary>
		/// Only width and height are replaced; the current Depth is carried over. For example,
		/// 1024×768 becomes 2048×1536 with the same depth. When the layer then reports
		/// ScanResolution, both TilePixelWidth and TilePixelHeight are notified.
		/// </summary>
		public void SetScanResolution(int width, int height) 
			=> TileLayer.ScanResolution = new ScanResolution(width, height, TileLayer.ScanResolution.Depth);

		public void GetScanResolution(out int width, out int height)
		{
			width = TileLayer.ScanResolution.Width;
			height = TileLayer.ScanResolution.Height;
		}

		protected override void OnDestroyed()
		{
			// Only the channel handler is detached here. The mirror collection stays as it was.
			TileLayer.ChannelDefinitions.CollectionChanged -= tileLayer_ChannelDefinitions_CollectionChanged;
			base.OnDestroyed();
			(Tiles as Tiles)?.LayerDestroyed();
		}

		/// <summary>
		/// Turns the inner layer's property names into this adapter's names. For example,
		/// LayerRotation becomes ScanRotation, and ScanResolution becomes two notifications. Names
		/// that are not listed get only the base handling.
		/// </summary>
		protected override void Layer_PropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			base.Layer_PropertyChanged(sender, e);

			switch (e.PropertyName)
			{
				case nameof(TileLayer.AutoCBCorrection):
					OnPropertyChanged(nameof(AutoHistogramEqualization));
					break;

				case nameof(TileLayer.DisableAutoStitching):
					OnPropertyChanged(nameof(DisableAutoStitching));
					break;

				case nameof(TileLayer.Columns):
					OnPropertyChanged(nameof(Columns));
					break;

				case nameof(TileLayer.Rows):
					OnPropertyChanged(nameof(Rows));
					break;

				case nameof(TileLayer.Origin):
					OnPropertyChanged(nameof(Origin));
					break;

				case nameof(TileLayer.LayerRotation):
					OnPropertyChanged(nameof(ScanRotation));
					break;

				case nameof(TileLayer.OverlapHorizontal):
					OnPropertyChanged(nameof(HorizontalOverlap));
					break;

				case nameof(TileLayer.OverlapVertical):
					OnPropertyChanged(nameof(VerticalOverlap));
					break;

				case nameof(TileLayer.ScanResolution):
					OnPropertyChanged(nameof(TilePixelWidth));
					OnPropertyChanged(nameof(TilePixelHeight));
					break;

				case nameof(TileLayer.PixelFormat):
					OnPropertyChanged(nameof(PixelFormat));
					break;

				case nameof(TileLayer.ReferenceChannelIndex):
					OnPropertyChanged(nameof(ReferenceChannelIndex));
					break;

				case nameof(TileLayer.TileHfw):
					OnPropertyChanged(nameof(TileHfw));
					break;

				case nameof(TileLayer.TileVfw):
					OnPropertyChanged(nameof(TileVfw));
					break;

				case nameof(TileLayer.TotalHfw):
					OnPropertyChanged(nameof(TotalHfw));
					break;

				case nameof(TileLayer.TotalVfw):
					OnPropertyChanged(nameof(TotalVfw));
					break;

				case nameof(TileLayer.HasAcquiredTiles):
					OnPropertyChanged(nameof(HasAcquiredTiles));
					break;

				case nameof(TileLayer.AllTilesAreAcquired):
					OnPropertyChanged(nameof(AllTilesAreAcquired));
					// Besides the property notice, subscribers to the dedicated event are told as
					// well.
					AllTilesAreAcquiredChanged?.Invoke(this, EventArgs.Empty);
					break;

				case nameof(TileLayer.IsGeneratedLayer):
					OnPropertyChanged(nameof(IsGeneratedLayer));
					break;

				case nameof(TileLayer.RegistrationOverrideLayer):
					OnPropertyChanged(nameof(RegistrationOverrideLayer));
					break;

				case nameof(TileLayer.MaskShape):
					OnPropertyChanged(nameof(MaskShape));
					break;

				case nameof(TileLayer.SuspendTileUpdates):
					OnPropertyChanged(nameof(SuspendTileUpdates));
					break;

				case nameof(TileLayer.Planes):
					OnPropertyChanged(nameof(Planes));
					break;

				case nameof(TileLayer.PlaneSpacing):
					OnPropertyChanged(nameof(PlaneSpacing));
					break;

				case nameof(TileLayer.FirstPlaneDistance):
					OnPropertyChanged(nameof(FirstPlaneDistance));
					break;

				case nameof(TileLayer.ReferencePlane):
					OnPropertyChanged(nameof(ReferencePlaneIndex));
					break;

				case nameof(TileLayer.DisplayPlane):
					OnPropertyChanged(nameof(DisplayPlaneIndex));
					break;

				case nameof(TileLayer.PlaneInfos):
					OnPropertyChanged(nameof(PlaneInfos));
					break;

				case nameof(TileLayer.PlanesUnaligned):
					OnPropertyChanged(nameof(PlanesUnaligned));
					break;

				case nameof(TileLayer.TimeFrames):
					OnPropertyChanged(nameof(TimeFrames));
					break;

				case nameof(TileLayer.IsSparse):
					OnPropertyChanged(nameof(IsSparse));
					break;

				case nameof(TileLayer.AcquisitionProgress):
					OnPropertyChanged(nameof(AcquisitionProgress));
					// The progress value is read again from the layer when the event is built, so
					// the args carry the current value.
					AcquisitionProgressChanged?.Invoke(sender, new ProgressEventArgs(TileLayer.AcquisitionProgress));
					break;

				case nameof(TileLayer.TransformHistory):
					// A change in the transform history is reported as a change of
					// AggregatedTransform.
					OnPropertyChanged(nameof(AggregatedTransform));
					break;

				case nameof(TileLayer.ElapsedAcquisitionTime):
					OnPropertyChanged(nameof(ElapsedAcquisitionTime));
					break;

				case nameof(TileLayer.TileAcquisitionOrder):
					OnPropertyChanged(nameof(TileAcquisitionOrder));
					break;
			}
		}

		/// <summary>
		/// New items are mirrored before old ones are removed. A Replace notice, which carries both
		/// lists, therefore ends with the new item in and the old one out. The foreach casts each
		/// item to ChannelDefinition, so an item of another type throws InvalidCastException.
		/// </summary>
		private void tileLayer_ChannelDefinitions_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
		{
			if (e.NewItems != null)
			{
				// ReSharper disable once LoopCanBeConvertedToQuery
				foreach (ChannelDefinition channelDefinition in e.NewItems)
				{
					channelDefinitions.Add(channelDefinition);
				}
			}

			if (e.OldItems != null)
			{
				// ReSharper disable once LoopCanBeConvertedToQuery
				foreach (ChannelDefinition channelDefinition in e.OldItems)
				{
					channelDefinitions.Remove(channelDefinition);
				}
			}
		}

		/// <summary>
		/// Yields null when the wrapped layer is not a TileLayer. Every member that uses it would
		/// then throw NullReferenceException.
		/// </summary>
		protected TileLayer TileLayer => Layer as TileLayer;

		/// <summary>
		/// Lets the adapter be passed wherever the project's TileLayer is expected. A null adapter
		/// throws.
		/// </summary>
		public static implicit operator Rendario.Applications.Perseus.Project.TileLayer(TileLayerAdapter tlAdapter) => tlAdapter.TileLayer;

		/// <summary>
		/// Looks up the lock state by the adapter's Guid on every read.
		/// </summary>
		public bool IsLocked => layerLockService[Guid].IsLocked;

		public bool AutoHistogramEqualization
		{
			get => TileLayer.AutoCBCorrection;
			set => TileLayer.AutoCBCorrection = value;
		}

		public bool DisableAutoStitching
		{
			get => TileLayer.DisableAutoStitching;
			set => TileLayer.DisableAutoStitching = value;
		}

		public uint Columns
		{
			get => TileLayer.Columns;
			set => TileLayer.Columns = value;
		}

		public uint Rows
		{
			get => TileLayer.Rows;
			set => TileLayer.Rows = value;
		}

		public PositionValue Origin
		{
			// Goes through the transformed origin, so the value includes the layer's transform and
			// is not the raw stored origin.
			get => TileLayer.GetTransformedOrigin().ToPluginType();
			set => TileLayer.SetTransformedOrigin(value.ToSal());
		}

		public EventHandler<LocationChangedEventArgs> OriginChanged
		{
			get;
			set;
		}

		public AngleValue ScanRotation
		{
			get => TileLayer.LayerRotation.ToPluginType();
			set => TileLayer.LayerRotation = value.ToRendarioType();
		}

		public double HorizontalOverlap
		{
			get => TileLayer.OverlapHorizontal.ToDouble();
			set
			{
				Percentage overlapHorizontal = value.ToRendarioType();
				// A converted value whose RawValue is negative infinity is stored as 0 percent.
				// Every other value is stored as converted.
				TileLayer.OverlapHorizontal = double.IsNegativeInfinity(overlapHorizontal.RawValue) ? new Percentage(0) : overlapHorizontal;
			}
		}

		public double VerticalOverlap
		{
			get => TileLayer.OverlapVertical.ToDouble();
			set
			{
				Percentage overlapVertical = value.ToRendarioType();
				TileLayer.OverlapVertical = double.IsNegativeInfinity(overlapVertical.RawValue) ? new Percentage(0) : overlapVertical;
			}
		}

		public int TilePixelWidth => TileLayer.ScanResolution.Width;

		public int TilePixelHeight => TileLayer.ScanResolution.Height;

		public PixelFormat PixelFormat
		{
			get => TileLayer.PixelFormat;
			set => TileLayer.PixelFormat = value;
		}

		public int ReferenceChannelIndex
		{
			get => TileLayer.ReferenceChannelIndex;
			set => TileLayer.ReferenceChannelIndex = value;
		}

		public LengthValue TileHfw
		{
			get => TileLayer.TileHfw.ToPluginType();
			set => TileLayer.TileHfw = value.ToRendarioType();
		}

		public LengthValue TotalHfw
		{
			// Converted first to the base type and then to the plugin type. TileHfw converts
			// directly.
			get => TileLayer.TotalHfw.ToBaseType().ToPluginType();
			set => TileLayer.TotalHfw = value.ToRendarioType();
		}

		public LengthValue TotalVfw => TileLayer.TotalVfw.ToPluginType();

		public ITiles Tiles
		{
			get;
		}

		public bool HasAcquiredTiles => TileLayer.HasAcquiredTiles;

		public bool AllTilesAreAcquired => TileLayer.AllTilesAreAcquired;

		public event EventHandler AllTilesAreAcquiredChanged;

		public TimeSpan? ElapsedAcquisitionTime => TileLayer.ElapsedAcquisitionTime;

		public bool IsGeneratedLayer => TileLayer.IsGeneratedLayer;

		public Guid? RegistrationOverrideLayer
		{
			get => TileLayer.RegistrationOverrideLayer;
			set => TileLayer.RegistrationOverrideLayer = value;
		}

		public IChannelDefinition CreateChannel() => new ChannelDefinition();

		/// <summary>
		/// Builds the definition with user bounds and sets the same bounds on the histogram that
		/// histogramService keys by the new definition's Guid. The channel is not yet part of the
		/// layer, so the caller still needs AddChannel.
		/// </summary>
		public IChannelDefinition CreateChannel(ushort minPixelIntensity, ushort maxPixelIntensity)
		{
			var channelDefinition = new ChannelDefinition
			{
				UserMinPixelIntensity = minPixelIntensity,
				UserMaxPixelIntensity = maxPixelIntensity,
			};

			var histogram = histogramService.GetHistogram(channelDefinition.Guid);
			histogram.MaxPixelIntensity = maxPixelIntensity;
			histogram.MinPixelIntensity = minPixelIntensity;

			return channelDefinition;
		}

		public void AddChannel(IChannelDefinition channelDefinition)
		{
			// A null argument also fails the pattern and throws ArgumentException. Only the
			// concrete ChannelDefinition can be stored in the layer.
			if (channelDefinition is not ChannelDefinition def)
				throw new ArgumentException("Given argument is not a valid channel definition.");

			TileLayer.ChannelDefinitions.Add(def);
		}

		public ReadOnlyObservableCollection<IChannelDefinition> ChannelDefinitions => readonlyChannelDefinitions;

		/// <summary>
		/// Always takes index 0 and unregisters its histogram before removing it. Each removal
		/// raises CollectionChanged, which also drops the channel from the mirror. The loop ends
		/// once the layer's list is empty.
		/// </summary>
		public void ClearChannels()
		{
			while (TileLayer.ChannelDefinitions.Count > 0)
			{
				histogramService.UnregisterHistogram(TileLayer.ChannelDefinitions[0].Guid);
				TileLayer.ChannelDefinitions.RemoveAt(0);
			}
		}

		public void Resize(uint newColumns, uint newRows) => TileLayer.Resize(newColumns, newRows);

		public MaskShape MaskShape
		{
			get => TileLayer.MaskShape;
			set => TileLayer.MaskShape = value;
		}

		/// <summary>
		/// Copies each adapter tile's Queued flag onto the layer tile at the same column and row.
		/// </summary>
		public void UpdateQueuedState()
		{
			foreach (ITile tile in Tiles)
			{
				TileLayer.Tiles[tile.Column, tile.Row].Queued = tile.Queued;
			}
		}

		public void ResizeWithMask(uint newColumns, uint newRows) => TileLayer.ResizeWithMask(newColumns, newRows);

		void OnDragFinished(object sender, LayerDraggedEventArgs args)
		{
			// A drag with zero X, Y and rotation deltas skips the mask check. DragFinished is
			// still raised after that.
			if (args.XDelta.ToBaseType() != Length.Empty || args.YDelta.ToBaseType() != Length.Empty || args.RDelta.ToBaseType() != Angle.Empty)
			{
				TryRefreshGridMask();
			}

			DragFinished?.Invoke(this, args);
		}

		public void TryRefreshGridMask()
		{
			// Only a grid mask on a layer with no acquired tiles is considered.
			if (TileLayer.MaskShape == MaskShape.Grid && !TileLayer.HasAcquiredTiles)
			{
				// && binds tighter than ||. When AskToRefreshGridMask is true, the dialog decides.
				// When it is false, the stored RefreshGridMaskDefault decides. Example: the user
				// answers No and ticks "not again". Ask becomes false and Default becomes false,
				// so later drags skip the refresh with no prompt.
				if (TileLayer.AskToRefreshGridMask && AskForTileLayerMaskRefresh() || TileLayer.RefreshGridMaskDefault)
				{
					// The dialog runs on the calling thread. Only the mask update is started on
					// the thread pool and is not awaited.
					Task.Run(() => { RefreshGridMaskWithWaitingDialog(); });
				}
			}
		}

		private async void RefreshGridMaskWithWaitingDialog()
		{
			// The waiting dialog is disposed, and so closed, only after UpdateGridMask completes.
			using (dialogService.ShowWaitingDialog("Updating mask", "Updating tile layer mask. Please wait..."))
			{
				await TileLayer.UpdateGridMask();
			}
		}

		private bool AskForTileLayerMaskRefresh()
		{
			var dialog = dialogFactoryService.CreateSimpleMessageBoxDialog("Grid mask data obsolete",
				"Grid mask is no more correlated with the grid, do you want to update it ?",
				ButtonPreset.YesNo, DialogIcon.Info);
			dialog.IsNotAgainVisible = true;
			dialogService.ShowCustomDialog(dialog);

			// The answer is stored on the layer, so it lasts beyond this call and feeds the next
			// TryRefreshGridMask.
			TileLayer.AskToRefreshGridMask = !dialog.IsNotAgainChecked;
			TileLayer.RefreshGridMaskDefault = dialog.Result == Result.Yes;

			return TileLayer.RefreshGridMaskDefault;
		}

		public bool SuspendTileUpdates
		{
			get => TileLayer.SuspendTileUpdates;
			set => TileLayer.SuspendTileUpdates = value;
		}

		public int CountTilesToAcquire() => TileLayer.CountTilesToAcquire();

		public int CountAcquiredTiles() => TileLayer.CountAcquiredTiles();

		public int CountVisibleAcquiredTiles() => TileLayer.CountVisibleAcquiredTiles();

		public int CountTiles() => TileLayer.CountTiles();

		#region Z Stacking update

		public uint Planes
		{
			// These are unchecked uint/int casts in the default context. Setting 3000000000 stores
			// -1294967296, and a negative inner value reads back as a large uint. TimeFrames does
			// the same.
			get => (uint) TileLayer.Planes;
			set => TileLayer.Planes = (int) value;
		}

		public LengthValue PlaneSpacing
		{
			get => TileLayer.PlaneSpacing.ToPluginType();
			set => TileLayer.PlaneSpacing = value.ToRendarioType();
		}

		public LengthValue FirstPlaneDistance
		{
			get => TileLayer.FirstPlaneDistance.ToPluginType();
			set => TileLayer.FirstPlaneDistance = value.ToRendarioType();
		}

		public int ReferencePlaneIndex
		{
			get => TileLayer.ReferencePlane;
			set => TileLayer.ReferencePlane = value;
		}

		public int DisplayPlaneIndex
		{
			get => TileLayer.DisplayPlane;
			set => TileLayer.DisplayPlane = value;
		}

		public int FirstPlaneIndex
		{
			get => TileLayer.FirstPlaneIndex;
			set => TileLayer.FirstPlaneIndex = value;
		}

		public IDictionary<int, IPlaneInfo> PlaneInfos => TileLayer.PlaneInfos;

		public bool PlanesUnaligned
		{
			get => TileLayer.PlanesUnaligned;
			set => TileLayer.PlanesUnaligned = value;
		}

		public uint TimeFrames
		{
			get => (uint) TileLayer.TimeFrames;
			set => TileLayer.TimeFrames = (int) value;
		}

		public LengthValue TileVfw => TileLayer.TileVfw.ToPluginType();

		public void SetPlaneInfo(int planeIndex, string label, LengthValue? depth = default) =>
			TileLayer.SetPlaneInfo(planeIndex, label, depth?.ToBaseType());

		public IPlaneInfo GetPlaneInfo(int planeIndex) => TileLayer.GetPlaneInfo(planeIndex);

		public bool IsSparse => TileLayer.IsSparse;

		/// <summary>
		/// Reset the ITileLayer to initial state
		/// </summary>
		public void Reset()
		{
			// The reset is given the project's file-system location.
			TileLayer.Reset(project.FileSystemLocation);
		}

		/// <summary>
		/// Reset given plane from all the tiles resources
		/// </summary>
		public void ResetPlane(int planeIndex)
		{
			// Passes true and the whole project through to the layer for this one plane.
			TileLayer.ResetPlane(planeIndex, true, project);
		}

		public double? AcquisitionProgress
		{
			get => TileLayer.AcquisitionProgress;
			// Writes go through SetAcquisitionProgress. The resulting change comes back through
			// Layer_PropertyChanged as AcquisitionProgressChanged.
			set => TileLayer.SetAcquisitionProgress(value);
		}

		public event EventHandler<ProgressEventArgs> AcquisitionProgressChanged;
		#endregion

		/// <summary>
		/// These are delegate-typed properties, not events. Assigning with = replaces any earlier
		/// handlers, and += combines through get and set. The constructor's lambdas read them at
		/// raise time, so later assignments take effect.
		/// </summary>
		public EventHandler DragStarted
		{
			set;
			get;
		}

		public EventHandler<PreviewLayerDraggingEventArgs> PreviewDragging
		{
			set;
			get;
		}

		public EventHandler<LayerDraggingEventArgs> Dragging
		{
			set;
			get;
		}

		public EventHandler<LayerDraggedEventArgs> DragFinished
		{
			set;
			get;
		}

		public EventHandler<RotatedEventArgs> ScanRotationChanged
		{
			set;
			get;
		}

		public EventHandler<PropertyChangedEventArgs> AcquisitionParameterChanged
		{
			get;
			set;
		}

		public EventHandler<string> DataSizeParameterChanged
		{
			get;
			set;
		}

		public TileAcquisitionOrder TileAcquisitionOrder
		{
			get => TileLayer.TileAcquisitionOrder;
			set => TileLayer.TileAcquisitionOrder = value;
		}

		#region IEquatable implementation
		/// <summary>
		/// Two adapters are equal when their wrapped layers compare equal with ==. Any object other
		/// than a TileLayerAdapter is unequal.
		/// </summary>
		public override bool Equals(Object obj)
		{
			if (obj == null)
				return false;

			if (this == obj)
				return true;

			var otherAdapter = obj as TileLayerAdapter;

			if (otherAdapter == null)
				return false;

			return TileLayer == otherAdapter.TileLayer;
		}

		public bool Equals(ITileLayer other)
		{
			if (other == null)
				return false;

			// The casts to object force a reference comparison, so the overloaded == operator is
			// not used here.
			if ((object) this == (object) other)
				return true;

			var otherAdapter = other as TileLayerAdapter;

			if (otherAdapter == null)
				return false;

			return TileLayer == otherAdapter.TileLayer;
		}

		/// <summary>
		/// Compares the wrapped layer straight with a project layer, with no adapter on the other
		/// side.
		/// </summary>
		public bool Equals(Rendario.Applications.Perseus.Project.TileLayer other)
		{
			if (other == null)
				return false;

			return TileLayer == other;
		}

		[ExcludeFromCodeCoverage]
		public override int GetHashCode() => TileLayer.GetHashCode();

		public void RemoveChannel(IChannelDefinition channelDefinition)
		{
			// The cast throws InvalidCastException for a definition of another type. The mirror
			// follows through CollectionChanged.
			TileLayer.ChannelDefinitions.Remove((ChannelDefinition) channelDefinition);
		}

		public static bool operator ==(TileLayerAdapter x, ITileLayer y)
		{
			// Two nulls, or the same instance, are equal. A null x with a non-null y is unequal.
			// Any other case defers to Equals(ITileLayer).
			if ((object) x == (object) y)  // Reference check
				return true;

			if ((object) x == null)
				return false;

			return x.Equals(y);
		}

		public static bool operator !=(TileLayerAdapter x, ITileLayer y) => !(x == y);
		#endregion
	}
}
