/*
 * Picks the mdoc metadata converter for the instrument's current mode, giving each new converter a
 * fresh MdocBuilder and the same shared services.
 */
using System;
using Applications.Tomography.Datamodel.Mdoc;
using Applications.Tomography.Utilities;
using Rendario.Applications.Common.CalibrationsAccess;
using Rendario.Applications.Common.Omp.Interface;
using Rendario.Applications.Common.Services;

namespace Applications.Tomography.Tasks.Mdoc
{
    public static class MdocMetadataConverterFactory
    {
        public static IMdocMetadataConverter Create(IInstrumentSettings instrumentSettings, 
                                                    ICalibrationService calibrationService,
                                                    IMicroscopeImagingContextProxy imagingContextProxy, 
                                                    IConfigHelper configHelper,
                                                    IMicroscopeService microscopeService)
        {
            // STEM is tested before TEM, so the first check that returns true decides which
            // converter is built.
            if (instrumentSettings.IsInstrumentInStemMode())
            {
                return new MdocStemMetadataConverter(new MdocBuilder(), calibrationService, imagingContextProxy, configHelper, microscopeService);
            }

            if (instrumentSettings.IsInstrumentInTemMode())
            {
                return new MdocTemMetadataConverter(new MdocBuilder(), calibrationService, imagingContextProxy, configHelper, microscopeService);
            }

            // Reached only when the instrument reports neither mode; callers get an exception
            // instead of a null converter.
            throw new NotSupportedException("MdocMetadataConverterFactory: Unsupported instrument mode.");
        }
    }
}
