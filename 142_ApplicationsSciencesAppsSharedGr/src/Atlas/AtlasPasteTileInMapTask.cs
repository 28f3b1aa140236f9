namespace Applications.SciencesAppsShared.GridAtlas.Tasks.Atlas
{
    using System;
    using System.Drawing;

    using Rendario.Applications.Common.Logging;
    using Rendario.Applications.Common.Tasks;
    using Rendario.Applications.Common.Types;
    using Rendario.SharedObjects;

    /// <summary> Application layer task to paste an atlas tile acquisition into a larger atlas map image at a specified (relative) position, while considering the shrink factor. </summary>
    public class AtlasPasteTileInMapTask : IAtlasPasteTileInMapTask
    {
        private static readonly ILogMessage Log = new LogMessage("SciencesAppsShared.Tasks", typeof(AtlasPasteTileInMapTask));

        /// <summary> The atlas map image into which the tile is to be pasted. </summary>
        private readonly MicroscopeImage mapImage;

        /// <summary> The tile that is to be pasted into the atlas map image. </summary>
        private readonly MicroscopeImage tileImage;

        /// <summary> The shrink factor that is to be applied when pasting. </summary>
        private readonly float shrinkFactor;

        private IRiplWrapper riplWrapper;

        /// <summary> Initializes a new instance of the <see cref="AtlasPasteTileInMapTask" /> class. </summary>
        /// <param name="mapMicroscopeImage"> The atlas map microscope image from the <see cref="MicroscopeImage.RawImage" /> of which the tile is to be pasted. </param>
        /// <param name="tileMicroscopeImage"> The image of the tile microscope image from the <see cref="MicroscopeImage.RawImage" /> of which is to be pasted. </param>
        /// <param name="mapShrinkFactor"> The shrink factor that is to be applied when pasting the tile. </param>
        /// <param name="riplWrapperMock"> An optional instance to be used for RIPL operations. Created internally if not supplied. </param>
        public AtlasPasteTileInMapTask(
            MicroscopeImage mapMicroscopeImage,
            MicroscopeImage tileMicroscopeImage,
            float mapShrinkFactor,
            IRiplWrapper riplWrapperMock = null)
        {
            // A missing image or a missing RawImage are both reported as null, because both paste
            // operations read RawImage.
            if (mapMicroscopeImage?.RawImage == null)
            {
                throw new ArgumentNullException(nameof(mapMicroscopeImage));
            }

            if (tileMicroscopeImage?.RawImage == null)
            {
                throw new ArgumentNullException(nameof(tileMicroscopeImage));
            }

            // The shrink factor divides the tile size. Zero or a negative value would give an
            // infinite or negative scaled size.
            if (mapShrinkFactor <= 0.0f)
            {
                throw new ArgumentException(nameof(mapShrinkFactor));
            }

            this.mapImage = mapMicroscopeImage;
            this.tileImage = tileMicroscopeImage;
            this.shrinkFactor = mapShrinkFactor;
            this.riplWrapper = riplWrapperMock;
        }

        /// <summary> Gets or sets the position where the tile will be pasted into the atlas map image. Must not be null when task is executed. </summary>
        public Point? TilePastePositionOnMap { private get; set; }

        /// <summary> Gets the mosaic tile position in the current atlas pixel coordinate system. </summary>
        public Rectangle AtlasTilePosition { get; private set; }

        /// <summary> Executes the Atlas mosaic image task. </summary>
        public void Execute()
        {
            if (!this.TilePastePositionOnMap.HasValue)
            {
                throw new InvalidOperationException("TilePastePositionOnMap cannot be null");
            }

            // The paste position is the tile centre, so it must lie inside the map. The tile's
            // edges may still extend beyond it.
            if (this.TilePastePositionOnMap.Value.X >= this.mapImage.Size.Width || this.TilePastePositionOnMap.Value.X < 0)
            {
                throw new InvalidOperationException(
                    "X " + $"should be between {0} and " + $"{this.mapImage.Size.Width}, but was {this.TilePastePositionOnMap.Value.X}");
            }

            if (this.TilePastePositionOnMap.Value.Y >= this.mapImage.Size.Height || this.TilePastePositionOnMap.Value.Y < 0)
            {
                throw new InvalidOperationException(
                    "Y " + $"should be between {0} " + $"and {this.mapImage.Size.Height}, but was {this.TilePastePositionOnMap.Value.Y}");
            }

            // Calculate the position so that the mosaic image will be positioned in its center.
            Size scaledTileSize = new Size(
                (int)((this.tileImage.RawImage.Descriptor.Width / this.shrinkFactor) + 0.5),
                (int)((this.tileImage.RawImage.Descriptor.Height / this.shrinkFactor) + 0.5));
            // The position is shifted by half the scaled size, so the point given is the tile's
            // centre. For example, a 4096 tile with shrink factor 8 gives 512, so the top-left is
            // at center - 256.
            var pastePosition = new Point(
                this.TilePastePositionOnMap.Value.X - (scaledTileSize.Width / 2),
                this.TilePastePositionOnMap.Value.Y - (scaledTileSize.Height / 2));

            this.ScaleAndPasteUsingRipl(scaledTileSize, pastePosition);

            // Log the new position of the image in the atlas
            Log.Developer1.Information(
                $"Position (corrected) of tile in map: ({this.TilePastePositionOnMap.Value.X:####0.0}, " +
                $"{this.TilePastePositionOnMap.Value.Y:####0.0})");

            // Set the property to indicate the size of the mosaic image
            this.AtlasTilePosition = new Rectangle(pastePosition, scaledTileSize);

            // This runs after the paste, so defocus metadata is copied only once the tile is part
            // of the map.
            this.ApplyDefocusToMapImage();
        }

        private void ScaleAndPasteUsingRipl(Size scaledTileSize, Point pastePosition)
        {
            bool createdRiplWrapper = false;
            if (this.riplWrapper == null)
            {
                // A wrapper created here is disposed after the paste. An injected wrapper is left
                // to its owner.
                this.riplWrapper = new RiplWrapper();
                createdRiplWrapper = true;
            }

            Log.Developer2.Information($"scaling the tile image to {scaledTileSize} using RIPL.");
            using (var scaledImageToPaste = this.riplWrapper.Scale(this.tileImage.RawImage, scaledTileSize))
            {
                Log.Developer2.Information($"pasting tile in map at {pastePosition}.");
                // Scaling and pasting happen inside the using block, so the scaled image stays
                // alive until the paste finishes.
                this.riplWrapper.Paste(this.mapImage.RawImage, scaledImageToPaste, pastePosition);

                if (createdRiplWrapper)
                {
                    this.riplWrapper?.Dispose();
                    this.riplWrapper = null;
                }
            }
        }

        private void ApplyDefocusToMapImage()
        {
            // Sets the AppliedDefocus property in mapImage metadata
            // if it is yet to be initialised there and if the original tileImage had an AppliedDefocus value stored in its
            // metadata at the end of the acquisition.
            string metadataKey = "AppliedDefocus";
            // The first tile that carries a value sets the map's defocus. Later tiles never
            // overwrite it.
            if ((this.mapImage.CustomData?.ContainsKey(metadataKey) != true) && (this.tileImage.CustomData?.ContainsKey(metadataKey) == true))
            {
                this.mapImage.SetAppliedDefocus((double)this.tileImage.CustomData[metadataKey]);
            }
        }
    }
}
