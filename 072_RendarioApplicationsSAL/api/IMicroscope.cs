// Interface of the microscope access layer that no part holds; its members are the ones its callers use.
namespace Rendario.Applications.SAL
{
    /// <summary>Implemented by the microscope implementation (MicroscopeImplBase): the function groups of the microscope.</summary>
    public interface IMicroscope
    {
        Beams.IBeams Beams { get; }

        IGasInjection GasInjection { get; }

        IImaging Imaging { get; }

        Instrument.IInstrument Instrument { get; }

        IInstrumentServices InstrumentServices { get; }

        IPositioning Positioning { get; }

        IRetractableDevices RetractableDevices { get; }

        IVacuum Vacuum { get; }
    }
}
