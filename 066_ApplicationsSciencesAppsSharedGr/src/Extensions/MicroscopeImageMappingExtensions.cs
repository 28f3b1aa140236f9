/*
 * Converts a MicroscopeImage into a MicroscopeImageMessage for transport. The raw image's size,
 * pixel layout and bytes are copied onto the message, and private helpers build the sub-messages
 * for selected custom metadata, stage, optics, camera, spatial scale and reference transformation.
 * ToMicroscopeImageMessage is the public entry point and calls each helper once. The helpers share
 * no state beyond the fixed metadata key list and the logger. Optional parts of the source, such
 * as spatial scale, reference transformation, stage, optics and camera, are left unset on the
 * message when absent rather than filled with defaults.
 */
using System.Collections.Generic;
using Rendario.Applications.Common.Logging;
using Rendario.Applications.Common.Services;
using Rendario.SharedObjects;
using Applications.SciencesAppsShared.Infrastructure.Common;
using Applications.SciencesAppsShared.GridAtlas.ServiceShared.TypeConversions;

namespace Applications.SciencesAppsShared.GridAtlas.ServiceShared.Extensions
{
    public static class MicroscopeImageMappingExtensions
    {
        private static readonly ILogMessage _logMessage = new LogMessage("Extensions", typeof(MicroscopeImageMessageExtensions));
        /// <summary>
        /// Only these custom-data keys are carried into the message metadata, in this order; any
        /// other entries in CustomData are dropped.
        /// </summary>
        private static readonly string[] _metadataKeys = ["Dose", "AppliedDefocus"];

        public static MicroscopeImageMessage ToMicroscopeImageMessage(this MicroscopeImage microscopeImage)
        {
            _logMessage.Developer2.Information("Converting MicroscopeImage to MicroscopeImageMessage");

            var rawImage = microscopeImage.RawImage;
            // UnsafeWrap below wraps this array without copying it, so the message and this byte
            // array share storage; changing the array after conversion changes the message's
            // PixelData.
            var pixelData = rawImage.ToBytes();
            var metadataMessage = CreateMetadataMessage(microscopeImage);
            var microscopeDataMessage = CreateMicroscopeDataMessage(microscopeImage);
            var spatialScaleMessage = CreateSpatialScaleMessage(microscopeImage.SpatialScale);

            // Encoding travels as the enum's name string, while bit depth, offset and strides are
            // copied as numbers so the receiver can interpret the layout of PixelData.
            var message = new MicroscopeImageMessage
            {
                Width = rawImage.Size.Width,
                Height = rawImage.Size.Height,
                Encoding = rawImage.Descriptor.Encoding.ToString(),
                Bits = rawImage.Descriptor.Bits,
                Offset = rawImage.Descriptor.Offset,
                StrideX = rawImage.Descriptor.StrideX,
                StrideY = rawImage.Descriptor.StrideY,
                PixelData = Google.Protobuf.UnsafeByteOperations.UnsafeWrap(pixelData),
                Metadata = metadataMessage,
                MicroscopeData = microscopeDataMessage,
                SpatialScale = spatialScaleMessage
            };

            // ReferenceTransformation is assigned only when the source has one, so receivers see
            // it as unset otherwise.
            if (microscopeImage.ReferenceTransformation.HasValue)
            {
                message.ReferenceTransformation = CreatePhysicalTransformationMessage(microscopeImage.ReferenceTransformation.Value);
            }

            _logMessage.Developer2.Information($"{nameof(MicroscopeImageMessage)} conversion completed - Width: {message.Width}, Height: {message.Height}, PixelDataLength: {message.PixelData.Length}");
            return message;
        }

