// Added: the metadata converter of TEM images, written from MdocMetadataConverterFactory and ConvertMetadataTask. The
// series' values are the pixel spacing (Å), the image file, its size and data mode; each image adds its tilt angle (°),
// stage position (μm), magnification, defocus (μm), image shift (μm), exposure time (s), binning, the dose before it
// and the time of its conversion. The dose before the next image is the dose before this one: the offline images carry
// no dose of their own.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using Applications.Tomography.Tasks;
using Rendario.Applications.Common.CalibrationsAccess;
using Rendario.Applications.Common.Omp.Interface;
using Rendario.Applications.Common.Services;
using Rendario.Imaging;
using Rendario.SharedObjects;

namespace Applications.Tomography.Datamodel.Mdoc
{
    /// <summary>
    /// Implements IMdocMetadataConverter, and the STEM converter derives from it, overriding only
    /// GetMagnification and GetDefocus. SetOutput must be called before the first Update. Update
    /// passes _content to the builder's Begin. With no content set, Begin with clear true fails on
    /// Header, and BeginSection fails otherwise.
    /// </summary>
    public class MdocTemMetadataConverter : IMdocMetadataConverter
    {
        /// <summary>
        /// Required, so a null builder throws. The builder keeps its own target content, so Update
        /// re-targets it through Begin on every call before adding values.
        /// </summary>
        private readonly MdocBuilder _builder;
        /// <summary>
        /// Null until SetOutput is called. Every later Update writes into whichever content was set
        /// last.
        /// </summary>
        private IMdocContent _content;

        /// <summary>
        /// Only the builder is kept. The calibration service, imaging context proxy, config helper
        /// and microscope service are accepted but not stored.
        /// </summary>
        public MdocTemMetadataConverter(MdocBuilder builder, ICalibrationService calibrationService, IMicroscopeImagingContextProxy imagingContextProxy,
            IConfigHelper configHelper, IMicroscopeService microscopeService)
        {
            _builder = builder ?? throw new ArgumentNullException(nameof(builder));
        }

        /// <summary>
        /// Replaced on every Update. It stays null when the image has no fractions.
        /// </summary>
        public string FractionsPath { get; private set; }

        /// <summary>
        /// Holds the priorRecordDose that was passed in, unchanged. After an Update it is the dose
        /// before the image just converted.
        /// </summary>
        public double PriorRecordDose { get; private set; }

        public void SetOutput(IMdocContent content) => _content = content;

        /// <summary>
        /// Each call appends exactly one section. When reWriteMdoc is true, the header and all
        /// sections are cleared and the header is written again. For example, three calls with
        /// true, false, false give one header and sections with z 0, 1 and 2.
        /// </summary>
        public void Update(RawImageDescriptor descriptor, SpatialScale? spatialScale, ImageStatistics statistics, MicroscopeData microscopeData,
            Dictionary<string, object> customData, IMicroscopeService microscopeService, int tiltId, double tiltAngle, double priorRecordDose,
            string fileDirectory, string outputFileNameBase, string imageFileExtension, IImageStorageParameters imageStorageParameters,
            PhysicalTransformation? referenceTransformation, int? numberOfFractions, bool reWriteMdoc)
        {
            // Multiplying by 1e10 turns the pixel size in metres into Å, so 1.5e-10 gives 1.5.
            // Without a spatial scale, 0 is written in both the header and the section.
            var pixelSpacing = spatialScale.HasValue ? (double)spatialScale.Value.PixelSize.X * 1e10 : 0.0;
            // This must run before any Add call so the values go into this converter's content,
            // cleared only when reWriteMdoc is true.
            _builder.Begin(_content, reWriteMdoc);
            if (reWriteMdoc)
            {
                _builder.AddHeaderValue("PixelSpacing", pixelSpacing);
                _builder.AddHeaderValue("ImageFile", outputFileNameBase + imageFileExtension);
                _builder.AddHeaderValue("ImageSize", descriptor.Width, descriptor.Height);
                // 8 bits map to 0, 32 bits to 2, and any other depth, 16 included, maps to 6.
                _builder.AddHeaderValue("DataMode", descriptor.Bits == 8 ? 0 : descriptor.Bits == 32 ? 2 : 6);
            }

            // The index equals the number of sections before this one. It matches the "[ZValue =
            // n]" that MdocWriter prints, because the writer numbers sections by their position.
            var zValue = _builder.BeginSection();
            var stagePosition = microscopeData.Stage.Position;
            var optics = microscopeData.Optics;
            // Rounded to two decimals, so 12.3456 becomes 12.35 before the builder formats it.
            _builder.AddSectionValue("TiltAngle", Math.Round(tiltAngle, 2));
            _builder.AddSectionValue("StagePosition", stagePosition.X.ToMicrons(), stagePosition.Y.ToMicrons());
            _builder.AddSectionValue("StageZ", stagePosition.Z.ToMicrons());
            // Virtual, so the STEM converter writes its STEM magnification here instead.
            _builder.AddSectionValue("Magnification", GetMagnification(optics));
            _builder.AddSectionValue("Defocus", GetDefocus(optics).ToMicrons());
            _builder.AddSectionValue("ImageShift", optics.ImageShift.X.ToMicrons(), optics.ImageShift.Y.ToMicrons());
            // Without camera data, this image's section has no ExposureTime or Binning line.
            if (microscopeData.Acquisition.Camera != null)
            {
                _builder.AddSectionValue("ExposureTime", microscopeData.Acquisition.Camera.ExposureTime);
                // A binning of 0 or less is written as 1.
                _builder.AddSectionValue("Binning", Math.Max(1, microscopeData.Acquisition.Camera.Binning.X));
            }

            _builder.AddSectionValue("PixelSpacing", pixelSpacing);
            _builder.AddSectionValue("PriorRecordDose", priorRecordDose);
            // A null or zero count makes the lifted comparison false, which leaves the path null.
            // For example, base "ts", z 3 and ".mrc" give "ts_003_Fractions.mrc" inside
            // fileDirectory.
            FractionsPath = numberOfFractions > 0 ? Path.Combine(fileDirectory, $"{outputFileNameBase}_{zValue:000}_Fractions{imageFileExtension}") : null;
            if (FractionsPath != null)
            {
                _builder.AddSectionValue("SubFramePath", FractionsPath);
                _builder.AddSectionValue("NumSubFrames", numberOfFractions.Value);
            }

            // Local time with two spaces between date and time. The invariant culture keeps
            // English month abbreviations whatever the machine's culture is.
            _builder.AddSectionValue("DateTime", DateTime.Now.ToString("dd-MMM-yy  HH:mm:ss", CultureInfo.InvariantCulture));
            // Set last, after the section is complete.
            PriorRecordDose = priorRecordDose;
        }

        protected virtual double GetMagnification(Optics optics) => optics.TemMagnification.NominalMagnification;

        protected virtual double GetDefocus(Optics optics) => optics.Defocus;
    }
}
