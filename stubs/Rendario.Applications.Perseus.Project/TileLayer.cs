// Stands in for the Maps host's tile layer (tile set): a grid of tiles over a stage area, with its tile
// size, overlap, origin, rotation, channels, focal planes and acquisition state. It holds its tiles, records
// the images acquired for them, counts them and resets them; the totals are worked out from the tile
// field width, the grid and the overlap.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Media;
using Maps.Common.Extensions;
using Maps.Plugins.DataTypes;
using Rendario.Applications.Perseus.DataAccess;
using Rendario.Applications.Perseus.Interfaces;
using Rendario.Applications.SAL;
using Angle = Rendario.Common.Quantities.Angle;
using BaseLength = Rendario.Types.Length;
using LinearUnit = Rendario.Types.LinearUnit;
using Length = Rendario.Common.Quantities.Length;
using Percentage = Rendario.Types.Percentage;

namespace Rendario.Applications.Perseus.Project
{
    public class TileLayer : Layer
    {
        public TileLayer(uint columns, uint rows)
        {
            Resize(columns, rows);
        }

        public ObservableCollection<ChannelDefinition> ChannelDefinitions { get; } = new ObservableCollection<ChannelDefinition>();

        /// <summary>The tiles, by column and row.</summary>
        public Tile[,] Tiles { get; private set; } = new Tile[0, 0];

        public event EventHandler DragStarted;

        public event EventHandler<PreviewLayerDraggingEventArgs> PreviewDragging;

        public event EventHandler<LayerDraggingEventArgs> Dragging;

        public event EventHandler<LayerDraggedEventArgs> DragFinished;

        public event EventHandler<RotatedEventArgs> LayerRotationChanged;

        public event EventHandler<LocationChangedEventArgs> OriginChanged;

        /// <summary>Raised with the property name when a value that sets the size of the acquired data changes.</summary>
        public event EventHandler<string> DataSizeParameterChanged;

        public uint Columns
        {
            get => (uint) Tiles.GetLength(0);
            set => Resize(value, Rows);
        }

        public uint Rows
        {
            get => (uint) Tiles.GetLength(1);
            set => Resize(Columns, value);
        }

        public ScanResolution ScanResolution
        {
            get => Get(ScanResolution.NULL);
            set
            {
                if (Set(value))
                {
                    OnPropertyChanged(nameof(TileVfw));
                    OnPropertyChanged(nameof(TotalVfw));
                    DataSizeParameterChanged?.Invoke(this, nameof(ScanResolution));
                }
            }
        }

        public PixelFormat PixelFormat
        {
            get => Get(PixelFormats.Gray8);
            set => Set(value);
        }

        public bool AutoCBCorrection { get => Get<bool>(); set => Set(value); }

        public bool DisableAutoStitching { get => Get<bool>(); set => Set(value); }

        public Position Origin
        {
            get => Get(new Position(new Length(), new Length(), new Length(), new Angle(), new Angle()));
            set
            {
                if (Set(value))
                    OriginChanged?.Invoke(this, new LocationChangedEventArgs(GetTransformedOrigin().ToPluginType()));
            }
        }

        public Angle LayerRotation
        {
            get => Get(new Angle());
            set
            {
                if (Set(value))
                    LayerRotationChanged?.Invoke(this, new RotatedEventArgs(value.ToPluginType()));
            }
        }

        public Percentage OverlapHorizontal
        {
            get => Get(Percentage.Zero);
            set { if (Set(value)) OnPropertyChanged(nameof(TotalHfw)); }
        }

        public Percentage OverlapVertical
        {
            get => Get(Percentage.Zero);
            set { if (Set(value)) OnPropertyChanged(nameof(TotalVfw)); }
        }

        public int ReferenceChannelIndex { get => Get<int>(); set => Set(value); }

        public Length TileHfw
        {
            get => Get(new Length());
            set
            {
                if (Set(value))
                {
                    OnPropertyChanged(nameof(TileVfw));
                    OnPropertyChanged(nameof(TotalHfw));
                    OnPropertyChanged(nameof(TotalVfw));
                }
            }
        }

        /// <summary>The tile height: the tile width scaled by the scan resolution's aspect ratio (square pixels).</summary>
        public Length TileVfw => ScanResolution.Width == 0 ? new Length() : new Length(TileHfw.Value * ScanResolution.Height / ScanResolution.Width);

