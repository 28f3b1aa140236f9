/*
 * Tests TileLayerAdapter, which exposes a SAL TileLayer in a PerseusProject to plug-ins. It covers
 * geometry derived from the layer, an origin corrected by the layer's transform history, writes
 * passed back to the layer, channels, acquisition state and the grid-mask refresh prompt. NewLayer
 * builds the same 2 by 2 layer for both tests and adds it to the project the adapter receives.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Maps.Common.Services;
using Maps.Plugins.Data.Layers.Adapters;
using Maps.Plugins.DataTypes;
using Maps.Plugins.Interfaces;
using Maps.Plugins.Interfaces.Services;
using Maps.Plugins.Interfaces.Services.DialogFactoryService;
using Maps.Plugins.Interfaces.Services.DialogFactoryService.Dialogs.MessageDialog;
using Maps.Plugins.Interfaces.Services.DialogService;
using Rendario.Applications.Perseus.Project;
using Rendario.Applications.SAL;
using Rendario.Common.Quantities;
using Xunit;

namespace Maps.Plugins.Data.Layers.Adapters.Tests
{
    public class TileLayerAdapterTests
    {
        private static TileLayer NewLayer(PerseusProject project)
        {
            // Values chosen so the derived results can be traced: 1000 by 500 pixel tiles at 100
            // µm HFW, 10 % horizontal overlap, origin (1, 2, 5) mm, and one transform offset of
            // (+1, -1) µm with no Z.
            var layer = new TileLayer(2, 2)
            {
                ScanResolution = new ScanResolution(1000, 500, 16),
                TileHfw = new Length(100e-6),
                OverlapHorizontal = new Rendario.Types.Percentage(10),
                Origin = new Position(new Length(1e-3), new Length(2e-3), new Length(5e-3), new Angle(0.0), new Angle(0.0)),
                TransformHistory = new[] { new Position(new Length(1e-6), new Length(-1e-6), null, null, null) },
            };
            project.Layers.Add(layer);
            return layer;
        }

        [Fact]
        public void Adapter_TurnsSalDataIntoThePluginLayer()
        {
            var project = new PerseusProject("/tmp");
            var layer = NewLayer(project);
            var adapter = new TileLayerAdapter(layer, project);

            Assert.Equal(1000, adapter.TilePixelWidth);
            Assert.Equal(500, adapter.TilePixelHeight);
            // VFW follows the pixel aspect: 100 µm × 500 / 1000 = 50 µm.
            Assert.Equal(50e-6, adapter.TileVfw.Meters, 12);
            // Two columns with 10 % overlap: 100 µm + 100 µm × 0.9 = 190 µm.
            Assert.Equal(190e-6, adapter.TotalHfw.Meters, 12);
            // The adapter adds the offset: X is 1 mm + 1 µm and Y is 2 mm − 1 µm, while Z has no
            // offset and stays 5 mm.
            Assert.Equal(1.001e-3, adapter.Origin.X.Meters, 12);
            Assert.Equal(1.999e-3, adapter.Origin.Y.Meters, 12);
            Assert.Equal(5e-3, adapter.Origin.Z.Meters, 12);

            adapter.Origin = new PositionValue(new LengthValue(3e-3), new LengthValue(0), new LengthValue(0), new AngleValue(0), new AngleValue(0));
            // Writing subtracts the offset again, so 3 mm − 1 µm is stored.
            Assert.Equal(2.999e-3, layer.Origin.X.Value, 12);

            adapter.SetScanResolution(2000, 1000);
            Assert.Equal(16, layer.ScanResolution.Depth);

            var changed = new List<string>();
            adapter.PropertyChanged += (s, e) => changed.Add(e.PropertyName);
            adapter.Resize(3, 1);
            Assert.Contains(nameof(adapter.Columns), changed);
            Assert.Equal(3, adapter.Tiles.Count());

            adapter.Tiles.First(tile => tile.Column == 2).Queued = true;
            adapter.UpdateQueuedState();
            Assert.True(layer.Tiles[2, 0].Queued);
            // The count is 3, every tile of the resized layer, though only one is marked queued.
            Assert.Equal(3, adapter.CountTilesToAcquire());

            var channel = adapter.CreateChannel();
            adapter.AddChannel(channel);
            Assert.Same(channel, adapter.ChannelDefinitions.Single());
            adapter.RemoveChannel(channel);
            Assert.Empty(adapter.ChannelDefinitions);
            // A definition not made by CreateChannel is refused with ArgumentException.
            Assert.Throws<ArgumentException>(() => adapter.AddChannel(new OtherChannel()));

            adapter.HorizontalOverlap = double.NegativeInfinity;
            // An out-of-range overlap ends up stored as 0.
            Assert.Equal(0.0, layer.OverlapHorizontal.RawValue);

            var allAcquired = 0;
            adapter.AllTilesAreAcquiredChanged += (s, e) => allAcquired++;
            foreach (var tile in layer.Tiles)
                layer.SetTileImage(tile.Column, tile.Row, 0, "tile.tif");
            Assert.True(adapter.AllTilesAreAcquired);
            // The event must fire at least once as tiles receive images; the exact count is not
            // checked.
            Assert.True(allAcquired > 0);

            project.RemoveLayer(layer);
            Assert.Empty(adapter.Tiles);
        }

        [Theory]
        [InlineData(Result.No, true, false, false)]
        [InlineData(Result.Yes, false, true, true)]
        public void TryRefreshGridMask_AsksAndKeepsTheAnswer(Result answer, bool notAgain, bool askAfter, bool refreshed)
        {
            var dialog = new Dialog { Result = answer, IsNotAgainChecked = notAgain };
            // Registered under both interfaces, so the prompt and the waiting dialog reach the
            // same fake.
            MapsServices.RegisterService<IDialogFactoryService>(dialog);
            MapsServices.RegisterService<IDialogService>(dialog);
            var project = new PerseusProject("/tmp");
            var layer = NewLayer(project);
            layer.MaskShape = MaskShape.Grid;
            // Resizing with the grid mask sets up the refresh being asked about; a refresh shows
            // below as the layer ceasing to be sparse.
            layer.ResizeWithMask(3, 2);
            var adapter = new TileLayerAdapter(layer, project);

            adapter.TryRefreshGridMask();

            Assert.True(dialog.IsNotAgainVisible);
            Assert.Equal(askAfter, layer.AskToRefreshGridMask);
            Assert.Equal(refreshed, layer.RefreshGridMaskDefault);
            // A refresh counts when the waiting dialog appears and the layer then stops being
            // sparse. When none is expected, a 100 ms wait keeps the test short, and && skips the
            // sparse check.
            Assert.Equal(refreshed, dialog.Waited.Wait(refreshed ? 5000 : 100) && SpinWait.SpinUntil(() => !layer.IsSparse, 5000));
        }

        private class OtherChannel : IChannelDefinition
        {
            public Guid Guid { get; } = Guid.NewGuid();

            public ushort UserMinPixelIntensity { get; set; }

            public ushort UserMaxPixelIntensity { get; set; }
        }

        /// <summary>
        /// Acts as factory, dialog service and message box at once. CreateSimpleMessageBoxDialog
        /// returns this object, so the adapter's reads and writes of the answer and checkbox land
        /// here, and ShowWaitingDialog sets Waited.
        /// </summary>
        private class Dialog : IDialogFactoryService, IDialogService, ISimpleMessageBoxDialog
        {
            public ManualResetEventSlim Waited { get; } = new ManualResetEventSlim();

            public bool IsNotAgainVisible { get; set; }

            public bool IsNotAgainChecked { get; set; }

            public Result Result { get; set; }

            public ISimpleMessageBoxDialog CreateSimpleMessageBoxDialog(string title, string message, ButtonPreset buttons, DialogIcon icon) => this;

            public void ShowCustomDialog(ICustomDialog dialog)
            {
            }

            public IDisposable ShowWaitingDialog(string title, string message)
            {
                Waited.Set();
                return Waited;
            }
        }
    }
}
