namespace Rendario.Applications.Common.Omp.Interface
{
    /// <summary>
    /// The microscope.
    /// </summary>
    public interface IInstrument
    {
        InstrumentMode Mode { get; }

        IAcquisition Acquisition { get; }

        IColumn Column { get; }

        IConfiguration Configuration { get; }

        IDetectors Detectors { get; }
    }
}