        /// <summary>The width that the columns cover, less their overlaps. Setting it sets the fewest columns that cover it.</summary>
        public Length TotalHfw
        {
            get => Span(TileHfw, Columns, OverlapHorizontal);
            set => Resize(Count(value, TileHfw, OverlapHorizontal), Rows);
        }

        public Length TotalVfw => Span(TileVfw, Rows, OverlapVertical);

        public bool HasAcquiredTiles => AllTiles.Any(tile => tile.IsAcquired);

        public bool AllTilesAreAcquired => AllTiles.Any(tile => !tile.Masked) && AllTiles.Where(tile => !tile.Masked).All(tile => tile.IsAcquired);

        public TimeSpan? ElapsedAcquisitionTime { get => Get<TimeSpan?>(); set => Set(value); }

        public bool IsGeneratedLayer { get => Get<bool>(); set => Set(value); }

        public Guid? RegistrationOverrideLayer { get => Get<Guid?>(); set => Set(value); }

        public MaskShape MaskShape { get => Get<MaskShape>(); set => Set(value); }

        public bool AskToRefreshGridMask { get => Get(true); set => Set(value); }

        public bool RefreshGridMaskDefault { get => Get<bool>(); set => Set(value); }

        public bool SuspendTileUpdates { get => Get<bool>(); set => Set(value); }

        /// <summary>A sparse tile set has masked tiles: not its whole grid is acquired.</summary>
        public bool IsSparse => AllTiles.Any(tile => tile.Masked);

        public int Planes
        {
            get => Get(1);
            set { if (Set(value)) DataSizeParameterChanged?.Invoke(this, nameof(Planes)); }
        }

        public Length PlaneSpacing { get => Get(new Length()); set => Set(value); }

        public Length FirstPlaneDistance { get => Get(new Length()); set => Set(value); }

        public int ReferencePlane { get => Get<int>(); set => Set(value); }

        public int DisplayPlane { get => Get<int>(); set => Set(value); }

        public int FirstPlaneIndex { get => Get<int>(); set => Set(value); }

        public IDictionary<int, IPlaneInfo> PlaneInfos { get; } = new Dictionary<int, IPlaneInfo>();

        public bool PlanesUnaligned { get => Get<bool>(); set => Set(value); }

        public int TimeFrames
        {
            get => Get(1);
            set { if (Set(value)) DataSizeParameterChanged?.Invoke(this, nameof(TimeFrames)); }
        }

        public double? AcquisitionProgress => Get<double?>();

        public TileAcquisitionOrder TileAcquisitionOrder { get => Get<TileAcquisitionOrder>(); set => Set(value); }

        private IEnumerable<Tile> AllTiles => Tiles.Cast<Tile>();

        public void SetAcquisitionProgress(double? progress) => Set(progress, nameof(AcquisitionProgress));

        /// <summary>The origin moved by the shifts of the transform history.</summary>
        public Position GetTransformedOrigin() => Shift(Origin, 1.0);

        /// <summary>Sets the origin so that, with the shifts of the transform history, it lands on the given position.</summary>
        public void SetTransformedOrigin(Position position) => Origin = Shift(position, -1.0);

        /// <summary>Sets the grid size; tiles inside both grids are kept, new tiles are empty.</summary>
        public void Resize(uint newColumns, uint newRows) => Resize(newColumns, newRows, false);

        /// <summary>Sets the grid size as Resize does, and masks the new tiles, so the acquired area stays as drawn.</summary>
        public void ResizeWithMask(uint newColumns, uint newRows) => Resize(newColumns, newRows, true);

        /// <summary>Records the image file (relative to the project folder) acquired for a tile's plane.</summary>
        public void SetTileImage(uint column, uint row, int plane, string file)
        {
            Tiles[column, row].PlaneImages[plane] = file;
            Tiles[column, row].Queued = false;
            OnTilesChanged();
        }

        /// <summary>The host correlates the grid mask with the sample grid's squares; no grid is known here, so the mask is cleared.</summary>
        public Task UpdateGridMask() => Task.Run(() =>
        {
            foreach (Tile tile in AllTiles)
                tile.Masked = false;
            OnPropertyChanged(nameof(IsSparse));
        });

        public int CountTiles() => AllTiles.Count(tile => !tile.Masked);

        public int CountTilesToAcquire() => AllTiles.Count(tile => !tile.Masked && !tile.IsAcquired);

        public int CountAcquiredTiles() => AllTiles.Count(tile => tile.IsAcquired);

