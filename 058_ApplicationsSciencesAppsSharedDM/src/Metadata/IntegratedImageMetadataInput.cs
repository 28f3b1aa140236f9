/*
 * Adds an instrument and a microscope service to the metadata input; both are settable and stay
 * null until assigned.
 */
using Rendario.Applications.Common.Omp.Interface;
using Rendario.Applications.Common.Services;

namespace Applications.SciencesAppsShared.DMP.BusinessLogic.Metadata
{
    public sealed class IntegratedImageMetadataInput : MetadataInput
    {
        public IInstrument Instrument { get; set; }

        public IMicroscopeService MicroscopeService { get; set; }
    }
}