        /// <summary>
        /// Returns null when the source has no spatial scale. Otherwise each of the four components
        /// (pixel size X/Y, offset X/Y) is split into a plain double and the name of its unit; for
        /// example, a pixel size X holding 2.5 in some unit becomes Value 2.5 plus that unit's name
        /// as text.
        /// </summary>
        private static SpatialScaleMessage? CreateSpatialScaleMessage(SpatialScale? microscopeImageSpatialScale)
        {
            SpatialScaleMessage? spatialScale = null;
            if (microscopeImageSpatialScale.HasValue)
            {
                spatialScale = new SpatialScaleMessage
                {
                    PixelSize = new PhysicalPointMessage
                    {
                        X = new PhysicalValueMessage
                        {
                            Value = (double)microscopeImageSpatialScale.Value.PixelSize.X,
                            Unit = microscopeImageSpatialScale.Value.PixelSize.X.Unit.ToString()
                        },
                        Y = new PhysicalValueMessage
                        {
                            Value = (double)microscopeImageSpatialScale.Value.PixelSize.Y,
                            Unit = microscopeImageSpatialScale.Value.PixelSize.Y.Unit.ToString()
                        },
                    },
                    Offset = new PhysicalPointMessage
                    {
                        X = new PhysicalValueMessage
                        {
                            Value = (double)microscopeImageSpatialScale.Value.Offset.X,
                            Unit = microscopeImageSpatialScale.Value.Offset.X.Unit.ToString()
                        },
                        Y = new PhysicalValueMessage
                        {
                            Value = (double)microscopeImageSpatialScale.Value.Offset.Y,
                            Unit = microscopeImageSpatialScale.Value.Offset.Y.Unit.ToString()
                        }
                    }
                };
            }

            return spatialScale;
        }

        /// <summary>
        /// The matrix is sent as its ToString text, not as numeric elements, so the receiver must
        /// parse that textual form; the unit is likewise sent as its name string.
        /// </summary>
        private static PhysicalTransformationMessage CreatePhysicalTransformationMessage(PhysicalTransformation microscopeImageReferenceTransformation)
        {
            return new PhysicalTransformationMessage
            {
                Unit = microscopeImageReferenceTransformation.Unit.ToString(),
                ReferenceTransformationMatrix = microscopeImageReferenceTransformation.Matrix.ToString(),
            };
        }

        /// <summary>
        /// Looks up each fixed key in CustomData and adds a key/value item, with the value turned
        /// into a string, only when the key is present. Missing keys are skipped, so the item list
        /// holds between zero and two entries.
        /// </summary>
        private static ImageMetadataMessage CreateMetadataMessage(MicroscopeImage microscopeImage)
        {
            var metadataMessage = new ImageMetadataMessage();

            foreach (var key in _metadataKeys)
            {
                // CustomData is cast to Dictionary<string, object>; if it holds any other type,
                // the cast throws InvalidCastException and the whole conversion fails.
                if (((Dictionary<string, object>)microscopeImage.CustomData).TryGetValue(key, out var value))
                {
                    metadataMessage.Items.Add(new ImageMetadataMessageItem
                    {
                        Key = key,
                        Value = value.ToString()
                    });
                }
            }

            return metadataMessage;
        }

        /// <summary>
        /// Builds the message piece by piece, filling only the sub-messages whose source parts are
        /// non-null and leaving the rest unset.
        /// </summary>
        private static MicroscopeDataMessage? CreateMicroscopeDataMessage(MicroscopeImage microscopeImage)
        {
            if (microscopeImage == null)
            { return null; }
            var microscopeDataMessage = new MicroscopeDataMessage();

            var stage = microscopeImage.MicroscopeData.Stage;
            if (stage != null)
            {
                // All five stage axes are copied together, so a present stage always yields a
                // complete StagePosition.
                microscopeDataMessage.StagePosition = new StagePositionMessage
                {
                    StagePositionA = stage.Position.A,
                    StagePositionB = stage.Position.B,
                    StagePositionX = stage.Position.X,
                    StagePositionY = stage.Position.Y,
                    StagePositionZ = stage.Position.Z
                };
            }

            var opticsData = microscopeImage.MicroscopeData.Optics;
            if (opticsData != null)
            {
                // Optics settings are converted in two steps, first to a settings DTO and then to
                // its message form.
                microscopeDataMessage.Optics = opticsData
                    .GetOpticsSettingsDto().GetOpticsSettingsMessage();
            }

            // Camera settings are read through the acquisition data and converted the same
            // two-step way as optics.
            var camera = microscopeImage.MicroscopeData.Acquisition.Camera;
            if (camera != null)
            {
                microscopeDataMessage.Camera = camera
                    .GetCameraSettingsDto().GetCameraSettingsMessage();
            }

            return microscopeDataMessage;
        }
    }
}
