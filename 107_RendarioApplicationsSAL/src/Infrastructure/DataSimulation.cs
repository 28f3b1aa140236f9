/*
 * Produces simulated microscope images for each beam type from embedded bitmaps, and wraps them
 * with metadata and an INI-style memento text. Each image method first checks the beam against
 * ImageList and clones the shared static image. When grab settings are given, it runs FormatImage
 * to scale the clone to the scan resolution and crop it to the reduced area. GetMetadata and
 * GetMementoString read the field width and stage position from the Microscope instance captured
 * at type initialization, so every description reflects the microscope's state at call time.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Text;
using System.Threading;
using System.Windows;
using System.Xml.Serialization;
using Rendario.Common.Metadata;
using Rendario.Common.Metadata.Interfaces.Quantified;
using Rendario.Common.Quantities;
using Rendario.Common.Types;
using Rendario.Applications.SAL.Imaging;
using Rendario.Applications.SAL.OM;
using Rendario.Imaging;
using BeamType = Rendario.Common.Metadata.BeamType;
using Size = System.Drawing.Size;

namespace Rendario.Applications.SAL.Infrastructure
{
    public static partial class DataSimulation
    {
        /// <summary>
        /// Decoded once at type initialization and shared by all calls. Every method below clones
        /// these before use, so disposing or cropping a result leaves them untouched.
        /// </summary>
        private static readonly RawImage RendarioElectronRawImage = new RawImage(Resource.rendario_electron1_1024);
        private static readonly RawImage RendarioIonRawImage = new RawImage(Resource.rendario_ion1_1024);
        private static readonly RawImage RendarioInfraredRawImage = new RawImage(Resource.rendario_optical);

        /// <summary>
        /// The keys of this map define the supported beam types. ThrowIfBeamUnsupported rejects any
        /// other value, including combined flag values.
        /// </summary>
        private static readonly Dictionary<BeamType, RawImage> ImageList = new Dictionary<BeamType, RawImage>
        {
            {BeamType.Electron, RendarioElectronRawImage},
            {BeamType.Ion, RendarioIonRawImage},
            {BeamType.Infrared, RendarioInfraredRawImage}
        };

        /// <summary>
        /// Name written after the "Beam=" key of the memento text in GetMementoString.
        /// </summary>
        private static readonly Dictionary<BeamType, string> MementoBeamList = new Dictionary<BeamType, string>
        {
            {BeamType.Electron, "EBeam"},
            {BeamType.Ion, "IBeam"},
            {BeamType.Infrared, "IRBeam"}
        };

        private static readonly Dictionary<BeamType, string> MementoActiveBeamList = new Dictionary<BeamType, string>
        {
            {BeamType.Electron, "Electron"},
            {BeamType.Ion, "Ion"},
            {BeamType.Infrared, "Infrared"}
        };

        /// <summary>
        /// Captured once when the class is first used. Field width, scanning settings and stage
        /// position are all read through this instance.
        /// </summary>
        private static readonly IMicroscope Microscope = SAL.Microscope.GetMicroscopeInterface();


        /// <summary>
        /// Per-beam dwell time cache, 1 µs for each beam by default and changed by
        /// UpdateDwellTimes. Writing here does not reach the microscope; SetBeamDwellTime writes to
        /// the microscope instead.
        /// </summary>
        public static Dictionary<BeamType, Time> DwellTimes = new Dictionary<BeamType, Time>
        {
            {BeamType.Electron, new Time(1, SIPrefix.Micro)},
            {BeamType.Ion, new Time(1, SIPrefix.Micro)},
            {BeamType.Infrared, new Time(1, SIPrefix.Micro)}
        };

        /// <summary>
        /// Throws InvalidCastException if the beam's dwell time parameter does not implement the
        /// writable interface.
        /// </summary>
        public static void SetBeamDwellTime(BeamType beamType, Time dwellTime)
        {
            ((IWritableActualValue<Time>) Microscope.Beams[beamType].Scanning.DwellTime).ActualValue = dwellTime;
        }

        /// <summary>
        /// Matches the lower-cased object name against three substrings in order and updates only
        /// the first beam that matches. For example, "IonBeam.DwellTime" sets just the ion entry,
        /// and a name matching none leaves the dictionary unchanged.
        /// </summary>
        public static void UpdateDwellTimes(string obj, Time value)
        {
            if (obj.ToLower().Contains("electronbeam"))
            {
                DwellTimes[BeamType.Electron] = value;
                return;
            }

            if (obj.ToLower().Contains("ionbeam"))
            {
                DwellTimes[BeamType.Ion] = value;
                return;
            }

            if (obj.ToLower().Contains("infrared"))
            {
                DwellTimes[BeamType.Infrared] = value;
            }
        }

        public static ScanResolution GetBeamScanningResolution(BeamType beamType)
        {
            return Microscope.Beams[beamType].Scanning.Resolution;
        }

        /// <summary>
        /// Uses the same substring tests as UpdateDwellTimes. An unmatched name yields Electron |
        /// Ion, which is not a key of ImageList, so passing it to the image methods throws
        /// NotImplementedException.
        /// </summary>
        public static BeamType DetermineBeamtype(string obj)
        {
            if (obj.ToLower().Contains("electronbeam"))
            {
                return BeamType.Electron;
            }

            if (obj.ToLower().Contains("ionbeam"))
            {
                return BeamType.Ion;
            }

            return obj.ToLower().Contains("infrared") ? BeamType.Infrared : BeamType.Electron | BeamType.Ion;
        }

        public static Bitmap GetElectronImage()
        {
            return Resource.rendario_electron1_1024;
        }

        /// <summary>
        /// Function returns a new RawImage formatted to represent an image scan with the given parameters.
        /// </summary>
        /// <param name="image">The image to format.</param>
        /// <param name="grabSettings">The grab settings.</param>
        /// <returns>A raw image scaled to the scan resolution and cropped to the reduced area, if one is set.</returns>
        public static RawImage FormatImage(RawImage image, ImageGrabSettings grabSettings)
        {
            // ValidateGrabSettings returns an empty list, so this check passes for any settings.
            ThrowIfGrabSettingsInvalid(grabSettings);
            // The RIPL helper is disposed on exit; only the returned image outlives it.
            using (var ripl = new RIPL())
            {
                // Scaling happens first so that the reduced-area fractions below map onto
                // scan-resolution pixels rather than onto the source bitmap's size.
                RawImage imageNew = ripl.Geometric.Scale(image,
                    new Size(grabSettings.ScanResolution.Width, grabSettings.ScanResolution.Height));

                // ReducedAreaRegion holds fractions of the full scan. At 1024x884, a region (0.25,
                // 0.25, 0.5, 0.5) becomes the pixel ROI (256, 221, 512, 442). Convert.ToInt32
                // rounds halves to even.
                if (grabSettings.ReducedAreaRegion != Rect.Empty)
                {
                    var rectangle = grabSettings.ReducedAreaRegion;
                    int fullSizeX = grabSettings.ScanResolution.Width;
                    int fullSizeY = grabSettings.ScanResolution.Height;

                    // define roi
                    var roi = new Rectangle(Convert.ToInt32(rectangle.Left*fullSizeX),
                        Convert.ToInt32(rectangle.Top*fullSizeY), Convert.ToInt32(rectangle.Width*fullSizeX),
                        Convert.ToInt32(rectangle.Height*fullSizeY));

                    // check if rectangle is inside image dimensions
                    var outline = new Rectangle(0, 0, fullSizeX, fullSizeY);
                    // Rejects any ROI that extends past the scaled image. For example, Left 0.75
                    // with Width 0.5 at 1024 columns reaches 768 + 512 = 1280 > 1024.
                    if (!outline.Contains(roi))
                    {
                        throw new InvalidOperationException(string.Format(
                            "Reduced area rectangle is out of range: {0}",
                            rectangle));
                    }

                    // Copy produces a separate image, so the scaled intermediate is disposed and
                    // replaced. The input image is not disposed here; its owner does that.
                    RawImage cropped = ripl.Conversions.Copy(imageNew, roi);
                    imageNew.Dispose();
                    imageNew = cropped;
                }

                return imageNew;
            }
        }

        /// <summary>
        /// Returns an empty list for any settings, so ThrowIfGrabSettingsInvalid never throws.
        /// </summary>
        public static IList<IValidationError> ValidateGrabSettings(ImageGrabSettings grabSettings)
        {
            return new List<IValidationError>();
        }

        /// <summary>
        /// Function returns a new RawImage formatted (see <see cref="FormatImage(RawImage, ImageGrabSettings)"/>) with the grab settings.
        /// </summary>
        /// <param name="beamType">Type of the beam.</param>
        /// <param name="grabSettings">The grab settings.</param>
        /// <exception cref="System.ArgumentException">Thrown when grab settings are invalid.</exception>
        /// <exception cref="System.NotImplementedException">If image generation for given beam type is not supported.</exception>
        /// <exception cref="System.InvalidOperationException">Thrown when reduced area rectangle is out of bounds.</exception>
        public static RawImage GetImage(BeamType beamType, ImageGrabSettings grabSettings)
        {
            ThrowIfBeamUnsupported(beamType);
            // Formatting works on a clone so the shared source stays untouched. The clone is
            // disposed after FormatImage returns its new image, which the caller owns.
            using (RawImage clone = ImageList[beamType].Clone(RawImage.Access.FileContents))
            {
                return FormatImage(clone, grabSettings);
            }
        }

        /// <summary>
        /// Function returns a new unformatted copy of the simulated RawImage for the beam.
        /// </summary>
        /// <param name="beamType">Type of the beam.</param>
        /// <exception cref="System.NotImplementedException">If image generation for given beam type is not supported.</exception>
        public static RawImage GetImage(BeamType beamType)
        {
            ThrowIfBeamUnsupported(beamType);
            // The caller owns the returned clone and must dispose it.
            return ImageList[beamType].Clone(RawImage.Access.FileContents);
        }

        /// <summary>
        /// Function returns a new AdornedImage formatted (see <see cref="FormatImage(RawImage, ImageGrabSettings)"/>) with the grab settings.
        /// </summary>
        /// <param name="beamType">Type of the beam.</param>
        /// <param name="grabSettings">The grab settings.</param>
        /// <exception cref="System.ArgumentException">Thrown when grab settings are invalid.</exception>
        /// <exception cref="System.NotImplementedException">If image generation for given beam type is not supported.</exception>
        public static AdornedImage GetAdornedImage(BeamType beamType, ImageGrabSettings grabSettings)
        {
            ThrowIfBeamUnsupported(beamType);
            // Metadata and memento are built from the same grab settings as the formatted pixels,
            // and the result is marked as a valid image.
            using (RawImage clone = ImageList[beamType].Clone(RawImage.Access.FileContents))
            {
                return new AdornedImage(
                    FormatImage(clone, grabSettings),
                    GetMemento(beamType, grabSettings),
                    GetMetadata(beamType, grabSettings),
                    GetMementoString(beamType, grabSettings))
                {
                    IsValidRendarioImage = true
                };
            }
        }

        /// <summary>
        /// Function returns a new AdornedImage of the unformatted simulated image, described with the current scan settings of the beam.
        /// </summary>
        /// <param name="beamType">Type of the beam.</param>
        /// <exception cref="System.NotImplementedException">If image generation for given beam type is not supported.</exception>
        public static AdornedImage GetAdornedImage(BeamType beamType)
        {
            ThrowIfBeamUnsupported(beamType);
            // Grab settings are rebuilt from the beam's live resolution, dwell time and reduced
            // scan area. These values feed only the descriptions; the pixels stay at the source
            // bitmap's size.
            IBeamScanning beamScanning = Microscope.Beams[beamType].Scanning;
            var grabSettings = new ImageGrabSettings(
                beamScanning.Resolution,
                beamScanning.DwellTime.ActualValue)
            {
                ReducedAreaRegion = beamScanning.ReducedAreaScanSettings.ScanArea
            };

            // The clone passes straight into the AdornedImage without a using block, and
            // IsValidRendarioImage is left unset here.
            return new AdornedImage(
                ImageList[beamType].Clone(RawImage.Access.FileContents),
                GetMemento(beamType, grabSettings),
                GetMetadata(beamType, grabSettings),
                GetMementoString(beamType, grabSettings));
        }

        public static AdornedBitmapSource GetAdornedBitmapSource(BeamType beamType, ImageGrabSettings grabSettings)
        {
            ThrowIfBeamUnsupported(beamType);
            // The clone and the formatted image are both disposed once the bitmap source is built,
            // so only the bitmap source leaves this method.
            using (RawImage clone = ImageList[beamType].Clone(RawImage.Access.FileContents))
            using (RawImage formatted = FormatImage(clone, grabSettings))
            {
                return new AdornedBitmapSource(
                    formatted.ToAdornedBitmapSource().Image, GetMetadata(beamType, grabSettings))
                {
                    ContextAsString = "Data"
                };
            }
        }

        public static AdornedBitmapSource GetAdornedBitmapSource(BeamType beamType)
        {
            ThrowIfBeamUnsupported(beamType);

            // Settings come from the beam's live scanning state and feed only the metadata; the
            // bitmap is made from the unscaled clone.
            IBeamScanning beamScanning = Microscope.Beams[beamType].Scanning;
            var grabSettings = new ImageGrabSettings(
                beamScanning.Resolution,
                beamScanning.DwellTime.ActualValue)
            {
                ReducedAreaRegion = beamScanning.ReducedAreaScanSettings.ScanArea
            };

            using (RawImage clone = ImageList[beamType].Clone(RawImage.Access.FileContents))
            {
                return new AdornedBitmapSource(
                    clone.ToAdornedBitmapSource().Image, GetMetadata(beamType, grabSettings))
                {
                    ContextAsString = "Data"
                };
            }
        }


        public static IMetadataQuantified GetMetadata(BeamType beamType, ImageGrabSettings grabSettings)
        {
            // Starts from placeholders (NaN quantities and int.MinValue sizes), then overwrites
            // the fields below. Optics values other than the scan field of view stay NaN. Each
            // call gets a fresh Guid and the current local time.
            var metadata = new MetadataQuantified(new CoreQuantified(Guid.NewGuid(), "xT",
                "0"))
            {
                Optics = new OpticsQuantified(new Voltage(double.NaN),
                    new Point<Length>(new Length(double.NaN), new Length(double.NaN)),
                    new System.Windows.Point(double.NaN, double.NaN), new PointRatioPlusMinus(new RatioPlusMinus(double.NaN),
                    new RatioPlusMinus(double.NaN)), new PointRatioPlusMinus(new RatioPlusMinus(double.NaN),
                    new RatioPlusMinus(double.NaN)), new PointRatioPlusMinus(new RatioPlusMinus(double.NaN),
                    new RatioPlusMinus(double.NaN))),

                ScanSettings = new ScanSettingsQuantified(new Size(int.MinValue, int.MinValue), new Angle(double.NaN)),
                Acquisition = new AcquisitionQuantified(DateTime.Now),
                BinaryResult = new BinaryResultQuantified(AcquisitionUnit.Image, CompositionType.NonSpecific, "")
            };


            // The vertical field width keeps the scan's aspect ratio. With an HFW of 100 µm at
            // 1024x884, VFW = 100/1024*884 = 86.33 µm, and both pixel sizes come out at 97.66 nm,
            // so pixels are square.
            var hFW = ((IWritableTargetValue<Length>) Microscope.Beams[beamType].HorizontalFieldWidth).TargetValue;
            var vFW = hFW/(double) grabSettings.ScanResolution.Width*grabSettings.ScanResolution.Height;

            double actualPixelWidth = ((hFW/(double) grabSettings.ScanResolution.Width).Value);
            double actualPixelHeight = ((vFW/(double) grabSettings.ScanResolution.Height).Value);


            metadata.Acquisition.BeamType = beamType;
            metadata.ScanSettings.ScanSize = new Size(grabSettings.ScanResolution.Width,
                grabSettings.ScanResolution.Height);

            metadata.Optics.ScanFieldOfView = new Point<Length>(new Length(hFW.Value), new Length(vFW.Value));

            metadata.ScanSettings.DwellTime = grabSettings.DwellTime;
            metadata.BinaryResult.PixelSize = new Point<Quantity>(new Length(actualPixelWidth),
                new Length(actualPixelHeight));
            metadata.BinaryResult.FilterFrameCount = grabSettings.NumberOfFrames;
            // Without a reduced area, the image covers the full scan, stored as the unit rectangle
            // (0, 0, 1, 1).
            if (grabSettings.ReducedAreaRegion.IsEmpty)
            {
                metadata.BinaryResult.ImageSize = new PointUInt((uint) grabSettings.ScanResolution.Width,
                    (uint) grabSettings.ScanResolution.Height);
                metadata.BinaryResult.AcquisitionArea = new RectangleR(0, 0, 1, 1);
            }
            else
            {
                int fullSizeX = grabSettings.ScanResolution.Width;
                int fullSizeY = grabSettings.ScanResolution.Height;

                // define roi

                var roi = new Rectangle(Convert.ToInt32(grabSettings.ReducedAreaRegion.Left*fullSizeX),
                    Convert.ToInt32(grabSettings.ReducedAreaRegion.Top*fullSizeY),
                    Convert.ToInt32(grabSettings.ReducedAreaRegion.Width*fullSizeX),
                    Convert.ToInt32(grabSettings.ReducedAreaRegion.Height*fullSizeY));

                // The pixel ROI is computed as in FormatImage, so ImageSize matches the cropped
                // image's dimensions.
                metadata.BinaryResult.ImageSize = new PointUInt((uint) roi.Width,
                    (uint) roi.Height);

                // Each fraction is clamped to 0..1, and otherwise recomputed from the rounded
                // pixel ROI, so it can differ slightly from the requested value. For example,
                // Height 0.3 at 884 rows gives 265 rows and 265/884 ≈ 0.2998.
                double width = grabSettings.ReducedAreaRegion.Width > 1
                    ? 1
                    : (grabSettings.ReducedAreaRegion.Width < 0 ? 0 : roi.Width/(double) metadata.ScanSettings.ScanSize.Width);
                double height = grabSettings.ReducedAreaRegion.Height > 1
                    ? 1
                    : (grabSettings.ReducedAreaRegion.Height < 0 ? 0 : roi.Height/(double) metadata.ScanSettings.ScanSize.Height);
                double x = grabSettings.ReducedAreaRegion.Left > 1
                    ? 1
                    : (grabSettings.ReducedAreaRegion.Left < 0 ? 0 : roi.X/(double) metadata.ScanSettings.ScanSize.Width);
                double y = grabSettings.ReducedAreaRegion.Top > 1
                    ? 1
                    : (grabSettings.ReducedAreaRegion.Top < 0 ? 0 : roi.Y/(double) metadata.ScanSettings.ScanSize.Height);
                metadata.BinaryResult.AcquisitionArea = new RectangleR(x, y, width, height);
            }

            metadata.ScanSettings.LineInterlacing = grabSettings.ScanInterlacing;
            metadata.ScanSettings.LineIntegrationCount = grabSettings.LineIntegration;
            // Stage coordinates are taken from the raw position and copied axis by axis.
            Position pos = Microscope.Positioning.RawPosition;
            metadata.StageSettings.StagePosition = new StagePositionQuantified(pos.X, pos.Y, pos.Z, pos.R, pos.AT,
                pos.BT);

            return metadata;
        }

        private static string GetMementoString(BeamType beamType, ImageGrabSettings grabSettings)
        {
            // Sets the calling thread's culture to invariant, and it stays in effect after return.
            // This makes the numbers below format with a '.' decimal separator.
            Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture;
            // Starts from an INI-style template resource; each key listed below has its value
            // overwritten in place.
            var memento = new StringBuilder(Resource.MementoAsStringForINI);

            // Works with plain doubles. For example, an HFW of 1e-4 at 1024x884 gives a VFW of
            // 8.6328125e-5 and a PixelWidth of 9.765625e-8.
            var hFW = ((IWritableTargetValue<Length>) Microscope.Beams[beamType].HorizontalFieldWidth).TargetValue
                .Value;
            var vFW = hFW/grabSettings.ScanResolution.Width*grabSettings.ScanResolution.Height;
            var mementoBeamName = MementoBeamList[beamType];

            AdjustMementoStringValue(memento, "Beam=", mementoBeamName);

            AdjustMementoStringValue(memento, "ResolutionX=", grabSettings.ScanResolution.Width.ToString());
            AdjustMementoStringValue(memento, "ResolutionY=", grabSettings.ScanResolution.Height.ToString());

            // Both dwell time keys receive the same number, as do the two horizontal and the two
            // vertical field-size keys.
            AdjustMementoStringValue(memento, "Dwelltime=", grabSettings.DwellTime.Value.ToString());
            AdjustMementoStringValue(memento, "Dwell=", grabSettings.DwellTime.Value.ToString());

            AdjustMementoStringValue(memento, "HFW=", hFW.ToString());
            AdjustMementoStringValue(memento, "HorFieldsize=", hFW.ToString());
            AdjustMementoStringValue(memento, "VFW=", vFW.ToString());
            AdjustMementoStringValue(memento, "VerFieldsize=", vFW.ToString());
            AdjustMementoStringValue(memento, "PixelWidth=", (hFW/grabSettings.ScanResolution.Width).ToString());
            AdjustMementoStringValue(memento, "PixelHeight=", (vFW/grabSettings.ScanResolution.Height).ToString());

            return memento.ToString();
        }

        /// <summary>
        /// Rewrites every occurrence of keyword. The value is the text from just after the keyword
        /// up to the next CRLF, so template lines must end with CRLF. For example, "HFW=0.001\r\n"
        /// with the new value "0.002" becomes "HFW=0.002\r\n".
        /// </summary>
        private static void AdjustMementoStringValue(StringBuilder builder, string keyword, string newValue)
        {
            var startIndex = 0;
            while (true)
            {
                // The builder is converted again on each pass because the previous replacement can
                // change its length.
                var builderString = builder.ToString();
                var keyToFinding = builderString.IndexOf(keyword, startIndex);

                if (keyToFinding < 0)
                {
                    break;
                }
                var valueToFinding = keyToFinding + keyword.Length;


                var endIndex = builderString.IndexOf("\r\n", keyToFinding);

                var value = builder.ToString().Substring(valueToFinding, endIndex - valueToFinding);

                // Replacement is limited to the value's own span, so identical text elsewhere in
                // the template is left alone.
                builder.Replace(value, newValue, valueToFinding, value.Length);
                // Searching resumes from the old line-end position, so later occurrences of the
                // keyword are also found.
                startIndex = endIndex;
            }
        }

        /// <summary>
        /// Decodes the Base64 resource and XML-deserializes it as a MementoItemCollection. Unlike
        /// GetMementoString, it ignores the beam and the settings.
        /// </summary>
        public static Memento GetDefaultMemento()
        {
            var mementoFileString = Resource.MementoString;
            var x = new XmlSerializer(typeof (MementoItemCollection));
            var s = new MemoryStream(Convert.FromBase64String(mementoFileString));
            return new Memento((MementoItemCollection) x.Deserialize(s));
        }

        private static void ThrowIfBeamUnsupported(BeamType beamType)
        {
            // Checked before any ImageList lookup, so an unsupported beam surfaces as
            // NotImplementedException rather than KeyNotFoundException.
            if (!ImageList.ContainsKey(beamType))
            {
                throw new NotImplementedException(
                    string.Format("Image generation for beam {0} is not supported", beamType));
            }
        }

        private static void ThrowIfGrabSettingsInvalid(ImageGrabSettings grabSettings)
        {
            var errors = ValidateGrabSettings(grabSettings);
            if (errors.Count > 0)
            {
                throw new ArgumentException("Image grab settings are invalid:" + Environment.NewLine +
                                            errors.ConcatErrorMessages());
            }
        }
    }
}
