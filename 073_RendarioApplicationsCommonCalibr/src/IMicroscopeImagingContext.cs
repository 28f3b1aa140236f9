/*
 * Declares the microscope state used as the key for calibration lookups: instrument, high tension,
 * optical, probe and projector modes, lens series, camera and several indices. Every member is a
 * read-write property, so a context can be built up or changed one field at a time before a
 * lookup.
 */
using Rendario.Applications.Common.Omp.Interface;
using Rendario.SharedObjects;

namespace Rendario.Applications.Common.CalibrationsAccess
{
    /// <summary>
    /// The microscope state that selects a calibration: high tension, optical modes, lens series, camera and indices.
    /// </summary>
    public interface IMicroscopeImagingContext
    {
        IInstrument Instrument { get; set; }

        int HighTension { get; set; }

        int MagnificationIndex { get; set; }

        OpticalMode OpticalMode { get; set; }

        OpticalSubMode OpticalSubMode { get; set; }

        ProbeMode ProbeMode { get; set; }

        ProjectionMode ProjectorMode { get; set; }

        MagnificationSeries LensSeries { get; set; }

        InstrumentMode InstrumentMode { get; set; }

        string CameraName { get; set; }

        bool LorentzMode { get; set; }

        uint SpotSizeIndex { get; set; }

        uint GunLensIndex { get; set; }

        double C2ApertureSize { get; set; }

        int CameraLengthIndex { get; set; }
    }
}
