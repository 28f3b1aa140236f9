// Added: the metadata converter of STEM images, written from MdocMetadataConverterFactory: as the TEM one, with the STEM
// magnification and defocus.
using Rendario.Applications.Common.Omp.Interface;
using Rendario.Applications.Common.CalibrationsAccess;
using Rendario.Applications.Common.Services;
using Rendario.SharedObjects;

namespace Applications.Tomography.Datamodel.Mdoc
{
    public class MdocStemMetadataConverter : MdocTemMetadataConverter
    {
        public MdocStemMetadataConverter(MdocBuilder builder, ICalibrationService calibrationService, IMicroscopeImagingContextProxy imagingContextProxy,
            IConfigHelper configHelper, IMicroscopeService microscopeService)
            : base(builder, calibrationService, imagingContextProxy, configHelper, microscopeService)
        {
        }

        protected override double GetMagnification(Optics optics) => optics.StemMagnification ?? 0.0;

        protected override double GetDefocus(Optics optics) => optics.StemDefocus;
    }
}