        public int CountVisibleAcquiredTiles() => AllTiles.Count(tile => !tile.Masked && tile.IsAcquired);

        /// <summary>Sets a plane's label and depth; with no depth given, the depth follows from the first plane's distance and the spacing.</summary>
        public void SetPlaneInfo(int planeIndex, string label, BaseLength depth)
        {
            PlaneInfos[planeIndex] = new PlaneInfo(label, depth ?? new BaseLength(FirstPlaneDistance.Value + planeIndex * PlaneSpacing.Value, LinearUnit.Meters));
            OnPropertyChanged(nameof(PlaneInfos));
        }

        public IPlaneInfo GetPlaneInfo(int planeIndex) => PlaneInfos.TryGetValue(planeIndex, out IPlaneInfo planeInfo) ? planeInfo : null;

        /// <summary>Returns the layer to its state before acquisition: the tiles' images (and their files in the project folder) are removed.</summary>
        public void Reset(string fileSystemLocation)
        {
            foreach (int plane in AllTiles.SelectMany(tile => tile.PlaneImages.Keys).Distinct().ToList())
                RemovePlane(plane, fileSystemLocation);
            foreach (Tile tile in AllTiles)
                tile.Queued = false;
            PlaneInfos.Clear();
            SetAcquisitionProgress(null);
            ElapsedAcquisitionTime = null;
            OnPropertyChanged(nameof(PlaneInfos));
            OnTilesChanged();
        }

        /// <summary>Removes a plane's image from every tile; with removeResources, its files are deleted from the project folder.</summary>
        public void ResetPlane(int planeIndex, bool removeResources, PerseusProject project)
        {
            RemovePlane(planeIndex, removeResources ? project.FileSystemLocation : null);
            OnTilesChanged();
        }

        private void RemovePlane(int plane, string fileSystemLocation)
        {
            foreach (Tile tile in AllTiles)
            {
                if (!tile.PlaneImages.TryGetValue(plane, out string file))
                    continue;

                tile.PlaneImages.Remove(plane);
                string path = fileSystemLocation == null ? null : Path.Combine(fileSystemLocation, file);
                if (path != null && File.Exists(path))
                    File.Delete(path);
            }
        }

        private void Resize(uint newColumns, uint newRows, bool maskNewTiles)
        {
            uint oldColumns = Columns, oldRows = Rows;
            if (newColumns == oldColumns && newRows == oldRows)
                return;

            var tiles = new Tile[newColumns, newRows];
            for (uint column = 0; column < newColumns; column++)
            {
                for (uint row = 0; row < newRows; row++)
                {
                    bool kept = column < oldColumns && row < oldRows;
                    tiles[column, row] = kept ? Tiles[column, row] : new Tile(column, row) { Masked = maskNewTiles && Tiles.Length > 0 };
                }
            }

            Tiles = tiles;
            if (newColumns != oldColumns)
            {
                OnPropertyChanged(nameof(Columns));
                OnPropertyChanged(nameof(TotalHfw));
            }

            if (newRows != oldRows)
            {
                OnPropertyChanged(nameof(Rows));
                OnPropertyChanged(nameof(TotalVfw));
            }

            DataSizeParameterChanged?.Invoke(this, newColumns != oldColumns ? nameof(Columns) : nameof(Rows));
            OnTilesChanged();
        }

        private void OnTilesChanged()
        {
            OnPropertyChanged(nameof(HasAcquiredTiles));
            OnPropertyChanged(nameof(AllTilesAreAcquired));
            OnPropertyChanged(nameof(IsSparse));
        }

        private Position Shift(Position position, double sign)
        {
            Position shift = AggregatedTransform;
            return new Position(new Length((position.X?.Value ?? 0.0) + sign * shift.X.Value), new Length((position.Y?.Value ?? 0.0) + sign * shift.Y.Value),
                position.Z, new Angle((position.R?.Value ?? 0.0) + sign * shift.R.Value), position.AT);
        }

        private static Length Span(Length tile, uint count, Percentage overlap) =>
            count == 0 ? new Length() : new Length(tile.Value * (count - (count - 1) * overlap.RawValue / 100.0));

        private static uint Count(Length total, Length tile, Percentage overlap)
        {
            double step = tile.Value * (1.0 - overlap.RawValue / 100.0);
            if (tile.Value <= 0.0 || step <= 0.0 || total.Value <= tile.Value)
                return 1;

            return 1 + (uint) Math.Ceiling((total.Value - tile.Value) / step - 1e-9);
        }
    }
}
