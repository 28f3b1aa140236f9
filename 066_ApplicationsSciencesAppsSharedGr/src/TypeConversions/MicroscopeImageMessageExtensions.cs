/*
 * Converts microscope images to and from their wire messages so they can be passed between
 * services. Going out, ToMicroscopeImageMessage copies the raw image's size and pixel layout and
 * wraps its pixel bytes. It then adds a metadata message and an exposure-time message built by the
 * private helpers. Coming in, ToMicroscopeImage rebuilds a writable raw image from the layout
 * fields, copies the pixel bytes into it, then restores the exposure time and the metadata. Both
 * directions share _metadataKeys, so only the keys listed there get through a round trip via
 * CustomData.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using Rendario.Applications.Common.Logging;
using Rendario.Imaging;
using Rendario.SharedObjects;
using Applications.SciencesAppsShared.Infrastructure.Common;
using Google.Protobuf;

namespace Applications.SciencesAppsShared.GridAtlas.ServiceShared.TypeConversions
{
    public static class MicroscopeImageMessageExtensions
    {
        private static readonly ILogMessage _logMessage = new LogMessage("TypeConversions", typeof(MicroscopeImageMessageExtensions));     
        /// <summary>
        /// Only these CustomData keys are sent and read back, and any other entry is dropped on
        /// conversion. Values leave as strings and come back as doubles.
        /// </summary>
        private static string[] _metadataKeys = new[] { "Dose", "AppliedDefocus" };

        public static MicroscopeImageMessage ToMicroscopeImageMessage(this MicroscopeImage microscopeImage)
        {
            _logMessage.Developer2.Information("Converting MicroscopeImage to MicroscopeImageMessage");
            var rawImage = microscopeImage.RawImage;
            var pixelDataBytes = rawImage.ToBytes();

            var metadataMessage = CreateMetadataMessage(microscopeImage);
            var microscopeDataMessage = CreateMicroscopeDataMessage(microscopeImage);

            // Encoding is sent as the enum name, which ToMicroscopeImage parses back with
            // Enum.Parse, so both sides must use the same RawImage.Encoding names. UnsafeWrap
            // wraps pixelDataBytes without copying, so the array must not be changed after this
            // call while the message is in use.
            var microscopeImageMessage = new MicroscopeImageMessage
            {
                Width = rawImage.Size.Width,
                Height = rawImage.Size.Height,
                Encoding = rawImage.Descriptor.Encoding.ToString(),
                Bits = rawImage.Descriptor.Bits,
                Offset = rawImage.Descriptor.Offset,
                StrideX = rawImage.Descriptor.StrideX,
                StrideY = rawImage.Descriptor.StrideY,
                PixelData = UnsafeByteOperations.UnsafeWrap(pixelDataBytes),
                Metadata = metadataMessage,
                MicroscopeData = microscopeDataMessage
            };

            _logMessage.Developer2.Information($"{nameof(MicroscopeImageMessage)} conversion completed - Width: {microscopeImageMessage.Width}, Height: {microscopeImageMessage.Height}, PixelDataLength: {microscopeImageMessage.PixelData.Length}");

            return microscopeImageMessage;
        }

        public static MicroscopeImage ToMicroscopeImage(this MicroscopeImageMessage microscopeImageMessage)
        {
            _logMessage.Developer2.Information("Converting MicroscopeImageMessage to MicroscopeImage");
            // Enum.Parse throws on an encoding name it does not know. The image is created with
            // write access so that the pixel bytes can be copied into it below.
            var rawImage = new RawImage(new System.Drawing.Size(microscopeImageMessage.Width, microscopeImageMessage.Height), (RawImage.Encoding)Enum.Parse(typeof(RawImage.Encoding), microscopeImageMessage.Encoding), microscopeImageMessage.Bits, microscopeImageMessage.Offset, microscopeImageMessage.StrideX, microscopeImageMessage.StrideY, RawImage.Access.Write);         
            var destination = rawImage.GetWriteAccess<ushort>();
            // An empty PixelData leaves the new image's buffer as created, with no copy and no
            // size check.
            if (!microscopeImageMessage.PixelData.IsEmpty)
            {
                // Bytes to copy are rows times row stride, computed as long so the product cannot
                // overflow int. For Height 512 and StrideY 1024 that gives 524288, and PixelData
                // must hold at least that many bytes.
                var copyLength = (long)microscopeImageMessage.Height * microscopeImageMessage.StrideY;
                // Negative sizes or offset, or too little pixel data, are rejected before any
                // memory is written. Once this check passes, copyLength is no larger than
                // PixelData.Length, so the int cast below cannot truncate.
                if (microscopeImageMessage.Height < 0 || microscopeImageMessage.StrideY < 0 || microscopeImageMessage.Offset < 0 || copyLength > microscopeImageMessage.PixelData.Length)
                {
                    throw new ArgumentException("Pixel data does not match the image dimensions.", nameof(microscopeImageMessage));
                }

                // Copies from the start of the message bytes to the image buffer at Offset. Offset
                // therefore shifts where the data lands, not where it is read from.
                Marshal.Copy(microscopeImageMessage.PixelData.ToByteArray(), 0, destination.Ptr(microscopeImageMessage.Offset), (int)copyLength);
            }
            
            // CustomData is created here as a Dictionary, which FillMetadataMessage relies on when
            // it casts it.
            var microscopeImage = new MicroscopeImage
            {
                AutoStatisticsCalculation = false,
                RawImage = rawImage,
                CustomData = new Dictionary<string, object>()
            };

            // Only the camera exposure time is carried over. When the message field is unset it
            // arrives as null, and MicroscopeData is not assigned here.
            if (microscopeImageMessage.MicroscopeData != null)
            {
                    microscopeImage.MicroscopeData = 
                        new MicroscopeData()
                        {
                            Acquisition =
                            {
                                Camera = new Camera
                                {
                                ExposureTime =
                                    microscopeImageMessage.MicroscopeData.AcquisitionCameraExposureTime
                                }
                            }               
                        };   
            }

            // Must run after CustomData is assigned above, because FillMetadataMessage writes into
            // it.
            FillMetadataMessage(microscopeImage, microscopeImageMessage.Metadata);

           _logMessage.Developer2.Information($"{nameof(MicroscopeImage)} conversion completed - Width: {microscopeImage.Size.Width}, Height: {microscopeImage.Size.Height}, Size: {microscopeImage.RawImage.Size}");
            return microscopeImage;
        }

        /// <summary>
        /// Create metadata message from a microscope image. 
        /// </summary>
        private static ImageMetadataMessage CreateMetadataMessage(MicroscopeImage microscopeImage)
        {
            var metadataMessage = new ImageMetadataMessage();

            // Keys missing from CustomData are skipped, so the message may hold none, one or both
            // items. Each value is sent through ToString.
            foreach(var key in _metadataKeys)
            {
                if(((Dictionary<string, object>)microscopeImage.CustomData).TryGetValue(key, out var value))
                {
                     metadataMessage.Items.Add(
                        new ImageMetadataMessageItem
                        {
                            Key = key,
                            Value = value.ToString()
                        });
                }
            }

            return metadataMessage;
        }

        /// <summary>
        /// Fill Image metadata message from a microscope message. 
        /// </summary>
        private static void FillMetadataMessage(MicroscopeImage microscopeImage, ImageMetadataMessage metadataMessage)
        {
            // A null or empty metadata message leaves CustomData unchanged.
            if (metadataMessage == null || !metadataMessage.Items.Any())
            {
                return;
            }

            foreach (var key in _metadataKeys)
            {
                // The items are turned into a dictionary once for each key. Two items with the
                // same Key make ToDictionary throw.
                if (metadataMessage.Items.ToDictionary(x => x.Key, x => x.Value).TryGetValue(key, out var value))
                {
                    // Text that does not parse as a double is ignored, so a key is set only when
                    // its value is numeric. For example, "1.5" becomes 1.5 under the current
                    // culture.
                    if (double.TryParse(value, out var doubleValue))
                    {
                        ((Dictionary<string, object>)microscopeImage.CustomData)[key] = doubleValue;
                    }
                }
            }
        }

        /// <summary>
        /// Create the <see cref="MicroscopeDataMessage"/> for the specified <see cref="MicroscopeImage"/>. 
        /// </summary>
        /// <param name="microscopeImage">The microscope image.</param>
        /// <returns>The created message, or <c>null</c> when no image is given</returns>
        private static MicroscopeDataMessage CreateMicroscopeDataMessage(MicroscopeImage microscopeImage)
        {
            // A null image gives a null message instead of throwing.
            if (microscopeImage == null)
            {
                return null;
            }

            var microscopeDataMessage = new MicroscopeDataMessage();

            // Without a Camera, the exposure time keeps the message's default value.
            if (microscopeImage.MicroscopeData.Acquisition.Camera != null)
            {
                microscopeDataMessage.AcquisitionCameraExposureTime = microscopeImage.MicroscopeData.Acquisition.Camera.ExposureTime;
            }

            return microscopeDataMessage;
        }
    }
}
